using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace UtilNET
{
    /// <summary>
    /// Panel de costes de una rejilla del anfitrión: una partida por fila de la banda 0 (el texto de la
    /// columna de costes), en el orden y con el filtro de la rejilla, y marcada la de la fila activa
    /// </summary>
    public class PantCostes : Form
    {
        private readonly ListBox ListCostes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public PantCostes()
        {
            Text = Util.LS("Costes");
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Controls.Add(ListCostes);
        }

        public void SetItemsPantCostes(UltraGrid grid, int column)
        {
            ListCostes.BeginUpdate();
            ListCostes.Items.Clear();
            foreach (UltraGridRow row in grid.Rows)
            {
                ListCostes.Items.Add(column >= 0 && column < row.Cells.Count ? row.Cells[column].Text : "");
            }
            ListCostes.EndUpdate();
        }

        /// <summary>Marca la partida de la fila row; -1 (o una fila que no está) no marca ninguna</summary>
        public void ItemActivate(int row)
        {
            ListCostes.SelectedIndex = row >= 0 && row < ListCostes.Items.Count ? row : -1;
        }
    }
}
