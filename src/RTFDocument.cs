/*
 * Hosts an editable RTF text box under a formatting toolbar, in a borderless form meant to be
 * embedded in another window. The host loads text with SetDatos and reads it back with GetDatos or
 * GetNumCar. Every toolbar click goes through Tb_ToolClick, which changes the selection's font,
 * style, alignment or bullets and then returns focus to the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace UtilNET
{
    /// <summary>
    /// Editor de texto RTF que el anfitrión incrusta en su ventana (ShowRTF y, uno por nvenrtf, ShowRTF_Mult):
    /// el texto en un RichTextBox y la barra con sus herramientas de formato
    /// </summary>
    public partial class RTFDocument : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel RTFDocument_Fill_Panel;
        private RichTextBox Texto;
        private UltraToolbarsManager Tb;
        private UltraToolbarsDockArea _RTFDocument_Toolbars_Dock_Area_Top;
        private FontDialog FontDialog1;

        public RTFDocument()
        {
            InitializeComponent();
        }

        /// <summary>Carga el texto RTF</summary>
        public void SetDatos(string TextRTF)
        {
            Texto.Rtf = TextRTF;
        }

        /// <summary>El texto en RTF</summary>
        public string GetDatos()
        {
            return Texto.Rtf;
        }

        /// <summary>Número de caracteres del texto (sin el formato)</summary>
        public long GetNumCar()
        {
            // TextLength counts plain characters, so the formatting codes in the RTF add nothing
            // to it.
            return Texto.TextLength;
        }

        /// <summary>Da a la herramienta Key el texto ids del módulo; false si la barra no tiene esa herramienta</summary>
        public bool SetToolTipText(IntPtr hModuleInstance, string Key, int ids)
        {
            // Keys are the tool names registered in InitializeComponent, such as Negrita or
            // Vinetas.
            if (!Tb.Tools.Exists(Key)) return false;
            Tb.Tools[Key].SharedProps.ToolTipText = Util.GetStringResource(hModuleInstance, ids);
            return true;
        }

        private void Estilo(FontStyle estilo)
        {
            // SelectionFont is null when the selection mixes fonts, so the control font is used
            // instead. The XOR flips one style bit: Bold|Italic with Bold gives Italic, and Italic
            // with Bold gives Bold|Italic.
            Font f = Texto.SelectionFont ?? Texto.Font;
            Texto.SelectionFont = new Font(f, f.Style ^ estilo);
        }

        private void Tb_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    case "Fuente":
                        FontDialog1.Font = Texto.SelectionFont ?? Texto.Font;
                        FontDialog1.Color = Texto.SelectionColor;
                        // A cancelled dialog leaves the selection unchanged, and break still
                        // reaches the focus call.
                        if (FontDialog1.ShowDialog(this) != DialogResult.OK) break;
                        Texto.SelectionFont = FontDialog1.Font;
                        Texto.SelectionColor = FontDialog1.Color;
                        break;
                    case "Negrita": Estilo(FontStyle.Bold); break;
                    case "Cursiva": Estilo(FontStyle.Italic); break;
                    case "Subrayado": Estilo(FontStyle.Underline); break;
                    case "AlinearIzquierda": Texto.SelectionAlignment = HorizontalAlignment.Left; break;
                    case "AlinearCentro": Texto.SelectionAlignment = HorizontalAlignment.Center; break;
                    case "AlinearDerecha": Texto.SelectionAlignment = HorizontalAlignment.Right; break;
                    case "Vinetas": Texto.SelectionBullet = !Texto.SelectionBullet; break;
                }
                // Focus goes back to the text so that typing continues in the new format after a
                // toolbar click.
                Texto.Focus();
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tool is created twice with the same key: one instance goes on the toolbar and one
        /// into the manager's Tools, whose shared caption and tooltip both show. IsFirstInGroup on
        /// indexes 1, 4 and 7 starts groups at Negrita, AlinearIzquierda and Vinetas.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarFormato");
            string[] herramientas = { "Fuente", "Negrita", "Cursiva", "Subrayado", "AlinearIzquierda", "AlinearCentro", "AlinearDerecha", "Vinetas" };
            string[] textos = { Util.LS("Fuente"), Util.LS("Negrita"), Util.LS("Cursiva"), Util.LS("Subrayado"), Util.LS("Izquierda"), Util.LS("Centro"), Util.LS("Derecha"), Util.LS("Viñetas") };
            this.RTFDocument_Fill_Panel = new System.Windows.Forms.Panel();
            this.Texto = new System.Windows.Forms.RichTextBox();
            this.Tb = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._RTFDocument_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.RTFDocument_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tb)).BeginInit();
            this.SuspendLayout();
            // 
            // RTFDocument_Fill_Panel
            // 
            this.RTFDocument_Fill_Panel.Controls.Add(this.Texto);
            this.RTFDocument_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.RTFDocument_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTFDocument_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.RTFDocument_Fill_Panel.Name = "RTFDocument_Fill_Panel";
            this.RTFDocument_Fill_Panel.Size = new System.Drawing.Size(600, 372);
            this.RTFDocument_Fill_Panel.TabIndex = 0;
            // 
            // Texto
            // 
            this.Texto.AcceptsTab = true;
            this.Texto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Texto.HideSelection = false;
            this.Texto.Location = new System.Drawing.Point(0, 0);
            this.Texto.Name = "Texto";
            this.Texto.Size = new System.Drawing.Size(600, 372);
            this.Texto.TabIndex = 0;
            // 
            // Tb
            // 
            this.Tb.DesignerFlags = 1;
            this.Tb.DockWithinContainer = this;
            this.Tb.ShowQuickCustomizeButton = false;
            this.Tb.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "ToolbarFormato";
            for (int i = 0; i < herramientas.Length; i++)
            {
                ButtonTool enBarra = new ButtonTool(herramientas[i]);
                ButtonTool herramienta = new ButtonTool(herramientas[i]);
                enBarra.InstanceProps.IsFirstInGroup = i == 1 || i == 4 || i == 7;
                herramienta.SharedPropsInternal.Caption = textos[i];
                herramienta.SharedPropsInternal.ToolTipText = textos[i];
                ultraToolbar1.NonInheritedTools.Add(enBarra);
                this.Tb.Tools.Add(herramienta);
            }
            this.Tb.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.Tb.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.Tb_ToolClick);
            // 
            // _RTFDocument_Toolbars_Dock_Area_Top
            // 
            this._RTFDocument_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RTFDocument_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RTFDocument_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RTFDocument_Toolbars_Dock_Area_Top.Name = "_RTFDocument_Toolbars_Dock_Area_Top";
            this._RTFDocument_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(600, 28);
            this._RTFDocument_Toolbars_Dock_Area_Top.ToolbarsManager = this.Tb;
            // 
            // RTFDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.RTFDocument_Fill_Panel);
            this.Controls.Add(this._RTFDocument_Toolbars_Dock_Area_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RTFDocument";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.RTFDocument_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tb)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
