/*
 * Shows a dialog that edits a notice's days, subject and content; the days field appears only when
 * ConDias is set. The edited values are copied into the public fields only when the dialog closes
 * with OK. Otherwise the fields keep their initial 0 and "", so the caller should check
 * DialogResult before reading them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Aviso en Outlook de las obras cercanas a su fecha de finalización (días antes, asunto y contenido) o de
    /// las ya vencidas (asunto y contenido: sin días)
    /// </summary>
    public class DlgAvisoOutlook : Form
    {
        public int Dias;
        public string StrAsunto = "";
        public string StrContenido = "";

        private readonly NumericUpDown EditDias = new NumericUpDown { Location = new Point(120, 10), Width = 70, Maximum = 3650 };
        private readonly TextBox EditAsunto = new TextBox { Location = new Point(120, 38), Width = 330 };
        private readonly TextBox EditContenido = new TextBox { Location = new Point(120, 66), Size = new Size(330, 150), Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };

        public DlgAvisoOutlook(bool ConDias, int dias, string asunto, string contenido)
        {
            Text = Util.LS(ConDias ? "Aviso de obras próximas a su fin" : "Aviso de obras vencidas");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 260);
            // The value is clamped into 0–3650 because NumericUpDown throws on values outside its
            // range. For example, -5 becomes 0 and 5000 becomes 3650.
            EditDias.Value = System.Math.Max(0, System.Math.Min(dias, (int)EditDias.Maximum));
            EditAsunto.Text = asunto;
            EditContenido.Text = contenido;
            // Without ConDias the days control is never added, but OK still copies its value, so
            // Dias returns the clamped initial value.
            if (ConDias)
            {
                Controls.Add(new Label { Text = Util.LS("Días antes"), Location = new Point(10, 13), AutoSize = true });
                Controls.Add(EditDias);
            }
            Controls.Add(new Label { Text = Util.LS("Asunto"), Location = new Point(10, 41), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Contenido"), Location = new Point(10, 69), AutoSize = true });
            Controls.Add(EditAsunto);
            Controls.Add(EditContenido);
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(294, 226) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(375, 226) };
            Controls.Add(ok);
            Controls.Add(cancel);
            // There is no AcceptButton, so Enter inside the multiline content adds a line instead
            // of closing the dialog.
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                // Cancel, Esc or the close box leave the public fields unchanged.
                if (DialogResult != DialogResult.OK) return;
                Dias = (int)EditDias.Value;
                StrAsunto = EditAsunto.Text;
                StrContenido = EditContenido.Text;
            };
        }
    }
}
