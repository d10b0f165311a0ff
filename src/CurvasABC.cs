/*
 * Builds an ABC-style table and chart for each of four tabs. Rows of code, unit, text and amounts
 * are sorted by amount, given a share of the table total and a running total, and put into classes
 * by where that running total falls. The caller is expected to call SetClases for the class bands,
 * then CreateCol to build and bind empty tables, then SetDatosImp once per row, and then
 * MuestraDatosImp, which fills the shares, groups the grid by class and loads the chart. Where
 * several Por* flags are set, the last one in the order total, MOO, MAQ, MAT picks the tab. Tab
 * changes and three toolbar tools are passed to the parent window as messages; the other tools
 * print or export the current tab's grid or chart.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.Win.UltraWinSpellChecker;
using System.Globalization;

namespace UtilNET
{
    public partial class CurvasABC : System.Windows.Forms.Form
    {
      /// <summary>
      /// When false, the constructor leaves tab and tool captions as designed, and
      /// TabControl_SelectedTabChanged sends nothing to the parent.
      /// </summary>
      internal bool ShowPantalla = true;

      // Constantes
      public const int WA_SELECTEDTABCHANGED = 100;
      /// <summary>
      /// WA_SELECTEDTABCHANGED and WA_TOOLCLICK go to the parent as wParam; the lParam is the new
      /// tab index or a TOOLCLICK_* value.
      /// </summary>
      public const int WA_TOOLCLICK = 101;

      /// <summary>
      /// Tab indexes; Tb_ToolClick also uses them as positions in its grid and chart arrays, so
      /// their order must match those arrays.
      /// </summary>
      public const int SELECTEDTAB_TOTAL = 0;
      public const int SELECTEDTAB_MOO = 1;
      public const int SELECTEDTAB_MAQ = 2;
      public const int SELECTEDTAB_MAT = 3;

      /// <summary>
      /// lParam values sent with WA_TOOLCLICK for the tools Opciones, PorPartidas and
      /// PorElementales.
      /// </summary>
      public const int TOOLCLICK_OPC = 0;
      public const int TOOLCLICK_PORPART = 1;
      public const int TOOLCLICK_PORELE = 2;

      #region Variables declaration

      /// <summary>
      /// Window that receives the messages; it stays IntPtr.Zero unless the owner sets it before
      /// tabs change or tools are clicked.
      /// </summary>
      public IntPtr hWndParent = IntPtr.Zero;
      public IntPtr hModuleInstance = IntPtr.Zero;
      public int idioma;

      /// <summary>
      /// Decimal places for the Uni, Med, Imp, Parc and Acu columns; CreateCol overwrites them, and
      /// ndecParc also sets how the shares are rounded.
      /// </summary>
      public int ndecUni = 2, ndecMed = 2, ndecImp = 2, ndecParc = 2, ndecAcu = 2;
      public Infragistics.Win.UltraWinGrid.UltraGridPrintDocument GridPrintDocumentMain;
      public Infragistics.Win.Printing.UltraPrintPreviewDialog PrintPreviewDialogMain;
      public bool NoAplicar;

      /// <summary>
      /// Column names, read from string resources in CreateCol; every table uses them, and
      /// MuestraDatosImp sorts and groups by them.
      /// </summary>
      public string KEY_COL_COD = "", KEY_COL_UD = "", KEY_COL_TEX = "", KEY_COL_UNI = "", KEY_COL_MED = "", KEY_COL_IMP = "", KEY_COL_PAR = "", KEY_COL_ACU = "", KEY_COL_CLASE = "";

      //DataTables para datos y gráficos
      private string[] itemsNameClases;
      /// <summary>
      /// Lower and upper bounds of each class on the running total, built by SetClases; a row goes
      /// into class k when its total is above the lower bound and at most the upper one.
      /// </summary>
      private double[] itemsValIniClases;
      private double[] itemsValFinClases;
      private DataTable dtDatImp, dtGrafImp, dtDatMOO, dtGrafMOO, dtDatMAQ, dtGrafMAQ, dtDatMAT, dtGrafMAT;

      /// <summary>
      /// Column positions; they match the order in which CreateCol adds columns and the indexes
      /// SetDatosImp writes to.
      /// </summary>
      public const int COL_COD = 0;
      public const int COL_UD = 1;
      public const int COL_TEX = 2;
      public const int COL_UNI = 3;
      public const int COL_MED = 4;
      public const int COL_IMP = 5;
      public const int COL_PAR = 6;
      public const int COL_ACU = 7;
      public const int COL_CLASE = 8;

      #endregion

      #region Controles

      private UltraTabControl TabControl;
      private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
      private UltraTabPageControl ultraTabPageControl1;
      private UltraTabPageControl ultraTabPageControl2;
      private UltraTabPageControl ultraTabPageControl3;
      private UltraGrid GridDatosImp;
      private UltraChart ChartCol;
      private System.Windows.Forms.SplitContainer splitContainer1;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Panel panel1_Fill_Panel;
      private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Left;
      private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Right;
      private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Top;
      private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Bottom;
      private System.Windows.Forms.Panel CurvasABC_Fill_Panel;
      private UltraTabPageControl ultraTabPageControl4;
      private System.Windows.Forms.Panel panel1_Fill_Panel_Fill_Panel;
      private UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Left;
      private UltraToolbarsManager Tb;
      private UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Right;
      private UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Top;
      private UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Bottom;
      private System.Windows.Forms.ImageList imageList1;
      private System.Windows.Forms.SplitContainer splitContainer2;
      private UltraGrid GridDatosMOO;
      private UltraChart ChartColMOO;
      private System.Windows.Forms.SplitContainer splitContainer3;
      private UltraGrid GridDatosMAQ;
      private UltraChart ChartColMAQ;
      private System.Windows.Forms.SplitContainer splitContainer4;
      private UltraGrid GridDatosMAT;
      private UltraChart ChartColMAT;
      private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
      private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument ultraGridPrintDocument1;
      private System.Windows.Forms.SaveFileDialog saveFileDialog1;
      private UltraGridExcelExporter ultraGridExcelExporter1;
      private UltraGridDocumentExporter ultraGridDocumentExporter1;

      #endregion

      /// <summary>
      /// Captions are looked up through the module instance handle passed in, and only when the
      /// form is to be shown.
      /// </summary>
      public CurvasABC(IntPtr hIns, int idioma_prog, bool show)
      {
        hModuleInstance = hIns;
        idioma = idioma_prog;
        ShowPantalla = show;

        InitializeComponent();
        if (ShowPantalla)
        {
          //Variable propiedad del Control
          GridPrintDocumentMain = this.ultraGridPrintDocument1;
          PrintPreviewDialogMain = this.ultraPrintPreviewDialog1;
          //

          // Textos de Pestañas
          TabControl.Tabs[SELECTEDTAB_TOTAL].Text= Util.GetStringResource(hModuleInstance, 1198);
          TabControl.Tabs[SELECTEDTAB_MOO].Text = Util.GetStringResource(hModuleInstance, 1679); //"Mano de obra";
          TabControl.Tabs[SELECTEDTAB_MAQ].Text = Util.GetStringResource(hModuleInstance, 1680);// "Maquinaria";
          TabControl.Tabs[SELECTEDTAB_MAT].Text = Util.GetStringResource(hModuleInstance, 1678);// "Materiales";

          // Textos de Barra de botones principal
          Util.SetToolText(Tb, "Opciones", Util.GetStringResource(hModuleInstance, 50116));
          Util.SetToolText(Tb, "PorPartidas", Util.GetStringResource(hModuleInstance, 8608));
          Util.SetToolText(Tb, "PorElementales", Util.GetStringResource(hModuleInstance, 8609));
          Util.SetToolText(Tb, "PreviTBL", Util.GetStringResource(hModuleInstance, 8610));
          Util.SetToolText(Tb, "ExportTBL", Util.GetStringResource(hModuleInstance, 8611));
          Util.SetToolText(Tb, "PreviGRAF", Util.GetStringResource(hModuleInstance, 8612));
          Util.SetToolText(Tb, "ExportGRAF", Util.GetStringResource(hModuleInstance, 8613));

          //Traducción de los controles
          Util.TraducirControles(idioma);
        }
      }

      /// <summary>
      /// Name and Valor are '|'-separated lists: class names and the width of each class on the
      /// running total. Bounds accumulate and are rounded to two decimals; for Valor "80|15|5" the
      /// lower bounds are 0, 80, 95 and the upper ones 80, 95, 100. Values are parsed with the
      /// invariant culture, so the decimal separator is a dot. Any error is reported through
      /// Util.MessageError and not rethrown.
      /// </summary>
      public void SetClases(string Name, string Valor)
      {
        try
        {
          itemsNameClases = Name.Split('|');
          string[] Temp = Valor.Split('|');
          itemsValIniClases = new double[Temp.Length];
          itemsValFinClases = new double[Temp.Length];
          for (int i = 0; i < Temp.Length; i++)
          {
            if (i > 0) itemsValIniClases[i] = itemsValFinClases[i - 1];
            else itemsValIniClases[i] = 0;

            itemsValFinClases[i] = itemsValIniClases[i] + Util.ToDouble(Temp[i], System.Globalization.CultureInfo.InvariantCulture);
            itemsValFinClases[i] = Util.REDONDEAR(itemsValFinClases[i], 2);
          }
          // A lower bound of -1 instead of 0 lets a running total of exactly 0 fall into the first
          // class, since the test in MuestraDatosImp is strictly greater.
          itemsValIniClases[0] = -1; //Para que sea >
        }
        catch (Exception e)
        {
          Util.MessageError(e, false);
        }
      }

      /// <summary>
      /// Rebuilds empty tables only for the flagged breakdowns. Each grid is unbound before its
      /// table is replaced.
      /// </summary>
      public void CreateCol(int idsCod,
                            int idsUd,
                            int idsText,
                            int idsUni, int ndUni,
                            int idsMed, int ndMed,
                            int idsImp, int ndImp,
                            int idsParc, int ndParc,
                            int idsAcu, int ndAcu,
                            int idsClase,
                            bool PorTotal, bool PorManoObra, bool PorMaqui, bool PorMat)
      {
        try
        {
          if (PorTotal)
          {
            dtDatImp = new DataTable();
            dtDatImp.Clear();
            GridDatosImp.DataSource = null;
          }
          if (PorManoObra)
          {
            dtDatMOO = new DataTable();
            dtDatMOO.Clear();
            GridDatosMOO.DataSource = null;
          }
          if (PorMaqui)
          {
            dtDatMAQ = new DataTable();
            dtDatMAQ.Clear();
            GridDatosMAQ.DataSource = null;
          }
          if (PorMat)
          {
            dtDatMAT = new DataTable();
            dtDatMAT.Clear();
            GridDatosMAT.DataSource = null;
          }
          
          // The column names are the resource strings, so two ids giving the same text make
          // Columns.Add throw a duplicate-name error; it is reported, and the table is left
          // without its remaining columns.
          KEY_COL_COD = Util.GetStringResource(hModuleInstance, idsCod);
          KEY_COL_UD = Util.GetStringResource(hModuleInstance, idsUd);
          KEY_COL_TEX = Util.GetStringResource(hModuleInstance, idsText);
          KEY_COL_UNI = Util.GetStringResource(hModuleInstance, idsUni);
          KEY_COL_MED = Util.GetStringResource(hModuleInstance, idsMed);
          KEY_COL_IMP = Util.GetStringResource(hModuleInstance, idsImp);
          KEY_COL_PAR = Util.GetStringResource(hModuleInstance, idsParc);
          KEY_COL_ACU = Util.GetStringResource(hModuleInstance, idsAcu);
          KEY_COL_CLASE = Util.GetStringResource(hModuleInstance, idsClase);

          // Column order must match COL_*, because rows are written and read by position.
          if (PorTotal)
          {
            dtDatImp.Columns.Add(KEY_COL_COD, typeof(string));
            dtDatImp.Columns.Add(KEY_COL_UD, typeof(string));
            dtDatImp.Columns.Add(KEY_COL_TEX, typeof(string));
            dtDatImp.Columns.Add(KEY_COL_UNI, typeof(double));
            dtDatImp.Columns.Add(KEY_COL_MED, typeof(double));
            dtDatImp.Columns.Add(KEY_COL_IMP, typeof(double));
            dtDatImp.Columns.Add(KEY_COL_PAR, typeof(double));
            dtDatImp.Columns.Add(KEY_COL_ACU, typeof(double));
            dtDatImp.Columns.Add(KEY_COL_CLASE, typeof(string));
          }
          if (PorManoObra)
          {
            dtDatMOO.Columns.Add(KEY_COL_COD, typeof(string));
            dtDatMOO.Columns.Add(KEY_COL_UD, typeof(string));
            dtDatMOO.Columns.Add(KEY_COL_TEX, typeof(string));
            dtDatMOO.Columns.Add(KEY_COL_UNI, typeof(double));
            dtDatMOO.Columns.Add(KEY_COL_MED, typeof(double));
            dtDatMOO.Columns.Add(KEY_COL_IMP, typeof(double));
            dtDatMOO.Columns.Add(KEY_COL_PAR, typeof(double));
            dtDatMOO.Columns.Add(KEY_COL_ACU, typeof(double));
            dtDatMOO.Columns.Add(KEY_COL_CLASE, typeof(string));
          }
          if (PorMaqui)
          {
            dtDatMAQ.Columns.Add(KEY_COL_COD, typeof(string));
            dtDatMAQ.Columns.Add(KEY_COL_UD, typeof(string));
            dtDatMAQ.Columns.Add(KEY_COL_TEX, typeof(string));
            dtDatMAQ.Columns.Add(KEY_COL_UNI, typeof(double));
            dtDatMAQ.Columns.Add(KEY_COL_MED, typeof(double));
            dtDatMAQ.Columns.Add(KEY_COL_IMP, typeof(double));
            dtDatMAQ.Columns.Add(KEY_COL_PAR, typeof(double));
            dtDatMAQ.Columns.Add(KEY_COL_ACU, typeof(double));
            dtDatMAQ.Columns.Add(KEY_COL_CLASE, typeof(string));
          }
          if (PorMat)
          {
            dtDatMAT.Columns.Add(KEY_COL_COD, typeof(string));
            dtDatMAT.Columns.Add(KEY_COL_UD, typeof(string));
            dtDatMAT.Columns.Add(KEY_COL_TEX, typeof(string));
            dtDatMAT.Columns.Add(KEY_COL_UNI, typeof(double));
            dtDatMAT.Columns.Add(KEY_COL_MED, typeof(double));
            dtDatMAT.Columns.Add(KEY_COL_IMP, typeof(double));
            dtDatMAT.Columns.Add(KEY_COL_PAR, typeof(double));
            dtDatMAT.Columns.Add(KEY_COL_ACU, typeof(double));
            dtDatMAT.Columns.Add(KEY_COL_CLASE, typeof(string));
          }
          
          if (PorTotal) GridDatosImp.DataSource = dtDatImp;
          if (PorManoObra) GridDatosMOO.DataSource = dtDatMOO;
          if (PorMaqui) GridDatosMAQ.DataSource = dtDatMAQ;
          if (PorMat)  GridDatosMAT.DataSource = dtDatMAT;

          //Decimales
          ndecUni = ndUni;
          ndecMed = ndMed;
          ndecImp = ndImp;
          ndecParc = ndParc;
          ndecAcu = ndAcu;
        }
        catch (Exception e)
        {
          Util.MessageError(e, false);
        }
      }

      /// <summary>
      /// Adds one row to the flagged tab's table. The row is created by the table of the last flag
      /// set, and a DataRow can only be added to the table that created it, so exactly one flag is
      /// expected. With no flag set, fila stays null. Any error is swallowed, and 1 is returned in
      /// every case.
      /// </summary>
      public int SetDatosImp(string Cod,
                            string Ud,
                            string Text,
                            double Uni, double Med, double Imp, double Parc, double Acu, string Clase,
                            bool PorTotal, bool PorManoObra, bool PorMaqui, bool PorMat)
      {
        try
        {
          DataRow fila = null;

          if (PorTotal) fila = dtDatImp.NewRow();
          if (PorManoObra) fila = dtDatMOO.NewRow();
          if (PorMaqui) fila = dtDatMAQ.NewRow();
          if (PorMat) fila = dtDatMAT.NewRow();

          // Written by position in COL_* order, so a table built by CreateCol is needed; the Parc
          // and Acu passed here are replaced later by MuestraDatosImp.
          fila[0] = Cod;
          fila[1] = Ud;
          fila[2] = Text;
          fila[3] = Uni;
          fila[4] = Med;
          fila[5] = Imp;
          fila[6] = Parc;
          fila[7] = Acu;
          fila[8] = Clase;

          // Shares are computed in MuestraDatosImp against the total of the table being shown.
          if (PorTotal) dtDatImp.Rows.Add(fila);
          if (PorManoObra) dtDatMOO.Rows.Add(fila);
          if (PorMaqui) dtDatMAQ.Rows.Add(fila);
          if (PorMat) dtDatMAT.Rows.Add(fila);
        }
        catch { }
        return 1;
      }

      /// <summary>
      /// Shows the tab chosen by the last true flag. It needs SetClases, CreateCol and SetDatosImp
      /// to have run for that tab. Most steps sit in their own try blocks, so a failing step is
      /// skipped and the later ones still run.
      /// </summary>
      public int MuestraDatosImp(bool PorTotal, bool PorManoObra, bool PorMaqui, bool PorMat)
      {
        double Parc, Acu;
        UltraGrid gr = null;
        UltraChart cht = null;
        DataTable dtDat = null;

        if (PorTotal)
        {
          gr = GridDatosImp;
          cht = ChartCol;
          dtDat = dtDatImp;
        }
        if (PorManoObra)
        {
          gr = GridDatosMOO;
          cht = ChartColMOO;
          dtDat = dtDatMOO;
        }
        if (PorMaqui)
        {
          gr = GridDatosMAQ;
          cht = ChartColMAQ;
          dtDat = dtDatMAQ;
        }
        if (PorMat)
        {
          gr = GridDatosMAT;
          cht = ChartColMAT;
          dtDat = dtDatMAT;
        }

        try
        {
          //Ordenar igual que con la lógica
          dtDat.DefaultView.Sort = KEY_COL_IMP + " DESC";
          gr.DataSource = dtDat.DefaultView;
        }
        catch (Exception e)
        {
          Util.MessageError(e, false);
        }
        try
        {
          //Calcular Columnas Parciales y Acumuladas, y para Clases
          Acu = 0;
          double TotalTabla = 0;
          foreach (DataRow r in dtDat.Rows) TotalTabla += Convert.ToDouble(r[COL_IMP]);
          int i = 1;
          foreach (UltraGridRow row in gr.Rows)
          {
            //Parcial
            Parc = Util.PARCIAL(Util.GetValueCelda(row, COL_IMP, 0.0), TotalTabla);
            Parc = Util.REDONDEAR(Parc, ndecParc);
            Acu += Parc;
            Acu = Util.REDONDEAR(Acu, ndecParc);
            if (Acu > 100) Acu = 100;
            if (Acu < 100 && i == gr.Rows.Count) Acu = 100; //Por redondeo a veces no llega a 100 y deberia
            Util.SetValueCelda(row, COL_PAR, Parc, true);
            Util.SetValueCelda(row, COL_ACU, Acu, true);

            //Clase
            for (int k = 0; k < itemsNameClases.Length; k++)
            {
              if ((Acu > itemsValIniClases[k] && Acu <= itemsValFinClases[k]) ||
                  (k == itemsNameClases.Length - 1 && Acu > itemsValFinClases[k]))
              {
                Util.SetValueCelda(row, COL_CLASE, itemsNameClases[k]);
                break;
              }
            }
            i++;
          }
        }
        catch { }

        try
        {
          // The flat horizontal style is set before the columns are formatted and before the chart
          // reads the rows.
          gr.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
        }
        catch { }

        //Formato
        Util.SetColumnFormat(gr, -1);
        Util.SetFormatCol(gr, 0, COL_UNI, "", ndecUni);
        Util.SetFormatCol(gr, 0, COL_MED, "", ndecMed);
        Util.SetFormatCol(gr, 0, COL_IMP, "", ndecImp);
        Util.SetFormatCol(gr, 0, COL_PAR, "%", ndecParc);
        Util.SetFormatCol(gr, 0, COL_ACU, "%", ndecAcu);
        Util.SelectFirstRowVisible(gr);
        Util.SetColWidth(gr, 0, COL_UD, 50);
        Util.SetColWidth(gr, 0, COL_TEX, 300);

        //Carga Gráficos de Pareto
        LoadGraficoImp(cht, gr, PorTotal, PorManoObra, PorMaqui, PorMat);

        try
        {
          // Groups the rows by class, with the group rows expanded and the group-by box hidden;
          // the true last argument of SortedColumns.Add makes the column a group-by column.
          gr.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
          gr.DisplayLayout.Bands[0].SortedColumns.Add(KEY_COL_CLASE, false, true);
          gr.DisplayLayout.GroupByBox.Hidden = true;
          gr.Rows.ExpandAll(true);
        }
        catch { }
        //Recalcular Columnas Acumuladas
        try
        {
          // Adds up Parc again in the order of gr.Rows as it stands after grouping, and writes
          // each sum into Acu without the rounding or the cap at 100 used above.
          Acu = 0;
          for (int i = 0; i < gr.Rows.Count; i++)
          {
            Parc = Util.GetValueCelda(gr.Rows[i], COL_PAR, 0.0);
            Acu += Parc;
            Util.SetValueCelda(gr.Rows[i], COL_ACU, Acu, true);
          }
        }
        catch { }

        return 1;
      }

      /// <summary>
      /// Adds grand totals of Imp and Parc, shown at the bottom and in each class group's footer.
      /// It finds the columns by their KEY_COL_* names and uses ndecImp and ndecParc as they are
      /// when the layout is built.
      /// </summary>
      private void GridDatosGen_InitializeLayout(object sender, InitializeLayoutEventArgs e)
      {
        Util.InitializeGrid(e, false, SelectType.Single, false, false, false);
        e.Layout.Override.GroupByRowDescriptionMask = "[caption] : [value] ([count])";

        //Grandes Totales
        UltraGridColumn prop = e.Layout.Bands[0].Columns[KEY_COL_IMP];
        SummarySettings TotalImp = e.Layout.Bands[0].Summaries.Add("GrandTotal", SummaryType.Sum, prop);
        // One zero is appended per decimal, so with ndecImp = 2 the format is "{0:#,##0.00}".
        TotalImp.DisplayFormat = "{0:#,##0.";
        for (int i = 0; i < ndecImp; i++)
          TotalImp.DisplayFormat += "0";
        TotalImp.DisplayFormat += "}";
        TotalImp.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;

        prop = e.Layout.Bands[0].Columns[KEY_COL_PAR];
        SummarySettings TotalParc = e.Layout.Bands[0].Summaries.Add("GrandParcial", SummaryType.Sum, prop);
        TotalParc.DisplayFormat = "{0:#,##0.";
        for (int i = 0; i < ndecParc; i++)
          TotalParc.DisplayFormat += "0";
        // The escaped percent sign is literal text, so a sum of 12.5 shows as "12.50 %" without
        // the multiplication by 100 that an unescaped % would apply.
        TotalParc.DisplayFormat += " \\%}";
        TotalParc.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;

        e.Layout.Override.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.Bottom;
        e.Layout.Override.GroupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.SummaryCells;
        e.Layout.Override.SummaryFooterAppearance.BackColor = SystemColors.Info;
        e.Layout.Override.SummaryValueAppearance.BackColor = System.Drawing.SystemColors.Window;
        e.Layout.Override.SummaryValueAppearance.FontData.Bold = DefaultableBoolean.True;
        e.Layout.Override.GroupBySummaryValueAppearance.BackColor = System.Drawing.SystemColors.Window;
        e.Layout.Override.GroupBySummaryValueAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
        e.Layout.Bands[0].SummaryFooterCaption = "Grand Totals:";
        e.Layout.Override.SummaryFooterCaptionAppearance.FontData.Bold = DefaultableBoolean.True;
        e.Layout.Override.SummaryFooterCaptionVisible = DefaultableBoolean.False;

        //Separador entre niveles
        e.Layout.Override.SpecialRowSeparator = default(SpecialRowSeparator);
        e.Layout.Override.SpecialRowSeparatorAppearance.BackColor = Color.FromArgb(218, 217, 241);
        e.Layout.Override.SpecialRowSeparatorHeight = 6;
        e.Layout.Override.BorderStyleSpecialRowSeparator = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
      }

      private void Tb_ToolClick(object sender, ToolClickEventArgs e)
      {
        // The table and chart tools act on the grid and chart of the tab shown. Options and the
        // analysis by items or by elements are the parent's: it gets WA_TOOLCLICK as wParam and a
        // TOOLCLICK_* value as lParam.
        int tab = TabControl.SelectedTab == null ? SELECTEDTAB_TOTAL : TabControl.SelectedTab.Index;
        // With no tab selected, the total tab's grid and chart are used; both arrays follow the
        // SELECTEDTAB_* order.
        UltraGrid grid = new UltraGrid[] { GridDatosImp, GridDatosMOO, GridDatosMAQ, GridDatosMAT }[tab];
        UltraChart chart = new UltraChart[] { ChartCol, ChartColMOO, ChartColMAQ, ChartColMAT }[tab];
        try
        {
          switch (e.Tool.Key)
          {
            case "Opciones": Util.SendMessage(hWndParent, 273, (IntPtr)WA_TOOLCLICK, (IntPtr)TOOLCLICK_OPC); break;
            case "PorPartidas": Util.SendMessage(hWndParent, 273, (IntPtr)WA_TOOLCLICK, (IntPtr)TOOLCLICK_PORPART); break;
            case "PorElementales": Util.SendMessage(hWndParent, 273, (IntPtr)WA_TOOLCLICK, (IntPtr)TOOLCLICK_PORELE); break;
            case "PreviTBL":
              ultraGridPrintDocument1.Grid = grid;
              ultraPrintPreviewDialog1.Document = ultraGridPrintDocument1;
              ultraPrintPreviewDialog1.ShowDialog(this);
              break;
            case "ExportTBL": Util.ExportarGridExcel(grid, ultraGridExcelExporter1, saveFileDialog1, ultraGridDocumentExporter1, TabControl.Tabs[tab].Text); break;
            case "PreviGRAF":
              // Bitmap needs a size of at least 1 by 1, so a collapsed chart gives a blank page
              // instead of an exception. The bitmap and document are disposed only after
              // ShowDialog returns, because the preview draws its pages from them while it is
              // open.
              using (Bitmap bmp = new Bitmap(Math.Max(chart.Width, 1), Math.Max(chart.Height, 1)))
              using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
              {
                chart.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                doc.PrintPage += (s, p) =>
                {
                  // Scales to fit the margins and keeps the aspect ratio: an 800 by 400 bitmap in
                  // 650 by 900 margins gives k = 0.8125 and prints at 650 by 325.
                  float k = Math.Min((float)p.MarginBounds.Width / bmp.Width, (float)p.MarginBounds.Height / bmp.Height);
                  p.Graphics.DrawImage(bmp, p.MarginBounds.X, p.MarginBounds.Y, bmp.Width * k, bmp.Height * k);
                };
                ultraPrintPreviewDialog1.Document = doc;
                ultraPrintPreviewDialog1.ShowDialog(this);
              }
              break;
            case "ExportGRAF": CM.ExportarGraf(chart, saveFileDialog1, TabControl.Tabs[tab].Text); break;
          }
        }
        catch (Exception ex)
        {
          Util.MessageError(ex, true);
        }
      }

      private void TabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
      {
        // The parent gets the new tab index as lParam, which matches the SELECTEDTAB_* values.
        if (ShowPantalla) Util.SendMessage((IntPtr)hWndParent, 273, (IntPtr)WA_SELECTEDTABCHANGED, (IntPtr)e.Tab.Index);
      }

      /// <summary>
      /// Builds a one-row chart table: a Nombre column, then one column per grid row, named by that
      /// row's code and holding its running total. For rows with Acu 60, 85 and 100, the single row
      /// reads Acumulado, 60, 85, 100. Two rows with the same code make Columns.Add throw; the
      /// error is swallowed and the chart is not rebound.
      /// </summary>
      private void LoadGraficoImp(UltraChart Chart, UltraGrid Grid, bool PorTotal, bool PorManoObra, bool PorMaqui, bool PorMat)
      {
        try
        {
          DataTable dtGraf = null;

          if (PorTotal) dtGraf = dtGrafImp;
          if (PorManoObra) dtGraf =dtGrafMOO;
          if (PorMaqui) dtGraf = dtGrafMAQ;
          if (PorMat) dtGraf = dtGrafMAT;
          DataRow row = null;

          int numcols = Grid.Rows.Count;
          dtGraf = new DataTable("Gráfico");
          dtGraf.Columns.Add("Nombre", typeof(string));
          for (int i = 1; i <= numcols; i++)
          {
            string nombre = Util.GetValueCelda(Grid.Rows[i - 1], KEY_COL_COD, "");
            dtGraf.Columns.Add(nombre, typeof(double));
          }
          // The row starts at zero and is bound once together with the appearance settings, then
          // filled from each grid row's Acu and bound again.
          row = dtGraf.NewRow();
          row[0] = "Acumulado";
          for (int i = 1; i <= numcols; i++)
            row[i] = 0.0;
          dtGraf.Rows.Add(row);

          string ndec = "";

          // Two arguments depend on whether there is a single column: 2 and 30 instead of 0 and
          // 12.
          Util.SetAparienciaGrafico(Chart, 21, false, "", ndec, "", "", false, ((numcols == 1) ? 2 : 0), true, false, true, true, true, true, false,
             true, ((numcols == 1) ? 30 : 12), idioma);
          Chart.DataSource = dtGraf;
          Chart.Data.DataBind();

          //Rellenar acumulado
          for (int i = 0; i < numcols; i++)
          {
            dtGraf.Rows[0][i + 1] = Util.GetValueCelda(Grid.Rows[i], KEY_COL_ACU, 0.0);
          }

          Chart.DataSource = dtGraf;
          Chart.Data.DataBind();
          Chart.Tooltips.Format = TooltipStyle.Custom;
          Chart.Tooltips.FormatString = "<ITEM_LABEL>\n<DATA_VALUE:#,##0.00>";
          Chart.PieChart3D.OthersCategoryPercent = 0;
          Chart.PieChart3D.OthersCategoryText = "Otros";
          // The handler draws the class boundaries over the plotted data each time the chart
          // builds its scene.
          Chart.FillSceneGraph += new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(ChartCol_FillSceneGraph);
        }
        catch { }
      }

      /// <summary>
      /// Draws a line at each upper bound except the last class's: with "80|15|5", lines appear at
      /// 80 and 95. The class arrays are shared by all tabs, so every chart shows the bounds from
      /// the latest SetClases.
      /// </summary>
      void ChartCol_FillSceneGraph(object sender, Infragistics.UltraChart.Shared.Events.FillSceneGraphEventArgs e)
      {
        for (int k = 0; k < itemsNameClases.Length - 1; k++)
        {
          DrawLineGraf(itemsValFinClases[k], e, Color.Black);
        }
      }

      private void DrawLineGraf(double target, Infragistics.UltraChart.Shared.Events.FillSceneGraphEventArgs e, Color color)
      {
        // Map turns a value on the Y axis into a pixel position; the line runs from the mapped
        // minimum to the mapped maximum of X, so it crosses the whole plot area at that value.
        IAdvanceAxis AxisY = e.Grid["Y"] as IAdvanceAxis;
        IAdvanceAxis AxisX = e.Grid["X"] as IAdvanceAxis;

        int posy = (int)AxisY.Map(target);
        int posx_start = (int)AxisX.MapMinimum;
        int posx_end = (int)AxisX.MapMaximum;

        Line line = new Line(new Point(posx_start, posy), new Point(posx_end, posy));
        line.PE.Stroke = color;
        line.PE.StrokeWidth = 3;
        e.SceneGraph.Add(line);
        
      }

    }
}
