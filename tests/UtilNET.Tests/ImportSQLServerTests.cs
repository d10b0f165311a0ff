/*
 * Imports two budget rows that share a price code through ImportSQLServer. It then checks the
 * items kept in PartidaClass and the FIEBDC-3 (BC3) file that is written. The form gets the item
 * store, the BC3 switch and the target file before Importar runs, and Importar returns how many
 * rows it imported.
 */
using System.Data;
using System.IO;
using System.Text;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    public class ImportSQLServerTests
    {
        [Fact]
        public void ImportaPartidasMarcadasYEscribeBC3()
        {
            DataTable dt = new DataTable("Partidas");
            // The text columns stay strings; only the quantity and unit price columns are typed as
            // double.
            foreach (string c in new[] { "Partida", "Precio", "Ud", "Resumen", "Descripcion" }) dt.Columns.Add(c);
            dt.Columns.Add("Meduni_0", typeof(double));
            dt.Columns.Add("Unitar", typeof(double));
            dt.Rows.Add("1.1", "E02|ZA", "m³", "Excavación", "Excavación en zanja\r\na máquina", 12.5, 8.4);
            dt.Rows.Add("1.2", "E02|ZA", "m³", "Excavación", "Excavación en zanja\r\na máquina", 2, 8.4);
            string arch = Path.GetTempFileName();
            PartidaClass part = new PartidaClass();
            using (ImportSQLServer frm = new ImportSQLServer { mPart = part, m_GenBC3 = true, m_ArchDestino = arch })
            {
                Assert.Equal(2, frm.Importar(dt.Select(), "OBRA1"));
            }
            // Index 1 is the second row, so the item holds its quantity 2 and the Descripcion
            // column, not Resumen.
            Partida p = part.GetPartida(1);
            Assert.Equal(("1.2", "E02|ZA", "m³", "Excavación en zanja\r\na máquina", 2.0, 8.4), (p.CodPartida, p.CodPrecio, p.Ud, p.Descrip, p.Cantidad, p.Unitario));
            byte[] bytes = File.ReadAllBytes(arch);
            File.Delete(arch);
            string bc3 = Encoding.GetEncoding(1252).GetString(bytes);
            // The raw bytes prove the file is single-byte code page 1252 text: 0xB3 is the ³ of
            // m³, kept as one byte.
            Assert.Contains((byte)0xB3, bytes);
            // The chapter price 121.8 is 12.5 × 8.4 = 105 plus 2 × 8.4 = 16.8.
            Assert.StartsWith("~V||FIEBDC-3/2016|UtilNET|OBRA1|ANSI||2|\r\n~C|OBRA1##||OBRA1|121.8|", bc3);
            // The shared price code is written as one concept, with | turned into / because |
            // separates BC3 fields.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(bc3, @"~C\|E02/ZA\|"));
            Assert.Contains("~C|E02/ZA|m³|Excavación|8.4|", bc3);
            Assert.Contains("~T|E02/ZA|Excavación en zanja\r\na máquina|", bc3);
            // Both rows break down into the same concept with factor 1 and their own quantities,
            // 12.5 and 2.
            Assert.Contains("~D|OBRA1##|E02/ZA\\1\\12.5\\E02/ZA\\1\\2\\|", bc3);
            Assert.Contains("~M|OBRA1##\\E02/ZA|2\\|2||1.2|", bc3);
        }
    }
}
