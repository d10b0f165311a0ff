using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Ventana de un panel del cuadro de mando
    /// </summary>
    public class FormGrid : Form
    {
    }
}
