using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Ventana del cuadro de mando de un nivel: su CUADRO en CM.m_ListControl mientras está abierta, con las obras
    /// (Obras + nivel) y los datos (Datos + nivel) de la base del cuadro de mando, y cada uno de sus paneles en una
    /// solapa. La configuración de los paneles se guarda solo en memoria: empieza como un panel con una tabla de los
    /// datos del nivel.
    /// </summary>
    public class CuadroMandoNET : Form
    {
        public readonly CM.CUADRO cuadro = new CM.CUADRO();
        private readonly TabControl Paneles = new TabControl { Dock = DockStyle.Fill };

        public CuadroMandoNET(int Nivel, int idioma, string Titulo)
        {
            Text = Titulo;
            cuadro.Nivel = "Nivel" + Nivel;
            Controls.Add(Paneles);
            LeerDatos();
            CM.CFG cf = new CM.CFG();
            CM.TBL tbl = new CM.TBL();
            foreach (DataColumn c in cuadro.DatosTBLFiltr.Columns) tbl.m_Campos.Add(c.ColumnName);
            cf.m_TBL.Add(tbl);
            cuadro.m_ListConfig.Add(cf);
            CM.m_ListControl.Add(cuadro);
            Disposed += (s, e) => CM.m_ListControl.Remove(cuadro);
            foreach (CM.CFG c in cuadro.m_ListConfig)
            {
                c.form = new FormGrid(c, idioma) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                TabPage solapa = new TabPage(c.Title);
                solapa.Controls.Add(c.form);
                Paneles.TabPages.Add(solapa);
                c.form.Show();
            }
        }

        /// <summary>Obras y datos del nivel, si la base del cuadro de mando existe (archivo de Access o base del servidor)</summary>
        private void LeerDatos()
        {
            string baseCM = CM.GetNameBaseCM();
            if (Util.IsSqlServer(true) || File.Exists(baseCM))
            {
                CM.DataHelper dh = new CM.DataHelper(baseCM);
                DataTable obras = dh.GetTable("Obras" + cuadro.Nivel);
                if (obras != null)
                    foreach (DataRow row in obras.Rows) cuadro.m_ListObras.Add(dbUtil.GetValdb(row, "Obra", ""));
                cuadro.DatosTBL = dh.GetTable("Datos" + cuadro.Nivel, true);
            }
            cuadro.DatosTBLFiltr = cuadro.DatosTBL ?? new DataTable("Datos" + cuadro.Nivel);
        }
    }
}
