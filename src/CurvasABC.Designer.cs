namespace UtilNET
{
    partial class CurvasABC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect3 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect4 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect5 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect6 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurvasABC));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarOper");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButOpciones = new Infragistics.Win.UltraWinToolbars.ButtonTool("Opciones");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PorPartidas = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PorPartidas", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PorElementales = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PorElementales", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool PreviewTBL = new Infragistics.Win.UltraWinToolbars.ButtonTool("PreviTBL");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportTBL = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportTBL");
            Infragistics.Win.UltraWinToolbars.ButtonTool PreviewGRAF = new Infragistics.Win.UltraWinToolbars.ButtonTool("PreviGRAF");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportGRAF = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportGRAF");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Opciones");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PorPartidas", "");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PorElementales", "");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PreviTBL");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportTBL");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PreviGRAF");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportGRAF");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GridDatosImp = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ChartCol = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.GridDatosMOO = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ChartColMOO = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.GridDatosMAQ = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ChartColMAQ = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.GridDatosMAT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ChartColMAT = new Infragistics.Win.UltraWinChart.UltraChart();
            this.TabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1_Fill_Panel = new System.Windows.Forms.Panel();
            this.panel1_Fill_Panel_Fill_Panel = new System.Windows.Forms.Panel();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.Tb = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.CurvasABC_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGridDocumentExporter1 = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosImp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartCol)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMOO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMOO)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMAQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMAQ)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel1_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tb)).BeginInit();
            this.CurvasABC_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.splitContainer1);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(1033, 540);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.GridDatosImp);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ChartCol);
            this.splitContainer1.Size = new System.Drawing.Size(1033, 540);
            this.splitContainer1.SplitterDistance = 344;
            this.splitContainer1.TabIndex = 6;
            // 
            // GridDatosImp
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.GridDatosImp.DisplayLayout.Appearance = appearance1;
            this.GridDatosImp.DisplayLayout.InterBandSpacing = 10;
            this.GridDatosImp.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridDatosImp.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.GridDatosImp.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance8.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.GridDatosImp.DisplayLayout.Override.CardCaptionAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance9.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.ForeColor = System.Drawing.Color.Black;
            appearance9.TextHAlignAsString = "Left";
            appearance9.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.GridDatosImp.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.GridDatosImp.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance10.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosImp.DisplayLayout.Override.RowAppearance = appearance10;
            appearance11.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance11.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GridDatosImp.DisplayLayout.Override.RowSelectorAppearance = appearance11;
            this.GridDatosImp.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance12.BackColor = System.Drawing.SystemColors.HotTrack;
            appearance12.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.GridDatosImp.DisplayLayout.Override.SelectedRowAppearance = appearance12;
            this.GridDatosImp.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosImp.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.GridDatosImp.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GridDatosImp.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GridDatosImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridDatosImp.Location = new System.Drawing.Point(0, 0);
            this.GridDatosImp.Name = "GridDatosImp";
            this.GridDatosImp.Size = new System.Drawing.Size(1033, 344);
            this.GridDatosImp.TabIndex = 4;
            this.GridDatosImp.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridDatosGen_InitializeLayout);
            // 
            // ChartCol
            // 
            this.ChartCol.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SideBySideBarChart;
            this.ChartCol.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement3.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.ChartCol.Axis.PE = paintElement3;
            this.ChartCol.Axis.X.Extent = 50;
            this.ChartCol.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartCol.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartCol.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.ChartCol.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartCol.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.X.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.X.Labels.Visible = true;
            this.ChartCol.Axis.X.LineThickness = 1;
            this.ChartCol.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.X.MajorGridLines.Visible = true;
            this.ChartCol.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.X.MinorGridLines.Visible = false;
            this.ChartCol.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.X.Visible = true;
            this.ChartCol.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartCol.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartCol.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.ChartCol.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.X2.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.X2.Labels.Visible = false;
            this.ChartCol.Axis.X2.LineThickness = 1;
            this.ChartCol.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.X2.MajorGridLines.Visible = true;
            this.ChartCol.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.X2.MinorGridLines.Visible = false;
            this.ChartCol.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.X2.Visible = false;
            this.ChartCol.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartCol.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartCol.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.ChartCol.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Y.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Y.Labels.Visible = true;
            this.ChartCol.Axis.Y.LineThickness = 1;
            this.ChartCol.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Y.MajorGridLines.Visible = true;
            this.ChartCol.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Y.MinorGridLines.Visible = false;
            this.ChartCol.Axis.Y.TickmarkInterval = 20;
            this.ChartCol.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.Y.Visible = true;
            this.ChartCol.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartCol.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Y2.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Y2.Labels.Visible = false;
            this.ChartCol.Axis.Y2.LineThickness = 1;
            this.ChartCol.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Y2.MajorGridLines.Visible = true;
            this.ChartCol.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Y2.MinorGridLines.Visible = false;
            this.ChartCol.Axis.Y2.TickmarkInterval = 20;
            this.ChartCol.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.Y2.Visible = false;
            this.ChartCol.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Z.Labels.ItemFormatString = "";
            this.ChartCol.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Z.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Z.Labels.Visible = false;
            this.ChartCol.Axis.Z.LineThickness = 1;
            this.ChartCol.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Z.MajorGridLines.Visible = true;
            this.ChartCol.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Z.MinorGridLines.Visible = false;
            this.ChartCol.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.Z.Visible = false;
            this.ChartCol.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Z2.Labels.ItemFormatString = "";
            this.ChartCol.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Z2.Labels.SeriesLabels.Visible = true;
            this.ChartCol.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartCol.Axis.Z2.Labels.Visible = false;
            this.ChartCol.Axis.Z2.LineThickness = 1;
            this.ChartCol.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartCol.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Z2.MajorGridLines.Visible = true;
            this.ChartCol.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartCol.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartCol.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartCol.Axis.Z2.MinorGridLines.Visible = false;
            this.ChartCol.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartCol.Axis.Z2.Visible = false;
            this.ChartCol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ChartCol.ColorModel.AlphaLevel = ((byte)(150));
            this.ChartCol.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.ChartCol.Data.ZeroAligned = true;
            this.ChartCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartCol.Effects.Effects.Add(gradientEffect3);
            this.ChartCol.Location = new System.Drawing.Point(0, 0);
            this.ChartCol.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChartCol.Name = "ChartCol";
            this.ChartCol.Size = new System.Drawing.Size(1033, 192);
            this.ChartCol.TabIndex = 5;
            this.ChartCol.TitleTop.WrapText = true;
            this.ChartCol.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.ChartCol.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.splitContainer2);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1033, 540);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.GridDatosMOO);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ChartColMOO);
            this.splitContainer2.Size = new System.Drawing.Size(1033, 540);
            this.splitContainer2.SplitterDistance = 344;
            this.splitContainer2.TabIndex = 0;
            // 
            // GridDatosMOO
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.GridDatosMOO.DisplayLayout.Appearance = appearance13;
            this.GridDatosMOO.DisplayLayout.InterBandSpacing = 10;
            this.GridDatosMOO.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridDatosMOO.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.GridDatosMOO.DisplayLayout.Override.CardAreaAppearance = appearance14;
            appearance15.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance15.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.GridDatosMOO.DisplayLayout.Override.CardCaptionAppearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance16.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.Color.Black;
            appearance16.TextHAlignAsString = "Left";
            appearance16.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.GridDatosMOO.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.GridDatosMOO.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance17.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMOO.DisplayLayout.Override.RowAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance18.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GridDatosMOO.DisplayLayout.Override.RowSelectorAppearance = appearance18;
            this.GridDatosMOO.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance19.BackColor = System.Drawing.SystemColors.HotTrack;
            appearance19.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.GridDatosMOO.DisplayLayout.Override.SelectedRowAppearance = appearance19;
            this.GridDatosMOO.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMOO.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.GridDatosMOO.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GridDatosMOO.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GridDatosMOO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridDatosMOO.Location = new System.Drawing.Point(0, 0);
            this.GridDatosMOO.Name = "GridDatosMOO";
            this.GridDatosMOO.Size = new System.Drawing.Size(1033, 344);
            this.GridDatosMOO.TabIndex = 5;
            this.GridDatosMOO.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridDatosGen_InitializeLayout);
            // 
            // ChartColMOO
            // 
            this.ChartColMOO.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SideBySideBarChart;
            this.ChartColMOO.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement4.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement4.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.ChartColMOO.Axis.PE = paintElement4;
            this.ChartColMOO.Axis.X.Extent = 50;
            this.ChartColMOO.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMOO.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.X.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.X.Labels.Visible = true;
            this.ChartColMOO.Axis.X.LineThickness = 1;
            this.ChartColMOO.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.X.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.X.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.X.Visible = true;
            this.ChartColMOO.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMOO.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMOO.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.X2.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.X2.Labels.Visible = false;
            this.ChartColMOO.Axis.X2.LineThickness = 1;
            this.ChartColMOO.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.X2.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.X2.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.X2.Visible = false;
            this.ChartColMOO.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMOO.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMOO.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Y.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Y.Labels.Visible = true;
            this.ChartColMOO.Axis.Y.LineThickness = 1;
            this.ChartColMOO.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Y.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Y.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.Y.TickmarkInterval = 40;
            this.ChartColMOO.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.Y.Visible = true;
            this.ChartColMOO.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMOO.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Y2.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Y2.Labels.Visible = false;
            this.ChartColMOO.Axis.Y2.LineThickness = 1;
            this.ChartColMOO.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Y2.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Y2.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.Y2.TickmarkInterval = 40;
            this.ChartColMOO.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.Y2.Visible = false;
            this.ChartColMOO.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Z.Labels.ItemFormatString = "";
            this.ChartColMOO.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Z.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Z.Labels.Visible = false;
            this.ChartColMOO.Axis.Z.LineThickness = 1;
            this.ChartColMOO.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Z.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Z.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.Z.Visible = false;
            this.ChartColMOO.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Z2.Labels.ItemFormatString = "";
            this.ChartColMOO.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Z2.Labels.SeriesLabels.Visible = true;
            this.ChartColMOO.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMOO.Axis.Z2.Labels.Visible = false;
            this.ChartColMOO.Axis.Z2.LineThickness = 1;
            this.ChartColMOO.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMOO.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Z2.MajorGridLines.Visible = true;
            this.ChartColMOO.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMOO.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMOO.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMOO.Axis.Z2.MinorGridLines.Visible = false;
            this.ChartColMOO.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMOO.Axis.Z2.Visible = false;
            this.ChartColMOO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ChartColMOO.ColorModel.AlphaLevel = ((byte)(150));
            this.ChartColMOO.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.ChartColMOO.Data.ZeroAligned = true;
            this.ChartColMOO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartColMOO.Effects.Effects.Add(gradientEffect4);
            this.ChartColMOO.Location = new System.Drawing.Point(0, 0);
            this.ChartColMOO.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChartColMOO.Name = "ChartColMOO";
            this.ChartColMOO.Size = new System.Drawing.Size(1033, 192);
            this.ChartColMOO.TabIndex = 6;
            this.ChartColMOO.TitleTop.WrapText = true;
            this.ChartColMOO.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.ChartColMOO.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.splitContainer3);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(1033, 540);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.GridDatosMAQ);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.ChartColMAQ);
            this.splitContainer3.Size = new System.Drawing.Size(1033, 540);
            this.splitContainer3.SplitterDistance = 344;
            this.splitContainer3.TabIndex = 0;
            // 
            // GridDatosMAQ
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.GridDatosMAQ.DisplayLayout.Appearance = appearance20;
            this.GridDatosMAQ.DisplayLayout.InterBandSpacing = 10;
            this.GridDatosMAQ.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridDatosMAQ.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            appearance21.BackColor = System.Drawing.Color.Transparent;
            this.GridDatosMAQ.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance22.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.GridDatosMAQ.DisplayLayout.Override.CardCaptionAppearance = appearance22;
            appearance23.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance23.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.ForeColor = System.Drawing.Color.Black;
            appearance23.TextHAlignAsString = "Left";
            appearance23.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.GridDatosMAQ.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.GridDatosMAQ.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance24.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMAQ.DisplayLayout.Override.RowAppearance = appearance24;
            appearance25.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance25.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GridDatosMAQ.DisplayLayout.Override.RowSelectorAppearance = appearance25;
            this.GridDatosMAQ.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance26.BackColor = System.Drawing.SystemColors.HotTrack;
            appearance26.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.GridDatosMAQ.DisplayLayout.Override.SelectedRowAppearance = appearance26;
            this.GridDatosMAQ.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMAQ.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.GridDatosMAQ.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GridDatosMAQ.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GridDatosMAQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridDatosMAQ.Location = new System.Drawing.Point(0, 0);
            this.GridDatosMAQ.Name = "GridDatosMAQ";
            this.GridDatosMAQ.Size = new System.Drawing.Size(1033, 344);
            this.GridDatosMAQ.TabIndex = 5;
            this.GridDatosMAQ.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridDatosGen_InitializeLayout);
            // 
            // ChartColMAQ
            // 
            this.ChartColMAQ.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SideBySideBarChart;
            this.ChartColMAQ.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement5.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement5.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.ChartColMAQ.Axis.PE = paintElement5;
            this.ChartColMAQ.Axis.X.Extent = 50;
            this.ChartColMAQ.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMAQ.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.X.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.X.Labels.Visible = true;
            this.ChartColMAQ.Axis.X.LineThickness = 1;
            this.ChartColMAQ.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.X.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.X.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.X.Visible = true;
            this.ChartColMAQ.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAQ.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMAQ.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.X2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.X2.Labels.Visible = false;
            this.ChartColMAQ.Axis.X2.LineThickness = 1;
            this.ChartColMAQ.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.X2.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.X2.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.X2.Visible = false;
            this.ChartColMAQ.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAQ.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMAQ.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Y.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Y.Labels.Visible = true;
            this.ChartColMAQ.Axis.Y.LineThickness = 1;
            this.ChartColMAQ.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Y.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Y.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.Y.TickmarkInterval = 20;
            this.ChartColMAQ.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.Y.Visible = true;
            this.ChartColMAQ.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMAQ.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Y2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Y2.Labels.Visible = false;
            this.ChartColMAQ.Axis.Y2.LineThickness = 1;
            this.ChartColMAQ.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Y2.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Y2.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.Y2.TickmarkInterval = 20;
            this.ChartColMAQ.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.Y2.Visible = false;
            this.ChartColMAQ.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Z.Labels.ItemFormatString = "";
            this.ChartColMAQ.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Z.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Z.Labels.Visible = false;
            this.ChartColMAQ.Axis.Z.LineThickness = 1;
            this.ChartColMAQ.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Z.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Z.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.Z.Visible = false;
            this.ChartColMAQ.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Z2.Labels.ItemFormatString = "";
            this.ChartColMAQ.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Z2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAQ.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAQ.Axis.Z2.Labels.Visible = false;
            this.ChartColMAQ.Axis.Z2.LineThickness = 1;
            this.ChartColMAQ.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAQ.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Z2.MajorGridLines.Visible = true;
            this.ChartColMAQ.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAQ.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAQ.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAQ.Axis.Z2.MinorGridLines.Visible = false;
            this.ChartColMAQ.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAQ.Axis.Z2.Visible = false;
            this.ChartColMAQ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ChartColMAQ.ColorModel.AlphaLevel = ((byte)(150));
            this.ChartColMAQ.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.ChartColMAQ.Data.ZeroAligned = true;
            this.ChartColMAQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartColMAQ.Effects.Effects.Add(gradientEffect5);
            this.ChartColMAQ.Location = new System.Drawing.Point(0, 0);
            this.ChartColMAQ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChartColMAQ.Name = "ChartColMAQ";
            this.ChartColMAQ.Size = new System.Drawing.Size(1033, 192);
            this.ChartColMAQ.TabIndex = 6;
            this.ChartColMAQ.TitleTop.WrapText = true;
            this.ChartColMAQ.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.ChartColMAQ.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.splitContainer4);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(1033, 540);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.GridDatosMAT);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.ChartColMAT);
            this.splitContainer4.Size = new System.Drawing.Size(1033, 540);
            this.splitContainer4.SplitterDistance = 344;
            this.splitContainer4.TabIndex = 0;
            // 
            // GridDatosMAT
            // 
            appearance27.BackColor = System.Drawing.Color.White;
            appearance27.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.GridDatosMAT.DisplayLayout.Appearance = appearance27;
            this.GridDatosMAT.DisplayLayout.InterBandSpacing = 10;
            this.GridDatosMAT.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridDatosMAT.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.GridDatosMAT.DisplayLayout.Override.CardAreaAppearance = appearance28;
            appearance29.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance29.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.GridDatosMAT.DisplayLayout.Override.CardCaptionAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance30.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.ForeColor = System.Drawing.Color.Black;
            appearance30.TextHAlignAsString = "Left";
            appearance30.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.GridDatosMAT.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.GridDatosMAT.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance31.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMAT.DisplayLayout.Override.RowAppearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance32.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GridDatosMAT.DisplayLayout.Override.RowSelectorAppearance = appearance32;
            this.GridDatosMAT.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance33.BackColor = System.Drawing.SystemColors.HotTrack;
            appearance33.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.GridDatosMAT.DisplayLayout.Override.SelectedRowAppearance = appearance33;
            this.GridDatosMAT.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridDatosMAT.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.GridDatosMAT.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GridDatosMAT.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GridDatosMAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridDatosMAT.Location = new System.Drawing.Point(0, 0);
            this.GridDatosMAT.Name = "GridDatosMAT";
            this.GridDatosMAT.Size = new System.Drawing.Size(1033, 344);
            this.GridDatosMAT.TabIndex = 5;
            this.GridDatosMAT.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridDatosGen_InitializeLayout);
            // 
            // ChartColMAT
            // 
            this.ChartColMAT.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SideBySideBarChart;
            this.ChartColMAT.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement6.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement6.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.ChartColMAT.Axis.PE = paintElement6;
            this.ChartColMAT.Axis.X.Extent = 50;
            this.ChartColMAT.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMAT.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.X.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.X.Labels.Visible = true;
            this.ChartColMAT.Axis.X.LineThickness = 1;
            this.ChartColMAT.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.X.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.X.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.X.Visible = true;
            this.ChartColMAT.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAT.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ChartColMAT.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.X2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.X2.Labels.Visible = false;
            this.ChartColMAT.Axis.X2.LineThickness = 1;
            this.ChartColMAT.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.X2.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.X2.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.X2.Visible = false;
            this.ChartColMAT.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAT.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMAT.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Y.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Y.Labels.Visible = true;
            this.ChartColMAT.Axis.Y.LineThickness = 1;
            this.ChartColMAT.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Y.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Y.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.Y.TickmarkInterval = 50;
            this.ChartColMAT.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.Y.Visible = true;
            this.ChartColMAT.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ChartColMAT.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Y2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Y2.Labels.Visible = false;
            this.ChartColMAT.Axis.Y2.LineThickness = 1;
            this.ChartColMAT.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Y2.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Y2.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.Y2.TickmarkInterval = 50;
            this.ChartColMAT.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.Y2.Visible = false;
            this.ChartColMAT.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Z.Labels.ItemFormatString = "";
            this.ChartColMAT.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Z.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Z.Labels.Visible = false;
            this.ChartColMAT.Axis.Z.LineThickness = 1;
            this.ChartColMAT.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Z.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Z.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.Z.Visible = false;
            this.ChartColMAT.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Z2.Labels.ItemFormatString = "";
            this.ChartColMAT.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Z2.Labels.SeriesLabels.Visible = true;
            this.ChartColMAT.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ChartColMAT.Axis.Z2.Labels.Visible = false;
            this.ChartColMAT.Axis.Z2.LineThickness = 1;
            this.ChartColMAT.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ChartColMAT.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Z2.MajorGridLines.Visible = true;
            this.ChartColMAT.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ChartColMAT.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ChartColMAT.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ChartColMAT.Axis.Z2.MinorGridLines.Visible = false;
            this.ChartColMAT.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.ChartColMAT.Axis.Z2.Visible = false;
            this.ChartColMAT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ChartColMAT.ColorModel.AlphaLevel = ((byte)(150));
            this.ChartColMAT.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.ChartColMAT.Data.ZeroAligned = true;
            this.ChartColMAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartColMAT.Effects.Effects.Add(gradientEffect6);
            this.ChartColMAT.Location = new System.Drawing.Point(0, 0);
            this.ChartColMAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChartColMAT.Name = "ChartColMAT";
            this.ChartColMAT.Size = new System.Drawing.Size(1033, 192);
            this.ChartColMAT.TabIndex = 6;
            this.ChartColMAT.TitleTop.WrapText = true;
            this.ChartColMAT.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.ChartColMAT.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.TabControl.Controls.Add(this.ultraTabPageControl1);
            this.TabControl.Controls.Add(this.ultraTabPageControl2);
            this.TabControl.Controls.Add(this.ultraTabPageControl3);
            this.TabControl.Controls.Add(this.ultraTabPageControl4);
            this.TabControl.ImageList = this.imageList1;
            this.TabControl.ImageTransparentColor = System.Drawing.Color.Silver;
            this.TabControl.Location = new System.Drawing.Point(0, 28);
            this.TabControl.Name = "TabControl";
            this.TabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.TabControl.Size = new System.Drawing.Size(1035, 563);
            this.TabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Dropdown;
            this.TabControl.TabIndex = 14;
            appearance5.Image = "Presupuesto.bmp";
            ultraTab1.Appearance = appearance5;
            ultraTab1.Key = "Importes";
            ultraTab1.TabPage = this.ultraTabPageControl3;
            ultraTab1.Text = "Totales";
            appearance6.Image = "ManoObra.bmp";
            ultraTab2.Appearance = appearance6;
            ultraTab2.Key = "Mano de obra";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "Mano de obra";
            appearance3.Image = "Maquinaria.bmp";
            ultraTab3.Appearance = appearance3;
            ultraTab3.Key = "Maquinaria";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = "Maquinaria";
            appearance4.Image = "Materiales.bmp";
            ultraTab4.Appearance = appearance4;
            ultraTab4.Key = "Materiales";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Materiales";
            this.TabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.TabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.TabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabControl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1033, 540);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Silver;
            this.imageList1.Images.SetKeyName(0, "Presupuesto.bmp");
            this.imageList1.Images.SetKeyName(1, "ManoObra.bmp");
            this.imageList1.Images.SetKeyName(2, "Maquinaria.bmp");
            this.imageList1.Images.SetKeyName(3, "Materiales.bmp");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel1_Fill_Panel);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Left);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Right);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Top);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1035, 28);
            this.panel1.TabIndex = 15;
            // 
            // panel1_Fill_Panel
            // 
            this.panel1_Fill_Panel.Controls.Add(this.panel1_Fill_Panel_Fill_Panel);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Left);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Right);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Top);
            this.panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.panel1_Fill_Panel.Name = "panel1_Fill_Panel";
            this.panel1_Fill_Panel.Size = new System.Drawing.Size(1035, 28);
            this.panel1_Fill_Panel.TabIndex = 0;
            // 
            // panel1_Fill_Panel_Fill_Panel
            // 
            this.panel1_Fill_Panel_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1_Fill_Panel_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_Fill_Panel_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.panel1_Fill_Panel_Fill_Panel.Name = "panel1_Fill_Panel_Fill_Panel";
            this.panel1_Fill_Panel_Fill_Panel.Size = new System.Drawing.Size(1035, 0);
            this.panel1_Fill_Panel_Fill_Panel.TabIndex = 0;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Left
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Left";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.ToolbarsManager = this.Tb;
            // 
            // Tb
            // 
            this.Tb.DesignerFlags = 1;
            this.Tb.DockWithinContainer = this.panel1_Fill_Panel;
            this.Tb.ImageTransparentColor = System.Drawing.Color.Silver;
            this.Tb.ShowFullMenusDelay = 500;
            this.Tb.ShowQuickCustomizeButton = false;
            this.Tb.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            PorPartidas.Checked = true;
            PorPartidas.InstanceProps.IsFirstInGroup = true;
            PreviewTBL.InstanceProps.IsFirstInGroup = true;
            PreviewGRAF.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButOpciones,
            PorPartidas,
            PorElementales,
            PreviewTBL,
            ExportTBL,
            PreviewGRAF,
            ExportGRAF});
            ultraToolbar1.Text = "ToolbarOper";
            this.Tb.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance35.Image = ((object)(resources.GetObject("appearance40.Image")));
            ButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            ButtonTool1.SharedPropsInternal.Caption = "Opciones";
            StateButtonTool1.Checked = true;
            appearance36.Image = ((object)(resources.GetObject("appearance41.Image")));
            StateButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            StateButtonTool1.SharedPropsInternal.Caption = "PorPartidas";
            appearance37.Image = ((object)(resources.GetObject("appearance42.Image")));
            StateButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            StateButtonTool2.SharedPropsInternal.Caption = "PorElementales";
            appearance38.Image = ((object)(resources.GetObject("appearance43.Image")));
            ButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            ButtonTool2.SharedPropsInternal.Caption = "PreviTBL";
            appearance39.Image = ((object)(resources.GetObject("appearance44.Image")));
            ButtonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            ButtonTool3.SharedPropsInternal.Caption = "ExportTBL";
            appearance40.Image = ((object)(resources.GetObject("appearance45.Image")));
            ButtonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            ButtonTool4.SharedPropsInternal.Caption = "PreviGRAF";
            appearance41.Image = ((object)(resources.GetObject("appearance46.Image")));
            ButtonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
            ButtonTool5.SharedPropsInternal.Caption = "ExportGRAF";
            this.Tb.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            StateButtonTool1,
            StateButtonTool2,
            ButtonTool2,
            ButtonTool3,
            ButtonTool4,
            ButtonTool5});
            this.Tb.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.Tb_ToolClick);
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Right
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1035, 28);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Right";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.ToolbarsManager = this.Tb;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Top
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Top";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1035, 28);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.ToolbarsManager = this.Tb;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Bottom";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1035, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.Tb;
            // 
            // _panel1_Toolbars_Dock_Area_Left
            // 
            this._panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Left.Name = "_panel1_Toolbars_Dock_Area_Left";
            this._panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 28);
            // 
            // _panel1_Toolbars_Dock_Area_Right
            // 
            this._panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1035, 0);
            this._panel1_Toolbars_Dock_Area_Right.Name = "_panel1_Toolbars_Dock_Area_Right";
            this._panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 28);
            // 
            // _panel1_Toolbars_Dock_Area_Top
            // 
            this._panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Top.Name = "_panel1_Toolbars_Dock_Area_Top";
            this._panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1035, 0);
            // 
            // _panel1_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
            this._panel1_Toolbars_Dock_Area_Bottom.Name = "_panel1_Toolbars_Dock_Area_Bottom";
            this._panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1035, 0);
            // 
            // CurvasABC_Fill_Panel
            // 
            this.CurvasABC_Fill_Panel.Controls.Add(this.panel1);
            this.CurvasABC_Fill_Panel.Controls.Add(this.TabControl);
            this.CurvasABC_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.CurvasABC_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurvasABC_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.CurvasABC_Fill_Panel.Name = "CurvasABC_Fill_Panel";
            this.CurvasABC_Fill_Panel.Size = new System.Drawing.Size(1035, 591);
            this.CurvasABC_Fill_Panel.TabIndex = 0;
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // CurvasABC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 591);
            this.Controls.Add(this.CurvasABC_Fill_Panel);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurvasABC";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ultraTabPageControl3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosImp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartCol)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMOO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMOO)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMAQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMAQ)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDatosMAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartColMAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tb)).EndInit();
            this.CurvasABC_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
