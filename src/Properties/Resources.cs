/*
 * Loads the project's embedded .ico files on demand: each property reads its manifest resource
 * through Icono and returns a new Icon every time it is read.
 */
using System.Drawing;

namespace UtilNET.Properties
{
    /// <summary>
    /// Iconos incrustados del proyecto (Properties/*.ico)
    /// </summary>
    internal static class Resources
    {
        private static Icon Icono(string nombre)
        {
            // The resource name is scoped to the namespace of Resources, so nombre plus .ico must
            // match an embedded file that sits beside this class.
            using (System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources), nombre + ".ico"))
            {
                return new Icon(s);
            }
        }

        internal static Icon Nota_32 { get { return Icono("Nota_32"); } }

        internal static Icon Leido { get { return Icono("Leido"); } }

        internal static Icon Reminder_32 { get { return Icono("Reminder_32"); } }
    }
}
