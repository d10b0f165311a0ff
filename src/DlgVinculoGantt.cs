/*
 * Shows a dialog for three Gantt link options. Unlike the other dialogs, its results are
 * properties read live from the controls. They therefore reflect whatever the controls hold after
 * Cancel too, so the caller must check DialogResult before using them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Opciones de los vínculos entre capítulos y partidas del diagrama de Gantt: tipo de vínculo, nivel límite y si
    /// los capítulos quedan sin vincular
    /// </summary>
    public class DlgVinculoGantt : Form
    {
        private readonly ComboBox ComboTipo = new ComboBox { Location = new Point(130, 10), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown EditNivel = new NumericUpDown { Location = new Point(130, 40), Width = 60, Maximum = 99 };
        private readonly CheckBox CheckSinCap = new CheckBox { Location = new Point(10, 70), Width = 320 };

        /// <summary>
        /// The index follows the order of the four items added in the constructor: 0 Fin -
        /// Comienzo, 1 Comienzo - Comienzo, 2 Fin - Fin, 3 Comienzo - Fin.
        /// </summary>
        public int TipoVinculo => ComboTipo.SelectedIndex;
        public int LimiteNivel => (int)EditNivel.Value;
        public bool SinVincularCap => CheckSinCap.Checked;

        public DlgVinculoGantt(int TipoVinculo, int LimiteNivel, bool SinVincularCap)
        {
            Text = Util.LS("Vínculos del diagrama de Gantt");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(340, 136);
            ComboTipo.Items.AddRange(new object[] { Util.LS("Fin - Comienzo"), Util.LS("Comienzo - Comienzo"), Util.LS("Fin - Fin"), Util.LS("Comienzo - Fin") });
            // The incoming type is clamped to a valid index so SelectedIndex never throws. For
            // example, -1 becomes 0 and 7 becomes 3.
            ComboTipo.SelectedIndex = Math.Max(0, Math.Min(ComboTipo.Items.Count - 1, TipoVinculo));
            // The level is clamped into 0–99 because NumericUpDown throws on values outside its
            // range.
            EditNivel.Value = Math.Max(0, Math.Min(EditNivel.Maximum, LimiteNivel));
            CheckSinCap.Text = Util.LS("Sin vincular los capítulos");
            CheckSinCap.Checked = SinVincularCap;
            Controls.Add(new Label { Text = Util.LS("Tipo de vínculo"), Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Nivel límite"), Location = new Point(10, 43), AutoSize = true });
            Controls.Add(ComboTipo);
            Controls.Add(EditNivel);
            Controls.Add(CheckSinCap);
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(174, 102) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(255, 102) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
