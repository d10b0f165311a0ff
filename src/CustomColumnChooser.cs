using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace UtilNET
{
    /// <summary>
    /// Ventana flotante para elegir las columnas que se ven en una rejilla
    /// </summary>
    public class CustomColumnChooser : Form
    {
        private readonly UltraGridColumnChooser Chooser = new UltraGridColumnChooser { Dock = DockStyle.Fill };

        public CustomColumnChooser()
        {
            Text = Util.LS("Columnas");
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(220, 320);
            Chooser.Style = ColumnChooserStyle.AllColumnsWithCheckBoxes;
            Chooser.ColumnDisplayOrder = ColumnDisplayOrder.SameAsGrid;
            Controls.Add(Chooser);
        }

        /// <summary>Rejilla cuyas columnas se muestran u ocultan</summary>
        public UltraGridBase Grid
        {
            get { return Chooser.SourceGrid; }
            set { Chooser.SourceGrid = value as UltraGrid; }
        }
    }
}
