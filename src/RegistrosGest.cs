using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace UtilNET
{
    /// <summary>
    /// Registros de una consulta a un archivo GEST que el anfitrión recorre con un cursor (OpenRecord):
    /// la tabla, el orden del índice actual, la posición y los búferes de GetFieldValue, que valen hasta
    /// el siguiente movimiento o el cierre
    /// </summary>
    public class RegistrosGest : IDisposable
    {
        public readonly Util.cnnGest cnn;
        public readonly DataTable Tabla;
        private readonly string nombreTabla;
        private DataView vista;
        private int pos;
        private readonly List<IntPtr> buffers = new List<IntPtr>();

        public RegistrosGest(Util.cnnGest cnn, string consulta)
        {
            this.cnn = cnn;
            Tabla = dbUtil.GetDatosConsulta(cnn, consulta);
            nombreTabla = Regex.Match(consulta ?? "", @"\bFROM[\s(]+(\[[^\]]+\]|[\w.]+)", RegexOptions.IgnoreCase).Groups[1].Value.Trim('[', ']');
            vista = new DataView(Tabla);
        }

        public int Count => vista.Count;

        public bool IsEOF => pos >= vista.Count;

        public bool MoveFirst() => Mover(0);

        public bool MoveNext() => Mover(pos + 1);

        private bool Mover(int n)
        {
            LiberarBuffers();
            pos = Math.Min(n, vista.Count);
            return !IsEOF;
        }

        /// <summary>
        /// Ordena por las columnas del índice: las del índice de ese nombre en la tabla de la consulta o, si no lo hay,
        /// las columnas que nombra (separadas por ; o ,)
        /// </summary>
        public bool SetCurrentIndex(string indice)
        {
            List<string> cols = ColumnasIndice(indice);
            if (cols.Count == 0) cols = (indice ?? "").Split(';', ',').Select(c => c.Trim().Trim('[', ']')).Where(c => c.Length > 0).ToList();
            if (cols.Count == 0 || cols.Any(c => !Tabla.Columns.Contains(c))) return false;
            vista = new DataView(Tabla, "", string.Join(", ", cols.Select(c => "[" + c + "]")), DataViewRowState.CurrentRows);
            return Mover(0);
        }

        private List<string> ColumnasIndice(string indice)
        {
            List<string> cols = new List<string>();
            try
            {
                if (cnn.IsSQLDatabase && cnn.cnn_sql != null && cnn.cnn_sql.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT c.name FROM sys.indexes i JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id WHERE i.name = @indice AND i.object_id = OBJECT_ID(@tabla) ORDER BY ic.key_ordinal", cnn.cnn_sql))
                    {
                        cmd.Parameters.AddWithValue("@indice", indice ?? "");
                        cmd.Parameters.AddWithValue("@tabla", nombreTabla);
                        using (SqlDataReader r = cmd.ExecuteReader()) while (r.Read()) cols.Add(r.GetString(0));
                    }
                }
                else if (cnn.cnn_mdb != null && cnn.cnn_mdb.State == ConnectionState.Open)
                {
                    DataTable dt = cnn.cnn_mdb.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Indexes, new object[] { null, null, indice, null, nombreTabla });
                    foreach (DataRow r in dt.Select("", "ORDINAL_POSITION")) cols.Add(r["COLUMN_NAME"].ToString());
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return cols;
        }

        /// <summary>Va al primer registro (o al siguiente al actual) que cumple el filtro; si no hay, no se mueve</summary>
        public bool Find(string filtro, bool siguiente)
        {
            HashSet<DataRow> filas = new HashSet<DataRow>(Tabla.Select(dbUtil.FiltraSQL(filtro ?? "")));
            for (int n = siguiente ? pos + 1 : 0; n < vista.Count; n++)
            {
                if (!filas.Contains(vista[n].Row)) continue;
                Mover(n);
                return true;
            }
            return false;
        }

        public bool FindField(string campo, string valor)
        {
            return Find("[" + campo + "] = '" + (valor ?? "").Replace("'", "''") + "'", false);
        }

        public object Valor(string campo)
        {
            return IsEOF || !Tabla.Columns.Contains(campo) ? null : vista[pos].Row[campo];
        }

        public string Texto(string campo)
        {
            return Convert.ToString(Valor(campo), CultureInfo.InvariantCulture);
        }

        /// <summary>Texto ANSI del campo en un búfer que es de este objeto hasta que se mueva o se cierre</summary>
        public IntPtr Buffer(string campo)
        {
            if (Valor(campo) == null) return IntPtr.Zero;
            string t = Texto(campo);
            int n = Encoding.Default.GetByteCount(t) + 1;
            IntPtr p = Marshal.AllocHGlobal(n);
            Util.CopiarABuffer(t, p, n);
            buffers.Add(p);
            return p;
        }

        private void LiberarBuffers()
        {
            buffers.ForEach(Marshal.FreeHGlobal);
            buffers.Clear();
        }

        public void Dispose()
        {
            LiberarBuffers();
            Tabla.Dispose();
        }
    }
}
