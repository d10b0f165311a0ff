/*
 * Converts .xls workbooks to .xlsx and adds row outline groups to the first sheet of one workbook
 * held open at a time. OpenExcel closes any open workbook, converts an .xls with ConvertXLStoXLSX
 * and keeps the document in libro. AgrupaRows and AgruparExcel then edit it, and CloseExcel
 * disposes it, which writes the edits to the file. With nothing open, they return false or 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ExcelDataReader;

namespace UtilNET
{
    /// <summary>
    /// Libros de Excel del anfitrión: paso de .xls a .xlsx y agrupación de filas (esquema) en la primera
    /// hoja del libro abierto con OpenExcel
    /// </summary>
    public static class LibroExcel
    {
        /// <summary>
        /// Null means no workbook is open; edits stay in this document until CloseExcel disposes
        /// it.
        /// </summary>
        private static SpreadsheetDocument libro;

        /// <summary>Escribe junto al .xls un .xlsx con sus hojas y valores; devuelve el nombre del .xlsx</summary>
        public static string ConvertXLStoXLSX(string FileXLS)
        {
            string xlsx = Path.ChangeExtension(FileXLS, ".xlsx");
            using (FileStream fs = File.OpenRead(FileXLS))
            using (IExcelDataReader r = ExcelReaderFactory.CreateReader(fs))
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(xlsx, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                // The stylesheet must list the two reserved fills, None and Gray125, first. Cell
                // format 1, with built-in number format 14, is the date style that Celda gives
                // DateTime cells.
                wb.Workbook = new Workbook();
                // Estilo 1: fecha (formato 14) para las celdas de fecha
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
                    new Fonts(new Font()), new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
                    new Borders(new Border()), new CellFormats(new CellFormat(), new CellFormat { NumberFormatId = 14, ApplyNumberFormat = true }));
                Sheets hojas = wb.Workbook.AppendChild(new Sheets());
                uint id = 1;
                // Each result set of the reader becomes one worksheet that keeps its name, with
                // SheetId counting 1, 2, 3 and so on.
                do
                {
                    WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                    SheetData datos = new SheetData();
                    ws.Worksheet = new Worksheet(datos);
                    hojas.Append(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = id++, Name = r.Name });
                    // Rows are numbered from 1 in read order and null values are skipped, so cells
                    // can be sparse; for example, c = 27 in row 3 gives AB3.
                    for (uint fila = 1; r.Read(); fila++)
                    {
                        Row row = new Row { RowIndex = fila };
                        for (int c = 0; c < r.FieldCount; c++)
                        {
                            object v = r.GetValue(c);
                            if (v != null) row.Append(Celda(Columna(c) + fila, v));
                        }
                        datos.Append(row);
                    }
                } while (r.NextResult());
            }
            return xlsx;
        }

        /// <summary>
        /// Turns a zero-based index into Excel letters in bijective base 26: 0 is A and 25 is Z; 26
        /// is Columna(0) plus A, so AA; 702 is Columna(26) plus A, so AAA.
        /// </summary>
        private static string Columna(int c)
        {
            return (c >= 26 ? Columna(c / 26 - 1) : "") + (char)('A' + c % 26);
        }

        /// <summary>
        /// Booleans become 1 or 0, and dates become OLE Automation serial numbers with style 1.
        /// Other IConvertible values become invariant round-trip numbers, and anything else becomes
        /// an inline string.
        /// </summary>
        private static Cell Celda(string referencia, object v)
        {
            Cell cell = new Cell { CellReference = referencia };
            switch (v)
            {
                case bool b:
                    cell.DataType = CellValues.Boolean;
                    cell.CellValue = new CellValue(b ? "1" : "0");
                    break;
                case DateTime d:
                    cell.StyleIndex = 1;
                    cell.CellValue = new CellValue(d.ToOADate().ToString(CultureInfo.InvariantCulture));
                    break;
                case IConvertible n when !(v is string):
                    cell.CellValue = new CellValue(n.ToDouble(CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
                    break;
                default:
                    cell.DataType = CellValues.InlineString;
                    cell.InlineString = new InlineString(new Text(v.ToString()));
                    break;
            }
            return cell;
        }

        /// <summary>Abre el libro (un .xls se pasa antes a .xlsx) para agrupar filas hasta CloseExcel</summary>
        public static void OpenExcel(string FileXLS)
        {
            // Closing first saves any earlier workbook before libro is replaced. An .xls is never
            // edited; the grouping goes into its converted .xlsx.
            CloseExcel();
            string f = FileXLS.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? ConvertXLStoXLSX(FileXLS) : FileXLS;
            libro = SpreadsheetDocument.Open(f, true);
        }

        /// <summary>Guarda y cierra el libro abierto</summary>
        public static bool CloseExcel()
        {
            if (libro == null) return false;
            libro.Dispose();
            libro = null;
            return true;
        }

        /// <summary>Agrupa las filas row_ini..row_fin (numeradas desde 1, como en Excel) un nivel más de esquema</summary>
        public static bool AgrupaRows(int row_ini, int row_fin)
        {
            if (libro == null || row_ini < 1 || row_fin < row_ini) return false;
            WorkbookPart wb = libro.WorkbookPart;
            Worksheet ws = ((WorksheetPart)wb.GetPartById(wb.Workbook.Descendants<Sheet>().First().Id)).Worksheet;
            SheetData datos = ws.GetFirstChild<SheetData>();
            byte nivel = 0;
            for (uint n = (uint)row_ini; n <= (uint)row_fin; n++)
            {
                // SheetData rows must stay in ascending RowIndex order, so a missing row n goes
                // before the first higher row, or at the end when none is higher.
                Row row = datos.Elements<Row>().FirstOrDefault(r => r.RowIndex.Value >= n);
                if (row == null || row.RowIndex.Value != n) row = row == null ? datos.AppendChild(new Row { RowIndex = n }) : datos.InsertBefore(new Row { RowIndex = n }, row);
                // Each call adds one level, capped at 7, the highest outline level the format
                // allows; grouping rows 3-5 twice leaves them at level 2.
                row.OutlineLevel = (byte)Math.Min(7, (row.OutlineLevel?.Value ?? 0) + 1);
                nivel = Math.Max(nivel, row.OutlineLevel.Value);
            }
            SheetFormatProperties fmt = ws.GetFirstChild<SheetFormatProperties>();
            // SheetFormatProperties must come before Columns and SheetData. OutlineLevelRow is
            // raised to the deepest level used so that Excel shows enough outline buttons.
            if (fmt == null) fmt = ws.InsertBefore(new SheetFormatProperties { DefaultRowHeight = 15 }, (OpenXmlElement)ws.GetFirstChild<Columns>() ?? datos);
            fmt.OutlineLevelRow = Math.Max(nivel, fmt.OutlineLevelRow?.Value ?? 0);
            return true;
        }

        /// <summary>Agrupa cada rango "inicio-fin" de la lista (separados por | o ;); devuelve cuántos agrupó</summary>
        public static int AgruparExcel(string str)
        {
            int n = 0;
            // Null input gives 0. "3-5|8-10;12" groups 3-5 and 8-10 and returns 2, while "12" is
            // skipped for lacking a second number, as is any part with an extra minus sign.
            foreach (string rango in (str ?? "").Split(new[] { '|', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = rango.Split('-');
                if (f.Length == 2 && AgrupaRows(Util.ToInt32(f[0].Trim()), Util.ToInt32(f[1].Trim()))) n++;
            }
            return n;
        }
    }
}
