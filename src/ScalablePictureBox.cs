/*
 * Wraps a docked PictureBox in Zoom mode, so the image scales with the control and keeps its
 * proportions. Assigning Picture disposes the image it replaces.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Imagen que se escala al tamaño del control conservando su proporción
    /// </summary>
    public class ScalablePictureBox : UserControl
    {
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ScalablePictureBox()
        {
            Controls.Add(picture);
        }

        public PictureBox PictureBox
        {
            get { return picture; }
        }

        public Image Picture
        {
            get { return picture.Image; }
            set
            {
                Image ant = picture.Image;
                picture.Image = value;
                // The old image is disposed only when a different one replaces it, so reassigning
                // the same instance keeps it usable. Setting PictureBox.Image directly skips this
                // step.
                if (ant != null && ant != value) ant.Dispose();
            }
        }
    }
}
