// Stand-in for the Infragistics grid exporters: Excel (.xlsx through DocumentFormat.OpenXml), PDF
// (through the Documents.Reports stand-in) and Word (.docx through DocumentFormat.OpenXml).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Infragistics.Win.UltraWinGrid;
using X = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Infragistics.Documents.Excel
{
    /// <summary>The result of an Excel export: the file written and its sheet.</summary>
    public partial class Workbook
    {
        internal Workbook(string file, string sheet) { FileName = file; SheetName = sheet; }
        public string FileName { get; }
        public string SheetName { get; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>What the exporters write: band 0's visible columns (by position) and rows.</summary>
    static class GridExport
    {
        /// <summary>
        /// Only band 0 is written, so child bands' rows never reach a file, unlike the Infragistics
        /// exporters, which also write the rows of child bands.
        /// </summary>
        internal static List<UltraGridColumn> Columns(UltraGrid g) =>
            g.DisplayLayout.Bands.Count == 0 ? new List<UltraGridColumn>() : g.DisplayLayout.Bands[0].Columns.List.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
        internal static List<UltraGridRow> Rows(UltraGrid g) => g.Rows.List.Where(r => !r.Hidden && !r.IsFilteredOut).ToList();
        internal static string Text(UltraGridRow r, UltraGridColumn c)
        {
            var v = r.Cells[c].Value;
            return v == null || v is DBNull ? "" : v is IFormattable f ? f.ToString(c.Format, CultureInfo.CurrentCulture) : v.ToString();
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    /// <summary>Writes the grid as an .xlsx workbook of one sheet: a header row of captions, then the rows (numbers and dates as numbers).</summary>
    public partial class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }
        public UltraGridExcelExporter(IContainer c) { c?.Add(this); }
        public Infragistics.Documents.Excel.Workbook Export(UltraGrid grid, string fileName)
        {
            var cols = GridExport.Columns(grid); const string sheet = "Hoja1";
            using (var doc = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart(); wb.Workbook = new X.Workbook();
                var ws = wb.AddNewPart<WorksheetPart>();
                var data = new X.SheetData();
                X.Cell Str(string s) => new X.Cell { DataType = X.CellValues.InlineString, InlineString = new X.InlineString(new X.Text(s ?? "") { Space = SpaceProcessingModeValues.Preserve }) };
                data.Append(new X.Row(cols.Select(c => Str(c.Header.Caption))));
                foreach (var r in GridExport.Rows(grid))
                    data.Append(new X.Row(cols.Select(c =>
                    {
                        var v = r.Cells[c].Value;
                        // Dates go out as bare serial day numbers with no number format, so Excel
                        // shows them as plain numbers, unlike UltraGridExcelExporter, which
                        // carries the column's format into the sheet.
                        if (v is DateTime d) return new X.Cell { CellValue = new X.CellValue(d.ToOADate().ToString(CultureInfo.InvariantCulture)) };
                        if (v is IConvertible && !(v is string) && !(v is bool) && !(v is DBNull) && !(v is char))
                            return new X.Cell { CellValue = new X.CellValue(Convert.ToDouble(v).ToString("R", CultureInfo.InvariantCulture)) };
                        return Str(GridExport.Text(r, c));
                    })));
                ws.Worksheet = new X.Worksheet(data);
                wb.Workbook.AppendChild(new X.Sheets(new X.Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = sheet }));
                wb.Workbook.Save();
            }
            return new Infragistics.Documents.Excel.Workbook(fileName, sheet);
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    public enum GridExportFileFormat { PDF, XPS }
    public partial class BeginExportEventArgs : EventArgs
    {
        internal BeginExportEventArgs(Infragistics.Documents.Reports.Report.Section.ISection s) { Section = s; }
        public Infragistics.Documents.Reports.Report.Section.ISection Section { get; }
    }
    /// <summary>Writes the grid as a PDF report holding one table (PDF only).</summary>
    public partial class UltraGridDocumentExporter : Component
    {
        public UltraGridDocumentExporter() { }
        public UltraGridDocumentExporter(IContainer c) { c?.Add(this); }
        public event EventHandler<BeginExportEventArgs> BeginExport;
        public void Export(UltraGrid grid, string fileName, GridExportFileFormat fmt)
        {
            // XPS throws here, unlike UltraGridDocumentExporter, which writes XPS as well as PDF.
            if (fmt != GridExportFileFormat.PDF) throw new NotSupportedException("Only PDF export is available.");
            var report = new Infragistics.Documents.Reports.Report.Report();
            var sec = report.AddSection();
            BeginExport?.Invoke(this, new BeginExportEventArgs(sec));
            var cols = GridExport.Columns(grid);
            var t = sec.AddGrid();
            var pen = new Infragistics.Documents.Reports.Graphics.Pen(Infragistics.Documents.Reports.Graphics.Colors.Gray, 0.5f);
            t.Borders = new Infragistics.Documents.Reports.Report.Borders(pen);
            var bold = new Infragistics.Documents.Reports.Report.Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Arial", 8, Infragistics.Documents.Reports.Graphics.FontStyle.Bold), Infragistics.Documents.Reports.Graphics.Brushes.Black);
            var normal = new Infragistics.Documents.Reports.Report.Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Arial", 8), Infragistics.Documents.Reports.Graphics.Brushes.Black);
            foreach (var c in cols) t.AddColumn().Width = new Infragistics.Documents.Reports.Report.RelativeWidth(Math.Max(1, c.Width));
            foreach (var c in cols) t.Header.AddCell().AddText().AddContent(c.Header.Caption ?? c.Key, bold);
            foreach (var r in GridExport.Rows(grid)) { var row = t.AddRow(); foreach (var c in cols) row.AddCell().AddText().AddContent(GridExport.Text(r, c), normal); }
            report.Publish(fileName, Infragistics.Documents.Reports.Report.FileFormat.PDF);
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.WordWriter
{
    /// <summary>Writes the grid as a .docx document holding one table.</summary>
    public partial class UltraGridWordWriter : Component
    {
        public UltraGridWordWriter() { }
        public UltraGridWordWriter(IContainer c) { c?.Add(this); }
        public void Export(UltraGrid grid, string fileName)
        {
            var cols = GridExport.Columns(grid);
            using var doc = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document);
            var main = doc.AddMainDocumentPart();
            W.TableCell Cell(string s, bool bold) => new W.TableCell(new W.Paragraph(new W.Run(bold ? new W.RunProperties(new W.Bold()) : null, new W.Text(s ?? "") { Space = SpaceProcessingModeValues.Preserve })));
            var border = new W.TableBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 },
                new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 },
                new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4 }, new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4 });
            var table = new W.Table(new W.TableProperties(border));
            table.Append(new W.TableRow(cols.Select(c => Cell(c.Header.Caption, true))));
            foreach (var r in GridExport.Rows(grid)) table.Append(new W.TableRow(cols.Select(c => Cell(GridExport.Text(r, c), false))));
            main.Document = new W.Document(new W.Body(table, new W.Paragraph()));
            main.Document.Save();
        }
    }
}
