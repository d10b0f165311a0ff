using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using QRCoder;

namespace UtilNET
{
    /// <summary>
    /// Lo que pide el programa anfitrión: datos de su sesión, búferes suyos, ventanas incrustadas en las
    /// suyas, avisos de los documentos, códigos QR, IBAN y AT-02
    /// </summary>
    public static partial class Util
    {
        public static partial class Sesion
        {
            public static bool IsCENTRO;
            public static IntPtr win_hClient = IntPtr.Zero;
            public static int limitPart;
            public static double ancho_dxf_l;
            public static double alto_dxf_l;
            /// <summary>Fuente de las tablas de los directorios (SetFont_Dtbl_UtilNET)</summary>
            public static Font FontDtbl;
            public static VariablesListados Listados = new VariablesListados();
        }

        /// <summary>Datos de los listados que fija el anfitrión (SetVariablesListados)</summary>
        public class VariablesListados
        {
            public bool dibujar_logo, imp_nomb_proy;
            public string nombre_logo = "", texcab = "", texpro = "", texpie = "", texfin = "", nomb_proy = "", TituloIFC = "", Titulo = "", TemplatePag6 = "";
            public int pos_logo;
            public string[] Textos = new string[5];
        }

        #region Búferes del anfitrión

        /// <summary>Capacidad que se supone a un búfer del anfitrión que llega sin longitud (MAX_PATH)</summary>
        public const int MAX_BUFFER = 260;

        /// <summary>Copia texto en el juego de caracteres del sistema (ANSI) a un búfer de lon bytes, terminado en 0</summary>
        public static bool CopiarABuffer(string texto, IntPtr buffer, int lon)
        {
            if (buffer == IntPtr.Zero || lon <= 0) return false;
            byte[] b = Encoding.Default.GetBytes(texto ?? "");
            int n = Math.Min(b.Length, lon - 1);
            Marshal.Copy(b, 0, buffer, n);
            Marshal.WriteByte(buffer, n, 0);
            return true;
        }

        #endregion

        #region Ventanas del anfitrión

        [DllImport("user32.dll")] private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")] private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool repaint);
        [DllImport("user32.dll")] private static extern bool GetClientRect(IntPtr hWnd, out RECT r);
        [DllImport("user32.dll", EntryPoint = "GetDlgItem")] private static extern IntPtr GetDlgItemW32(IntPtr hDlg, int id);
        [DllImport("user32.dll")] private static extern bool CheckDlgButton(IntPtr hDlg, int id, uint check);
        [DllImport("user32.dll", CharSet = CharSet.Auto)] private static extern bool SetDlgItemText(IntPtr hDlg, int id, string texto);
        [DllImport("user32.dll")] private static extern bool EnableWindow(IntPtr hWnd, bool enable);
        [DllImport("user32.dll", CharSet = CharSet.Auto)] private static extern IntPtr CreateWindowEx(int exStyle, string clase, string nombre, int style, int x, int y, int w, int h, IntPtr parent, IntPtr menu, IntPtr inst, IntPtr param);
        [DllImport("user32.dll", CharSet = CharSet.Auto)] private static extern int GetWindowText(IntPtr hWnd, StringBuilder s, int max);
        [DllImport("user32.dll", CharSet = CharSet.Auto)] private static extern bool SetWindowText(IntPtr hWnd, string s);
        [DllImport("user32.dll")] private static extern bool EnumChildWindows(IntPtr hWnd, EnumHijas f, IntPtr l);
        private delegate bool EnumHijas(IntPtr hWnd, IntPtr l);
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)] private static extern int SHCreateItemFromParsingName(string path, IntPtr pbc, ref Guid iid, out IntPtr item);
        [DllImport("shell32.dll")] private static extern void SHAddToRecentDocs(uint flags, ref SHARDAPPIDINFO info);
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)] private static extern void SHAddToRecentDocs(uint flags, string path);

        private struct RECT { public int Left, Top, Right, Bottom; }
        private struct SHARDAPPIDINFO { public IntPtr psi; [MarshalAs(UnmanagedType.LPWStr)] public string pszAppID; }

        /// <summary>Tamaño del área cliente de una ventana (control de este proceso o ventana del anfitrión)</summary>
        public static Size TamañoVentana(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            if (c != null) return c.ClientSize;
            return GetClientRect(hWnd, out RECT r) ? new Size(r.Right - r.Left, r.Bottom - r.Top) : Size.Empty;
        }

        /// <summary>
        /// Pone la ventana dentro de hWndParent en x, y con ese tamaño y la muestra: si el padre es un
        /// control de este proceso se añade a él, si no se le hace hija con SetParent
        /// </summary>
        public static void Incrustar(Control ventana, IntPtr hWndParent, int x, int y, int Width, int Height)
        {
            if (ventana is Form f && f.TopLevel)
            {
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.StartPosition = FormStartPosition.Manual;
            }
            Control padre = Control.FromHandle(hWndParent);
            if (padre != null)
            {
                if (ventana.Parent != padre) padre.Controls.Add(ventana);
            }
            else if (hWndParent != IntPtr.Zero)
            {
                SetParent(ventana.Handle, hWndParent);
            }
            ventana.SetBounds(x, y, Width, Height);
            ventana.Show();
        }

        /// <summary>Hace Child hija de Parent y le da todo su área cliente</summary>
        public static void SetDockFill(IntPtr Parent, IntPtr Child)
        {
            Control hijo = Control.FromHandle(Child);
            if (hijo == null)
            {
                SetParent(Child, Parent);
                Size s = TamañoVentana(Parent);
                MoveWindow(Child, 0, 0, s.Width, s.Height, true);
                return;
            }
            Size t = TamañoVentana(Parent);
            Incrustar(hijo, Parent, 0, 0, t.Width, t.Height);
            if (hijo.Parent != null) hijo.Dock = DockStyle.Fill;
        }

        public static void CerrarVentana(Form f)
        {
            if (f == null || f.IsDisposed) return;
            f.Close();
            f.Dispose();
        }

        /// <summary>Control nID de la ventana hDlg: entre los creados con CreateWindow_NET o, si no, el de user32</summary>
        public static IntPtr GetDlgItem(IntPtr hDlg, int nID)
        {
            Control dlg = Control.FromHandle(hDlg);
            if (dlg != null)
            {
                Control c = BuscarControl(dlg, nID);
                return c != null ? c.Handle : IntPtr.Zero;
            }
            try
            {
                return GetDlgItemW32(hDlg, nID);
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        private static Control BuscarControl(Control padre, int nID)
        {
            foreach (Control c in padre.Controls)
            {
                Control r = c.Tag is int id && id == nID ? c : BuscarControl(c, nID);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>
        /// CreateWindowEx; dentro de un control de este proceso crea el control de Windows Forms de la clase
        /// (BUTTON según su estilo, EDIT, STATIC, LISTBOX, COMBOBOX; otra clase, un panel) con hMenu como nID
        /// </summary>
        public static IntPtr CreateWindow_NET(string lpClassName, string lpWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam)
        {
            Control padre = Control.FromHandle(hWndParent);
            if (padre == null)
            {
                return CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, x, y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
            }
            Control c;
            int bs = dwStyle & 0xF;
            switch ((lpClassName ?? "").ToUpperInvariant())
            {
                case "BUTTON":
                    c = bs == 2 || bs == 3 || bs == 5 || bs == 6 ? new CheckBox() : bs == 4 || bs == 9 ? new RadioButton() : bs == 7 ? new GroupBox() : (Control)new Button();
                    break;
                case "EDIT": c = new TextBox { Multiline = (dwStyle & 4) != 0 }; break;
                case "STATIC": c = new Label(); break;
                case "LISTBOX": c = new ListBox(); break;
                case "COMBOBOX": c = new ComboBox(); break;
                default: c = new Panel(); break;
            }
            c.Text = lpWindowName ?? "";
            c.Tag = hMenu.ToInt32();
            c.Enabled = (dwStyle & 0x08000000) == 0;
            c.Visible = (dwStyle & 0x10000000) != 0;
            c.SetBounds(x, y, nWidth, nHeight);
            padre.Controls.Add(c);
            return c.Handle;
        }

        public static bool CheckDlgButton_NET(IntPtr hDlg, int nIDButton, bool uCheck)
        {
            Control c = Control.FromHandle(GetDlgItem(hDlg, nIDButton));
            if (c is CheckBox cb) cb.Checked = uCheck;
            else if (c is RadioButton rb) rb.Checked = uCheck;
            else return c == null && CheckDlgButton(hDlg, nIDButton, uCheck ? 1u : 0u);
            return true;
        }

        public static bool SetWindowText_NET(IntPtr hDlg, int nID, string texto)
        {
            Control c = Control.FromHandle(GetDlgItem(hDlg, nID));
            if (c == null) return SetDlgItemText(hDlg, nID, texto);
            c.Text = texto;
            return true;
        }

        public static bool EnableWindow_NET(IntPtr hDlg, int nID, bool Enable)
        {
            IntPtr h = GetDlgItem(hDlg, nID);
            Control c = Control.FromHandle(h);
            if (c != null) c.Enabled = Enable;
            else if (h != IntPtr.Zero) EnableWindow(h, Enable);
            return h != IntPtr.Zero;
        }

        /// <summary>Texto de un campo de un archivo BC3 (FIEBDC-3) con sus saltos de línea como los quiere un control de Windows</summary>
        public static string TextoBC3(string texto)
        {
            return (texto ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }

        /// <summary>Traduce los textos de una ventana y de sus hijas</summary>
        public static void TraducirTexto(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            if (c != null)
            {
                TraducirControles(c);
                return;
            }
            EnumChildWindows(hWnd, (h, l) => { TraducirVentana(h); return true; }, IntPtr.Zero);
            TraducirVentana(hWnd);
        }

        private static void TraducirVentana(IntPtr h)
        {
            StringBuilder s = new StringBuilder(1024);
            if (GetWindowText(h, s, s.Capacity) > 0) SetWindowText(h, LS(s.ToString()));
        }

        /// <summary>Documentos recientes del shell, agrupados por pszAppID si viene</summary>
        public static bool AddToRecentDocs(string path, string pszAppID)
        {
            if (string.IsNullOrEmpty(pszAppID))
            {
                SHAddToRecentDocs(3, path);
                return true;
            }
            Guid iid = new Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe");
            if (SHCreateItemFromParsingName(path, IntPtr.Zero, ref iid, out IntPtr item) != 0) return false;
            try
            {
                SHARDAPPIDINFO info = new SHARDAPPIDINFO { psi = item, pszAppID = pszAppID };
                SHAddToRecentDocs(4, ref info);
            }
            finally
            {
                Marshal.Release(item);
            }
            return true;
        }

        #endregion

        #region Código QR, IBAN y AT-02

        /// <summary>Imagen del código QR del texto; el formato sale de la extensión (.bmp, .jpg, .gif; si no, PNG)</summary>
        public static bool GetCodigoQR(string texto, string archivo)
        {
            using (QRCodeGenerator gen = new QRCodeGenerator())
            using (QRCodeData datos = gen.CreateQrCode(texto ?? "", QRCodeGenerator.ECCLevel.Q))
            using (MemoryStream png = new MemoryStream(new PngByteQRCode(datos).GetGraphic(10)))
            using (Image img = Image.FromStream(png))
            {
                string ext = Path.GetExtension(archivo).ToLowerInvariant();
                img.Save(archivo, ext == ".bmp" ? ImageFormat.Bmp : ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ext == ".gif" ? ImageFormat.Gif : ImageFormat.Png);
            }
            return File.Exists(archivo);
        }

        private static string Alfanumerico(string s)
        {
            return new string((s ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        /// <summary>Resto módulo 97 (ISO 7064) de las cifras, con las letras A..Z como 10..35; -1 con otro carácter</summary>
        private static int Mod97(string s)
        {
            int r = 0;
            foreach (char c in s)
            {
                if (c >= '0' && c <= '9') r = (r * 10 + c - '0') % 97;
                else if (c >= 'A' && c <= 'Z') r = (r * 100 + c - 'A' + 10) % 97;
                else return -1;
            }
            return r;
        }

        /// <summary>Dígitos de control ISO 13616: 98 menos el resto de cuerpo + país + "00"</summary>
        private static string DigitosControl(string cuerpo, string pais)
        {
            int m = Mod97(cuerpo + pais + "00");
            return m < 0 || pais.Length != 2 || cuerpo.Length == 0 ? null : (98 - m).ToString("00");
        }

        public static bool IsCorrectoIBAN(string iban)
        {
            string s = Alfanumerico(iban);
            return s.Length >= 15 && s.Length <= 34 && char.IsLetter(s[0]) && char.IsLetter(s[1]) && char.IsDigit(s[2]) && char.IsDigit(s[3])
                && Mod97(s.Substring(4) + s.Substring(0, 4)) == 1;
        }

        /// <summary>Cuenta española de 20 cifras (entidad, oficina, DC, cuenta) con sus dos dígitos de control</summary>
        public static bool IsCorrectoCCC(string ccc)
        {
            return ccc.Length == 20 && ccc.All(char.IsDigit) && ccc.Substring(8, 2) == DigitoCCC("00" + ccc.Substring(0, 8)) + DigitoCCC(ccc.Substring(10));
        }

        private static string DigitoCCC(string diez)
        {
            int[] peso = { 1, 2, 4, 8, 5, 10, 9, 7, 3, 6 };
            int d = 11 - diez.Select((c, i) => (c - '0') * peso[i]).Sum() % 11;
            return (d == 11 ? 0 : d == 10 ? 1 : d).ToString();
        }

        /// <summary>IBAN de la cuenta del país ("" si no es válida; la de España debe ser un CCC correcto)</summary>
        public static string GetIBAN(string CCC, string Pais)
        {
            string cuenta = Alfanumerico(CCC), pais = Alfanumerico(Pais);
            if (pais == "ES" && !IsCorrectoCCC(cuenta)) return "";
            string dc = DigitosControl(cuenta, pais);
            return dc == null ? "" : pais + dc + cuenta;
        }

        /// <summary>
        /// Identificador de acreedor SEPA (AT-02): país, dígitos de control del NIF con el país, sufijo
        /// (código comercial, "000" si no viene) y NIF
        /// </summary>
        public static string GetAT02(string NIF, string Pais, string sufijo)
        {
            string nif = Alfanumerico(NIF), pais = Alfanumerico(Pais);
            string dc = DigitosControl(nif, pais);
            return dc == null ? "" : pais + dc + (string.IsNullOrEmpty(sufijo) ? "000" : sufijo.ToUpperInvariant()) + nif;
        }

        #endregion
    }
}
