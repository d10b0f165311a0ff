/*
 * A dialog for a group's name and description: the constructor lays out two labelled text boxes
 * prefilled with its arguments plus OK and Cancel buttons, and the two properties return whatever
 * text the boxes hold when they are read.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Edición del nombre y la descripción de un grupo de documentos
    /// </summary>
    public class EditGrupos : Form
    {
        private readonly TextBox EditNombre = new TextBox { Location = new Point(100, 10), Width = 270 };
        private readonly TextBox EditDescripcion = new TextBox { Location = new Point(100, 38), Width = 270 };

        /// <summary>
        /// Returns the box's current text each time it is read, so after Cancel it still holds
        /// whatever was typed rather than the constructor's value.
        /// </summary>
        public string NombreGrp
        {
            get { return EditNombre.Text; }
        }

        public string DescripcionGrp
        {
            get { return EditDescripcion.Text; }
        }

        public EditGrupos(string nombre, string descripcion)
        {
            Text = Util.LS("Grupo");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 104);
            EditNombre.Text = nombre;
            EditDescripcion.Text = descripcion;
            Controls.Add(new Label { Text = Util.LS("Nombre"), Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Descripción"), Location = new Point(10, 41), AutoSize = true });
            Controls.Add(EditNombre);
            Controls.Add(EditDescripcion);
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(214, 70) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(295, 70) };
            Controls.Add(ok);
            Controls.Add(cancel);
            // The buttons' DialogResult values close the form with OK or Cancel, and these
            // assignments bind Enter and Esc to the same buttons.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
