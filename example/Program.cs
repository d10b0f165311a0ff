/*
 * Hosts the library's ABC-curve window inside a plain form and writes a small PDF report from the
 * same sample data. On load, Empezar prepares a temporary folder and hands the session its window
 * handle and configuration file. It then builds the embedded grid in a fixed order: show the
 * window, set the classes, create the columns, add the rows, display. The PDF goes through a
 * strict nesting: initialize, create, open chapter, table header, rows, end table, close chapter,
 * close. Notices from the embedded window arrive as window messages and are echoed in the bottom
 * label.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UtilNET;

// Lo que hace el programa anfitrión: crea la clase de UtilNET, le da su sesión al empezar, incrusta en su
// ventana la de curvas ABC con unas filas y escribe un informe PDF. Recibe los avisos (WM_COMMAND) de la
// ventana incrustada en su procedimiento de ventana.
class Anfitrion : Form
{
    /// <summary>
    /// The form reaches the library only through this interface, and every call below uses this one
    /// instance, so the session set up in Empezar is the one the grid and PDF calls run under.
    /// </summary>
    readonly IManagedInterface util = new ManagedClass();
    readonly Label avisos = new Label { Dock = DockStyle.Bottom, Height = 24 };

    Anfitrion()
    {
        Text = "Anfitrión de UtilNET";
        ClientSize = new System.Drawing.Size(900, 600);
        Controls.Add(avisos);
        // Setup waits for Load so that Handle already exists and can be passed as the parent
        // window.
        Load += (s, e) => Empezar();
    }

    void Empezar()
    {
        // Directory.CreateDirectory does nothing when the folder already exists, so repeated runs
        // reuse the same folder, config and report path.
        string dir = Path.Combine(Path.GetTempPath(), "UtilNET.Ejemplo");
        Directory.CreateDirectory(dir);
        util.SetDLLResources(IntPtr.Zero, Handle, 0);
        util.SetIsCENTRO(false);
        util.IniconfigBase(Path.Combine(dir, "Ejemplo.config"));

        // The height leaves out the notice label so the embedded window does not cover it. Resize
        // repeats the same sizing. The leading 1 is the identifier every later call on this grid
        // passes.
        util.ShowCurvasABC(1, Handle, ClientSize.Width, ClientSize.Height - avisos.Height, IntPtr.Zero, 0);
        util.SetClasesCurvasABC(1, "A|B|C", "70|20|10");
        util.CreateColCurvasABC(1, 1, 2, 3, 4, 2, 5, 2, 6, 2, 7, 2, 8, 2, 9, true, false, false, false);
        string[] cod = { "E02", "E05", "E08", "E10", "E12" };
        double[] imp = { 12500, 4800, 2300, 900, 350 };
        // Each row is given a unit value of imp / 10 with quantity 10, so the pair multiplies back
        // to the amount; for example, 12500 becomes 1250 × 10.
        for (int n = 0; n < cod.Length; n++) util.SetDatosImpCurvasABC(1, cod[n], "m2", "Partida " + cod[n], imp[n] / 10, 10, imp[n], 0, 0, "", true, false, false, false);
        util.MuestraDatosImpCurvasABC(1, true, false, false, false);
        // The handler is attached only after ShowCurvasABC, so MoveCurvasABC is never called for a
        // grid that has not been shown.
        Resize += (s, e) => util.MoveCurvasABC(1, ClientSize.Width, ClientSize.Height - avisos.Height);

        string pdf = Path.Combine(dir, "Informe.pdf");
        util.InicilizaPDF(ManagedClass.FORMATO_PDF);
        util.CrearPDF(ManagedClass.FORMATO_PDF, "", pdf, 595, 842, 40, 40, 40, 40, 0);
        util.OpenCapituloPDF("Curva ABC de la obra", 1);
        util.AddTablaPDF(2, "70,30", true, 0, 15, 2, 0, true, 1, true, true);
        util.AddCellPDF_CAB("Partida", 1, 1, 0, 0, 0, 0);
        util.AddCellPDF_CAB("Importe", 1, 1, 2, 0, 0, 1);
        util.EndCabeceraTablaPDF(true);
        for (int n = 0; n < cod.Length; n++)
        {
            util.AddRowPDF();
            util.AddCellPDF(cod[n], 1, 1, 0, 0, n + 1, 0);
            util.AddCellPDF(imp[n].ToString("N2"), 1, 1, 2, 0, n + 1, 1);
        }
        util.EndTablaPDF();
        util.CloseCapituloPDF();
        util.ClosePDF(true);
        avisos.Text = "Informe: " + pdf;
        Console.WriteLine(pdf);
    }

    protected override void WndProc(ref Message m)
    {
        // Only the label text changes here; base.WndProc still runs for every message, so the
        // form's normal handling is kept.
        if (m.Msg == 273) avisos.Text = "WM_COMMAND " + m.WParam + ", " + m.LParam;
        base.WndProc(ref m);
    }

    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.Run(new Anfitrion());
    }
}
