/*
 * Shared helpers for the rest of the program live in the static partial class Util. They cover
 * lenient conversions that fall back to 0 or a default instead of throwing, pipe-separated lists
 * kept in database fields, resource strings, window messages, password-based encryption, joining
 * bitmaps, downloads and mail. Util also holds the process-wide connection state: dbSrc,
 * dbSrc_CENTRO and CENTRO are filled from Cfg sections by the Load methods and written back by the
 * Save methods, and Sesion keeps caches and opened sources. Most failures are caught and passed to
 * MessageError, which always traces them and shows a box only when asked and when
 * Sesion.MostrarErrores allows it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Utilidades comunes: conversiones, listas de la base de datos, mensajes, orígenes de datos y sesión
    /// </summary>
    public static partial class Util
    {
        #region Conversiones

        public static int ToInt32(string s)
        {
            return ClassXML.ToInt32(s);
        }

        /// <summary>
        /// Any exception from Convert.ToInt32 gives 0, so null, non-numeric text and overflow all
        /// come back as 0; fractional doubles round to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int ToInt32(object o)
        {
            try
            {
                return Convert.ToInt32(o);
            }
            catch
            {
                return 0;
            }
        }

        public static short ToInt16(string s)
        {
            // TryParse uses the current culture and leaves n at 0 on failure, so "abc" and an
            // out-of-range "70000" both return 0.
            short.TryParse(s, out short n);
            return n;
        }

        public static float ToSingle(string s)
        {
            return ClassXML.ToSingle(s);
        }

        public static double ToDouble(string s)
        {
            return ClassXML.ToDouble(s);
        }

        public static double ToDouble(string s, IFormatProvider fp)
        {
            // NumberStyles.Any also accepts thousands separators, currency symbols, parentheses
            // and exponents; with an invariant provider "1,234.5" gives 1234.5, and unparsable
            // text gives 0.
            double.TryParse(s, NumberStyles.Any, fp, out double d);
            return d;
        }

        public static double ToDouble0bject(object o)
        {
            return ClassXML.ToDouble0bject(o);
        }

        public static bool ToBoolean(string s)
        {
            return ClassXML.ToBoolean(s);
        }

        public static DateTime ToDateTime(string s)
        {
            return ClassXML.ToDateTime(s);
        }

        public static DateTime ToDateTime(string s, DateTime valorDefecto)
        {
            return ClassXML.ToDateTime(s, valorDefecto);
        }

        public static double REDONDEAR(double valor, int decimales)
        {
            // Rounding through decimal means a double such as 2.675 rounds to 2.68, with midpoints
            // away from zero; NaN, infinities and values beyond the decimal range make the cast
            // throw OverflowException.
            return (double)Math.Round((decimal)valor, decimales, MidpointRounding.AwayFromZero);
        }

        public static bool ISCERO(double valor)
        {
            // Anything closer to zero than 1e-7 counts as zero, and PARCIAL relies on that to
            // avoid dividing by a near-zero total.
            return Math.Abs(valor) < 0.0000001;
        }

        /// <summary>Porcentaje que representa parte sobre total (0 si el total es cero)</summary>
        public static double PARCIAL(double parte, double total)
        {
            // Example: parte 25 of total 200 gives 12.5.
            return ISCERO(total) ? 0 : parte * 100.0 / total;
        }

        public static double APLI_PORCENTAJE(double valor, double porcentaje)
        {
            // Inverse of PARCIAL: valor 200 with porcentaje 15 gives 30.
            return valor * porcentaje / 100.0;
        }

        public static int MakeLong(short low, short high)
        {
            // The ushort cast stops a negative low word from sign-extending over the high word:
            // low -1 and high 1 give 0xFFFF | 0x10000 = 131071.
            return (ushort)low | (high << 16);
        }

        public static int HiWord(int valor)
        {
            // The arithmetic shift keeps the sign, and the mask turns it into an unsigned 16-bit
            // value, so -1 gives 65535.
            return (valor >> 16) & 0xFFFF;
        }

        public static string FormatNum(double valor, int decimales, bool quitarCeros, string sufijo)
        {
            // The "F" format pads to exactly decimales digits in the current culture, so the
            // separator looked up next must come from the same culture.
            string s = valor.ToString("F" + decimales, CultureInfo.CurrentCulture);
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Trimming only happens when a separator is present, so an integer result like "100"
            // keeps its zeros. With 3 decimals, 2.5 becomes "2.500" and then "2.5", while 3
            // becomes "3." and then "3".
            if (quitarCeros && s.Contains(sep))
            {
                s = s.TrimEnd('0');
                if (s.EndsWith(sep)) s = s.Substring(0, s.Length - sep.Length);
            }
            return s + sufijo;
        }

        /// <summary>Fecha lista para concatenar en SQL de Access (#MM/dd/yyyy HH:mm:ss#)</summary>
        public static string FormatoFechaSQL(DateTime fecha)
        {
            // Characters that are not format specifiers, such as '#', are copied literally, and
            // the invariant culture keeps '/' and ':' from being replaced by local separators.
            return fecha.ToString("#MM/dd/yyyy HH:mm:ss#", CultureInfo.InvariantCulture);
        }

        public static string SetLengthString(string s, int max)
        {
            if (s == null) return "";
            // A negative max makes Substring throw.
            return s.Length > max ? s.Substring(0, max) : s;
        }

        public static Color ConvertFromWin32Color(int color)
        {
            // A Win32 color stores red in the low byte, so 255 gives pure red.
            return ColorTranslator.FromWin32(color);
        }

        public static int GetIndexDataTable(DataTable dt, string columna, string valor)
        {
            if (dt == null) return -1;
            for (int n = 0; n < dt.Rows.Count; n++)
            {
                // Cells compare through ToString, so a DBNull cell matches an empty valor; a
                // column name that is not in the table throws.
                if (dt.Rows[n][columna].ToString() == valor) return n;
            }
            return -1;
        }

        public static string GetIdentificadorUnico()
        {
            // Gives 32 uppercase hexadecimal characters with no hyphens.
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        public static bool IsURLValida(string s)
        {
            // Only absolute http, https and ftp addresses pass; relative paths and other schemes
            // return false.
            return Uri.TryCreate(s, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp);
        }

        #endregion

        #region Listas separadas por | en la base de datos

        public static double GetNumBase(string s)
        {
            // Parsing always uses the invariant culture, so stored values read the same on any
            // machine; null, blank or unparsable text gives 0.
            double.TryParse((s ?? "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double d);
            return d;
        }

        public static string SetNumBase(double valor)
        {
            // "R" writes a round-trip form, so GetNumBase reads back the same double.
            return valor.ToString("R", CultureInfo.InvariantCulture);
        }

        public static List<string> GetListStrBase(string s)
        {
            // Null or empty text gives an empty list, and "a||b" gives three entries with an empty
            // middle one; entries that contain '|' cannot round-trip through SetListStrBase.
            return string.IsNullOrEmpty(s) ? new List<string>() : new List<string>(s.Split('|'));
        }

        public static List<double> GetListValBase(string s)
        {
            // Bad entries become 0 rather than being dropped, so "1.5|x|2" gives [1.5, 0, 2] and
            // positions are kept.
            return GetListStrBase(s).ConvertAll(GetNumBase);
        }

        public static List<int> GetListValIntBase(string s)
        {
            // The cast truncates toward zero: "2.9" gives 2 and "-2.9" gives -2.
            return GetListStrBase(s).ConvertAll(v => (int)GetNumBase(v));
        }

        public static string SetListStrBase(List<string> lista)
        {
            return string.Join("|", lista);
        }

        public static string SetListValBase(List<double> lista)
        {
            return string.Join("|", lista.ConvertAll(SetNumBase));
        }

        public static string SetListValIntBase(List<int> lista)
        {
            return string.Join("|", lista);
        }

        public static double GetValList(List<double> lista, int i)
        {
            // An index outside the list gives 0 instead of throwing; a null list still throws.
            return (i >= 0 && i < lista.Count) ? lista[i] : 0;
        }

        public static string GetValList(List<string> lista, int i)
        {
            return (i >= 0 && i < lista.Count) ? lista[i] : "";
        }

        public static int GetValdb(DataRow dr, string campo, int valorDefecto)
        {
            return dbUtil.GetValdb(dr, campo, valorDefecto);
        }

        public static string GetValdb(DataRow dr, string campo, string valorDefecto)
        {
            return dbUtil.GetValdb(dr, campo, valorDefecto);
        }

        public static bool GetValdb(DataRow dr, string campo, bool valorDefecto)
        {
            return dbUtil.GetValdb(dr, campo, valorDefecto);
        }

        public static void SetValdb(DataRow dr, string campo, bool valor)
        {
            dbUtil.SetValdb(dr, campo, valor);
        }

        #endregion

        #region Mensajes, idioma y recursos

        public static void MessageError(Exception ex, bool mostrarMensaje = true)
        {
            // The full exception, with its stack, always goes to Trace, even when no box is shown.
            System.Diagnostics.Trace.WriteLine(ex.ToString());
            if (mostrarMensaje && Sesion.MostrarErrores)
            {
                MessageBox.Show(ex.Message, "UtilNET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Texto en el idioma actual; el castellano es el idioma de los literales</summary>
        public static string LS(string texto)
        {
            // Returns the text unchanged.
            return texto;
        }

        /// <summary>Cadena id de los recursos del programa anfitrión, o texto si no la tiene</summary>
        public static string LS(string texto, int id)
        {
            // CargarCadena gives "" when the module has no string id and null when the call fails;
            // both fall back to texto.
            string s = CargarCadena(Sesion.hModule, id);
            return string.IsNullOrEmpty(s) ? texto : s;
        }

        /// <summary>
        /// Binds explicitly to the Unicode LoadStringW so the StringBuilder receives UTF-16
        /// characters.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "LoadStringW")]
        private static extern int LoadString(IntPtr hInstance, int uID, StringBuilder lpBuffer, int nBufferMax);

        /// <summary>Cadena del módulo con LoadString; null donde el sistema no tiene LoadString</summary>
        private static string CargarCadena(IntPtr hModule, int id)
        {
            try
            {
                // The buffer holds up to 2048 characters, and longer resources come back
                // truncated.
                StringBuilder sb = new StringBuilder(2048);
                int n = LoadString(hModule, id, sb, sb.Capacity);
                // n is the number of characters copied, so only that prefix of the buffer is
                // returned.
                return n > 0 ? sb.ToString(0, n) : "";
            }
            catch (Exception)
            {
                // Any failure of the native call, including a missing user32, is turned into null
                // so callers can tell it apart from a missing string.
                return null;
            }
        }

        /// <summary>
        /// Cadena id de los recursos del módulo; donde el sistema no tiene LoadString devuelve "#id",
        /// para que los textos que se usan como claves (columnas de CurvasABC) sigan siendo distintos
        /// </summary>
        public static string GetStringResource(IntPtr hModule, int id)
        {
            // Only null becomes the fallback, so id 105 gives "#105", while a string the module
            // simply lacks still comes back as "".
            return CargarCadena(hModule, id) ?? "#" + id;
        }

        #endregion

        #region Mensajes de Windows

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageW32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// This overload lets the marshaler pass the string as a pointer for the length of the
        /// call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageW32(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        /// <summary>
        /// Envía un mensaje a una ventana. Si es un control de este proceso se le entrega directamente,
        /// si no se envía a través de user32.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Control.FromHandle is non-null only for windows created by this process's Windows
            // Forms.
            Control ctl = Control.FromHandle(hWnd);
            if (ctl != null)
            {
                Message m = Message.Create(hWnd, msg, wParam, lParam);
                // Feeding the message to WindowTarget runs the control's own message handling
                // without going through the native queue, and the result is read from m.Result.
                ctl.WindowTarget.OnMessage(ref m);
                return (int)m.Result;
            }
            try
            {
                // Native failures return 0, which callers cannot tell apart from a real 0 result.
                return (int)SendMessageW32(hWnd, msg, wParam, lParam);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            // The int arguments are widened to IntPtr and take the same path as the pointer
            // overload.
            return SendMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
        }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, string lParam)
        {
            if (Control.FromHandle(hWnd) != null)
            {
                // For local controls the string is copied to unmanaged UTF-16 memory so the
                // handler receives a real pointer, and finally frees it even when the handler
                // throws.
                IntPtr p = Marshal.StringToHGlobalUni(lParam);
                try
                {
                    return SendMessage(hWnd, msg, new IntPtr(wParam), p);
                }
                finally
                {
                    Marshal.FreeHGlobal(p);
                }
            }
            try
            {
                return (int)SendMessageW32(hWnd, msg, new IntPtr(wParam), lParam);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

        #region Cifrado

        private static byte[] Clave(string pwd, byte[] sal, int bytes)
        {
            // A null password counts as empty; the key is PBKDF2 over the salt with 1000
            // iterations, and the same password and salt always give the same bytes.
            using (Rfc2898DeriveBytes k = new Rfc2898DeriveBytes(pwd ?? "", sal, 1000))
            {
                return k.GetBytes(bytes);
            }
        }

        /// <summary>Cifra con AES: base64 de sal (8) + cifrado + HMAC (16)</summary>
        public static string Encrypt(string texto, string pwd)
        {
            byte[] sal = new byte[8];
            // A fresh random salt on each call makes two encryptions of the same text differ.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(sal);
            // The 80 derived bytes are split: bytes 0-31 are the AES key, 32-47 the IV, and 48-79
            // the HMAC key; Decrypt must use the same split.
            byte[] k = Clave(pwd, sal, 80);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateEncryptor(k.Take(0, 32), k.Take(32, 16)))
            using (HMACSHA256 h = new HMACSHA256(k.Take(48, 32)))
            {
                byte[] datos = Encoding.UTF8.GetBytes(texto ?? "");
                // With the default AES mode and padding, the ciphertext is a whole number of
                // 16-byte blocks, at least one even for empty text.
                byte[] cif = t.TransformFinalBlock(datos, 0, datos.Length);
                // Only the first 16 bytes of the HMAC over the ciphertext are kept. For "hola" (4
                // bytes) the result is 8 + 16 + 16 = 40 bytes, which is 56 base64 characters.
                byte[] mac = h.ComputeHash(cif).Take(0, 16);
                byte[] res = new byte[8 + cif.Length + 16];
                sal.CopyTo(res, 0);
                cif.CopyTo(res, 8);
                mac.CopyTo(res, 8 + cif.Length);
                return Convert.ToBase64String(res);
            }
        }

        /// <summary>Descifra lo cifrado por Encrypt; con otra contraseña o un texto no válido devuelve ""</summary>
        public static string Decrypt(string texto, string pwd)
        {
            try
            {
                byte[] res = Convert.FromBase64String(texto);
                // 40 bytes is the smallest output Encrypt can produce: salt, one block and the
                // tag.
                if (res.Length < 8 + 16 + 16) return "";
                byte[] sal = res.Take(0, 8);
                // The ciphertext is everything between the 8-byte salt and the 16-byte tag; for 40
                // bytes that is 16 bytes starting at offset 8.
                byte[] cif = res.Take(8, res.Length - 24);
                byte[] k = Clave(pwd, sal, 80);
                using (HMACSHA256 h = new HMACSHA256(k.Take(48, 32)))
                {
                    byte[] mac = h.ComputeHash(cif);
                    // The tag is checked before decrypting, so a wrong password or altered data
                    // returns "" instead of reaching the decryptor.
                    for (int n = 0; n < 16; n++)
                    {
                        if (mac[n] != res[res.Length - 16 + n]) return "";
                    }
                }
                using (Aes aes = Aes.Create())
                using (ICryptoTransform t = aes.CreateDecryptor(k.Take(0, 32), k.Take(32, 16)))
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(cif, 0, cif.Length));
                }
            }
            catch (Exception)
            {
                // Invalid base64, a null text or a padding error all end here as "".
                return "";
            }
        }

        /// <summary>
        /// Copies n bytes from inicio into a new array; a range past the end throws.
        /// </summary>
        private static byte[] Take(this byte[] b, int inicio, int n)
        {
            byte[] r = new byte[n];
            Array.Copy(b, inicio, r, 0, n);
            return r;
        }

        #endregion

        /// <summary>Traduce los textos de los formularios abiertos al idioma indicado</summary>
        public static void TraducirControles(int idioma)
        {
            // The language is stored before the walk, so LS sees the new value for every control.
            Sesion.idioma = idioma;
            foreach (Form f in Application.OpenForms)
            {
                TraducirControles(f);
            }
        }

        private static void TraducirControles(Control c)
        {
            // The walk is depth first over every descendant, and each Text goes through LS.
            c.Text = LS(c.Text);
            foreach (Control h in c.Controls)
            {
                TraducirControles(h);
            }
        }

        /// <summary>Crea una imagen escalable que ocupa todo el control padre</summary>
        public static ScalablePictureBox AddControlImage(Control padre, string nombre)
        {
            // A Fill dock makes the new control take whatever space the parent's other docked
            // controls leave.
            ScalablePictureBox pic = new ScalablePictureBox { Name = nombre, Dock = DockStyle.Fill };
            padre.Controls.Add(pic);
            return pic;
        }

        /// <summary>Une las imágenes una al lado de otra</summary>
        public static Bitmap CombineBitmaps(Bitmap[] imagenes)
        {
            // The width is the sum of the widths and the height is the tallest image, with null
            // entries skipped. Example: 100x50 and 60x80 give 160x80, with the second image drawn
            // at x = 100.
            int ancho = 0, alto = 0;
            foreach (Bitmap b in imagenes)
            {
                if (b == null) continue;
                ancho += b.Width;
                alto = Math.Max(alto, b.Height);
            }
            // At least 1x1, so an empty array or all nulls still gives a valid bitmap; the caller
            // owns and must dispose it, and the inputs are not disposed.
            Bitmap res = new Bitmap(Math.Max(ancho, 1), Math.Max(alto, 1));
            using (Graphics g = Graphics.FromImage(res))
            {
                int x = 0;
                foreach (Bitmap b in imagenes)
                {
                    if (b == null) continue;
                    g.DrawImage(b, x, 0, b.Width, b.Height);
                    x += b.Width;
                }
            }
            return res;
        }

        #region Archivos, correo y descargas

        public static string GetAppPath()
        {
            // This is the folder of the assembly holding Util, which need not be the folder of the
            // running executable.
            return Path.GetDirectoryName(typeof(Util).Assembly.Location);
        }

        public static long GetSizeFile(string path)
        {
            // A missing file and an empty file both give 0.
            return File.Exists(path) ? new FileInfo(path).Length : 0;
        }

        public static bool DescargarArchivo(string url, string destino)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(url, destino);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Download errors are traced but never shown, and only the false return tells the
                // caller.
                MessageError(ex, false);
                return false;
            }
        }

        public static bool EnviarCorreo(string de, string para, string asunto, string cuerpo, string servidorSMTP, int puerto, bool credencialesDefecto, string usuario, string pwd, bool ssl, string adjunto, bool isHtml)
        {
            try
            {
                using (MailMessage mail = new MailMessage(de, para, asunto, cuerpo))
                using (SmtpClient smtp = new SmtpClient(servidorSMTP, puerto))
                {
                    mail.IsBodyHtml = isHtml;
                    // The attachment is added by path and disposed together with the MailMessage.
                    if (!string.IsNullOrEmpty(adjunto)) mail.Attachments.Add(new Attachment(adjunto));
                    smtp.EnableSsl = ssl;
                    smtp.UseDefaultCredentials = credencialesDefecto;
                    // Explicit credentials are set only when default credentials are off and a
                    // user name is given; otherwise the client's own setting stays.
                    if (!credencialesDefecto && !string.IsNullOrEmpty(usuario)) smtp.Credentials = new NetworkCredential(usuario, pwd);
                    smtp.Send(mail);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Mail errors are traced without a box, and only false reaches the caller.
                MessageError(ex, false);
                return false;
            }
        }

        #endregion

        #region Orígenes de datos

        /// <summary>Clave con la que se guardan las contraseñas en el archivo de configuración</summary>
        private const string CLAVE_CFG = "UtilNET.Config";

        /// <summary>Base de datos GEST actual (archivo .mdb/.g13 o base SQL Server)</summary>
        public static cnnGest dbSrc = new cnnGest();

        /// <summary>Servidor del Centro on-line</summary>
        public static CentroSrc dbSrc_CENTRO = new CentroSrc();

        /// <summary>Datos del Centro on-line de la sesión</summary>
        public static Centro CENTRO = new Centro();

        public static string GetCadenaConexion(bool IsSqlServer, bool IsOleDb, string DatabaseName, string Servidor, bool SSPI, string Usuario, string Pwd, bool SQL)
        {
            if (!IsSqlServer)
            {
                // In file mode only the database name and password are used; server, user and
                // security settings are ignored.
                return ClassXML.GetCadenaConexion(DatabaseName, Pwd);
            }
            // The SQL flag picks the version passed on: 2014 when true, 2000 when false.
            return dbUtil.GetCadenaConexion(IsOleDb, DatabaseName, Servidor, SSPI, Usuario, Pwd, SQL ? 2014 : 2000);
        }

        public static void LoadBaseDatosActual()
        {
            // Only the BaseDatos keys are read here; DatabaseName and m_FileGest keep whatever
            // they already hold.
            dbSrc.Servidor = Cfg.GetValue("BaseDatos", "Servidor", "");
            dbSrc.SSPI = Cfg.GetValue("BaseDatos", "SSPI", true);
            dbSrc.SQL = Cfg.GetValue("BaseDatos", "SQL", true);
            dbSrc.Usuario = Cfg.GetValue("BaseDatos", "Usuario", "");
            dbSrc.Contraseña = Cfg.GetValue("BaseDatos", "Contraseña", "", CLAVE_CFG);
            dbSrc.SQLDatabase = Cfg.GetValue("BaseDatos", "SQLDatabase", false);
        }

        public static void SaveBaseDatosActual()
        {
            // Writes the same six keys that LoadBaseDatosActual reads, so a key added to one
            // method must also be added to the other.
            Cfg.SetValue("BaseDatos", "Servidor", dbSrc.Servidor);
            Cfg.SetValue("BaseDatos", "SSPI", dbSrc.SSPI);
            Cfg.SetValue("BaseDatos", "SQL", dbSrc.SQL);
            Cfg.SetValue("BaseDatos", "Usuario", dbSrc.Usuario);
            Cfg.SetValue("BaseDatos", "Contraseña", dbSrc.Contraseña, CLAVE_CFG);
            Cfg.SetValue("BaseDatos", "SQLDatabase", dbSrc.SQLDatabase);
        }

        public static void LoadBaseDatosActual_CENTRO()
        {
            CentroSrc c = dbSrc_CENTRO;
            c.Servidor = Cfg.GetValue("CENTRO", "Servidor", "");
            c.Puerto = Cfg.GetValue("CENTRO", "Puerto", 0);
            c.SSPI = Cfg.GetValue("CENTRO", "SSPI", true);
            c.SQL = Cfg.GetValue("CENTRO", "SQL", true);
            // Unlike the BaseDatos section, SQLDatabase defaults to true here and PuertoSMTP
            // defaults to 25.
            c.SQLDatabase = Cfg.GetValue("CENTRO", "SQLDatabase", true);
            c.Usuario = Cfg.GetValue("CENTRO", "Usuario", "");
            c.Contraseña = Cfg.GetValue("CENTRO", "Contraseña", "", CLAVE_CFG);
            c.FromSMTP = Cfg.GetValue("CENTRO", "FromSMTP", "");
            c.ServidorSMTP = Cfg.GetValue("CENTRO", "ServidorSMTP", "");
            c.PuertoSMTP = Cfg.GetValue("CENTRO", "PuertoSMTP", 25);
            c.UseDefaultCredentials = Cfg.GetValue("CENTRO", "UseDefaultCredentials", false);
            c.UsuarioSMTP = Cfg.GetValue("CENTRO", "UsuarioSMTP", "");
            c.PWDSMTP = Cfg.GetValue("CENTRO", "PWDSMTP", "", CLAVE_CFG);
            c.EnableSsl = Cfg.GetValue("CENTRO", "EnableSsl", false);
            // These three keys fill CENTRO rather than dbSrc_CENTRO.
            CENTRO.DatabaseName = Cfg.GetValue("CENTRO", "DatabaseName", "GARRATIX");
            CENTRO.Base = Cfg.GetValue("CENTRO", "Base", "");
            CENTRO.Login = Cfg.GetValue("CENTRO", "Login", "");
        }

        public static void SaveBaseDatosActual_CENTRO()
        {
            CentroSrc c = dbSrc_CENTRO;
            // Only the connection keys are written; the SMTP keys and the CENTRO values are only
            // read by LoadBaseDatosActual_CENTRO.
            Cfg.SetValue("CENTRO", "Servidor", c.Servidor);
            Cfg.SetValue("CENTRO", "Puerto", c.Puerto);
            Cfg.SetValue("CENTRO", "SSPI", c.SSPI);
            Cfg.SetValue("CENTRO", "SQL", c.SQL);
            Cfg.SetValue("CENTRO", "SQLDatabase", c.SQLDatabase);
            Cfg.SetValue("CENTRO", "Usuario", c.Usuario);
            Cfg.SetValue("CENTRO", "Contraseña", c.Contraseña, CLAVE_CFG);
        }

        /// <summary>Modo SQL Server (true) o archivo local (false); Cargar relee la configuración</summary>
        public static bool IsSqlServer(bool Cargar)
        {
            if (Cargar) LoadBaseDatosActual();
            return dbSrc.SQLDatabase;
        }

        public static string GetServer()
        {
            return dbSrc.Servidor;
        }

        /// <summary>Descripción de la base actual: servidor en modo SQL Server, archivo en modo local</summary>
        public static string GetStringBaseActual(bool Cargar)
        {
            if (Cargar) LoadBaseDatosActual();
            // m_FileGest is not loaded from the configuration, so in file mode this returns
            // whatever was last assigned to it.
            return dbSrc.SQLDatabase ? dbSrc.Servidor : dbSrc.m_FileGest;
        }

        public static bool ExisteBase(string Nombre)
        {
            // Checks against the current dbSrc server and credentials, with the same SQL flag to
            // version rule as GetCadenaConexion.
            return dbUtil.ExisteDatabase(Nombre, dbSrc.Servidor, dbSrc.SSPI, dbSrc.Usuario, dbSrc.Contraseña, dbSrc.SQL ? 2014 : 2000);
        }

        /// <summary>Conexión guardada número n (1..50) en la sección Archivo&lt;n&gt; de la configuración</summary>
        public static void GetDatosArchivo(int n, ref string Nombre, ref string Usuario, ref string Contraseña, ref bool Predeterminado, ref string Servidor, ref bool SSPI, ref bool SQLDatabase, ref int id)
        {
            // The section name is the prefix plus the number, so n = 3 reads section "Archivo3".
            string sec = "Archivo" + n;
            Nombre = Cfg.GetValue(sec, "Nombre", "");
            Usuario = Cfg.GetValue(sec, "Usuario", "");
            Contraseña = Cfg.GetValue(sec, "Contraseña", "", CLAVE_CFG);
            Predeterminado = Cfg.GetValue(sec, "Predeterminado", false);
            Servidor = Cfg.GetValue(sec, "Servidor", "");
            SSPI = Cfg.GetValue(sec, "SSPI", true);
            SQLDatabase = Cfg.GetValue(sec, "SQLDatabase", true);
            id = Cfg.GetValue(sec, "id", 0);
        }

        public static string UsuarioDefecto()
        {
            return Cfg.GetValue("CENTRO", "UsuarioDefecto", "sa");
        }

        public static string PwdDefecto()
        {
            return Cfg.GetValue("CENTRO", "PwdDefecto", "", CLAVE_CFG);
        }

        public static bool IsInstaciaGARRATIX(string Servidor)
        {
            return dbUtil.IsInstaciaGARRATIX(Servidor);
        }

        public static void CreateAliasServerGARRATIX(string Servidor)
        {
            dbUtil.CreateAliasServerGARRATIX(Servidor);
        }

        /// <summary>Servidores SQL Server de la red (se guardan en Sesion.m_ListServer)</summary>
        public static string[] instanciasSQLInstaladas()
        {
            // The network is scanned only while the cached list is empty; clearing
            // Sesion.m_ListServer forces a new scan.
            if (Sesion.m_ListServer.Count == 0)
            {
                try
                {
                    DataTable dt = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                    foreach (DataRow dr in dt.Rows)
                    {
                        string inst = dr["InstanceName"].ToString();
                        // A named instance gives "server\instance", and a default instance gives
                        // just the server name.
                        Sesion.m_ListServer.Add(dr["ServerName"] + (inst.Length > 0 ? "\\" + inst : ""));
                    }
                }
                catch (Exception ex)
                {
                    // On failure the error is traced and whatever was already added is returned,
                    // possibly nothing, and the next call tries again.
                    MessageError(ex, false);
                }
            }
            return Sesion.m_ListServer.ToArray();
        }

        public static int GetIdListaByName(cnnGest cnn, string Tabla, string CampoId, string Nombre)
        {
            // Builds a GetIdLista for the table, id field and name, and returns its idLista.
            return new GetIdLista(cnn, Tabla, CampoId, Nombre).idLista;
        }

        #endregion

        /// <summary>
        /// Conexión a una base de datos GEST: archivo de Access o base de SQL Server
        /// </summary>
        public class cnnGest
        {
            /// <summary>
            /// cnn is the OLE DB connection set by AsignarCadenaConexion_OleDb, cnn_mdb the file
            /// connection made by the constructor, and cnn_sql the SqlConnection.
            /// </summary>
            public OleDbConnection cnn;
            public OleDbConnection cnn_mdb;
            public SqlConnection cnn_sql;
            public string ConnectionString = "";
            public string Servidor = "";
            public string Usuario = "";
            public string Contraseña = "";
            public string DatabaseName = "";
            public string m_FileGest = "";
            public string m_DbPassword = "";
            public bool SSPI = true;
            public bool SQL = true;
            public bool SQLDatabase;
            public bool IsSQLDatabase;
            public DataTable Opc;

            /// <summary>Crea la conexión del modo actual: SQL Server o archivo</summary>
            public cnnGest()
            {
                // The connection type is chosen once, from the mode dbSrc has when the object is
                // built; later mode changes do not replace it.
                if (dbSrc != null && dbSrc.SQLDatabase)
                {
                    cnn_sql = new SqlConnection();
                }
                else if (dbSrc != null)
                {
                    cnn_mdb = NuevaOleDb(null);
                }
            }

            public void AsignarCadenaConexion()
            {
                // Always builds a SQL Server string, whatever SQLDatabase says, and creates
                // cnn_sql on first use.
                ConnectionString = GetCadenaConexion(true, false, DatabaseName, Servidor, SSPI, Usuario, Contraseña, SQL);
                if (cnn_sql == null) cnn_sql = new SqlConnection();
                cnn_sql.ConnectionString = ConnectionString;
            }

            public void AsignarCadenaConexion_OleDb()
            {
                // Each call assigns a new OLE DB object to cnn, and the earlier one is not closed
                // here.
                cnn = NuevaOleDb(GetCadenaConexion(true, true, DatabaseName, Servidor, SSPI, Usuario, Contraseña, SQL));
            }

            /// <summary>Conexión OLE DB sin finalizador (se cierra al cerrar el archivo; el de Mono termina el proceso): se le quita antes
            /// de construirla, porque el constructor de Mono falla y el objeto a medio construir también se finalizaría</summary>
            private static OleDbConnection NuevaOleDb(string cadena)
            {
                // The object is allocated without running its constructor so its finalizer can be
                // suppressed first; the constructor is then run on that same instance by
                // reflection.
                OleDbConnection c = (OleDbConnection)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(OleDbConnection));
                GC.SuppressFinalize(c);
                try { typeof(OleDbConnection).GetConstructor(Type.EmptyTypes).Invoke(c, null); }
                catch (System.Reflection.TargetInvocationException ex) { throw ex.InnerException; }
                if (cadena != null) c.ConnectionString = cadena;
                return c;
            }

            /// <summary>Carga las opciones del archivo (tabla Opciones) si la tiene</summary>
            public void GetOpc()
            {
                try
                {
                    // On failure the error is only traced, and Opc keeps its earlier value, which
                    // is null the first time.
                    Opc = dbUtil.GetDatosConsulta(this, "SELECT * FROM Opciones", "Opciones");
                }
                catch (Exception ex)
                {
                    MessageError(ex, false);
                }
            }
        }

        /// <summary>Servidor SQL del Centro on-line y su correo de salida</summary>
        public class CentroSrc
        {
            public string Servidor = "";
            public int Puerto;
            public bool SSPI = true;
            public string Usuario = "";
            public string Contraseña = "";
            public string DatabaseName = "";
            public bool SQLDatabase = true;
            public bool SQL = true;
            public string FromSMTP = "";
            public string ServidorSMTP = "";
            public int PuertoSMTP = 25;
            public bool UseDefaultCredentials;
            public string UsuarioSMTP = "";
            public string PWDSMTP = "";
            public bool EnableSsl;

            /// <summary>Comprueba que se puede conectar con el servidor</summary>
            public bool Verificar()
            {
                try
                {
                    // Opening the master database tests only the server and credentials, not the
                    // configured database; the connection is disposed right after.
                    using (SqlConnection c = new SqlConnection(GetCadenaConexion(true, false, "master", Servidor, SSPI, Usuario, Contraseña, SQL)))
                    {
                        c.Open();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Unlike most helpers here, a failed check shows the error box, subject to
                    // Sesion.MostrarErrores.
                    MessageError(ex, true);
                    return false;
                }
            }
        }

        public class Centro
        {
            public string DatabaseName = "";
            public string Base = "";
            public string Login = "";
        }

        public class COLUMNCFG
        {
            public int ColType;
            public int ColStyle;
            public int ColStyle2;
            public int DataLen;
            public int wColWidth;
            public int BackColor;
            public int dwExtra2;
            public string lpName = "";
            public string lpHeading = "";
            public string lpFormat = "";
            public string lpList = "";
            public string lpGroup = "";
            public List<SUMMAYVALUE> ValSummary = new List<SUMMAYVALUE>();
        }

        public class ROWCFG
        {
            public object ListObject;
            public string Label = "";
            public bool ReInitialize;
        }

        public class CELLCFG
        {
            /// <summary>
            /// Starts at -1 rather than 0.
            /// </summary>
            public int FillColor = -1;
            public double FillPercent;
        }

        public class PartTask
        {
            public double ImportBIM;
            public double ImportSinBIM;
        }

        /// <summary>Posición del ratón en la rejilla que se notifica al anfitrión</summary>
        public enum TABLEPOSNET
        {
            NOWHERE,
            ONLABEL,
            ONCELL,
            ONHEADING
        }

        public class SUMMAYVALUE
        {
            public string Key;
            public object Val;
        }

        #region Rejilla del programa anfitrión (GRIDDocument)

        /// <summary>
        /// Estado de una rejilla compartido con el programa anfitrión: lo que éste configura (consultas,
        /// columnas, permisos) y el contexto de cada notificación (banda, fila, columna, tecla, respuesta)
        /// </summary>
        public class DTNET
        {
            /// <summary>
            /// NOTIFY_ROW, NOTIFY_COL, NOTIFY_KEY and NOTIFYRESULTS carry the context of the
            /// current notification and are overwritten by the next one.
            /// </summary>
            public int id, NB_SEL, NOTIFY_ROW, NOTIFY_COL, NOTIFY_KEY, NOTIFYRESULTS, KEY;
            public int ACCESS_NB, ACCESS_KEY, ACCESS_COL, ColformCostes;
            public bool IsKeydel, IsKeyinsert, del, insert, autoinsert, Message, Procesar, Tab, hand, sort;
            /// <summary>Una entrada por banda (0 padre, 1 hija); Style: 0x100 selección simple, 0x200 extendida</summary>
            public bool[] ConFiltro = new bool[2], LabelIndex = new bool[2];
            public int[] Style = new int[2];
            /// <summary>Consulta de la banda padre (0) y de la hija (1); sin ninguna, las columnas dan la tabla</summary>
            public string[] SQL = new string[2];
            public string m_NameTbl = "";
            public cnnGest cnn;
            public TABLEPOSNET POS;
            public Graphics Graphics;
            public IntPtr hdc;
            /// <summary>
            /// Only the _0 and _1 lists are created; m_ListCol and m_ListRow start null and must be
            /// assigned before use.
            /// </summary>
            public List<COLUMNCFG> m_ListCol, m_ListCol_0 = new List<COLUMNCFG>(), m_ListCol_1 = new List<COLUMNCFG>();
            public List<ROWCFG> m_ListRow, m_ListRow_0 = new List<ROWCFG>(), m_ListRow_1 = new List<ROWCFG>();
            public GRIDDocument form_GRID;
            public PantCostes formCostes;
        }

        #endregion

        public class PartidaTask
        {
            public string m_Partida = "";
            public string m_Texto = "";
            public string m_Unidad = "";
            public string m_BodyRTF = "";
            public double m_Unitar;
        }

        /// <summary>
        /// Datos de la sesión: bases abiertas, listas en caché y datos del programa anfitrión
        /// </summary>
        public static partial class Sesion
        {
            /// <summary>Mostrar los errores en pantalla (false donde nadie puede contestar un mensaje)</summary>
            public static bool MostrarErrores = true;
            public static IntPtr hModule = IntPtr.Zero;
            public static IntPtr win_h = IntPtr.Zero;
            public static int idioma;
            public static double ancho_bmp_l;
            public static double alto_bmp_l;
            /// <summary>
            /// Starts at 5.
            /// </summary>
            public static int MinProgAlertas = 5;
            /// <summary>
            /// The cache filled by instanciasSQLInstaladas.
            /// </summary>
            public static List<string> m_ListServer = new List<string>();
            public static List<string> m_ListBases = new List<string>();
            public static List<string> m_ListTablas = new List<string>();
            public static string ServidorSel = "";
            public static string BaseSel = "";
            public static List<cnnGest> m_ListGest = new List<cnnGest>();

            /// <summary>
            /// Each source stays null until its setter assigns it.
            /// </summary>
            private static dbSrc_C BaseGarratix, BaseUsuarioWeb, BaseActivacionesWeb, BaseEstadisticasWeb;
            /// <summary>
            /// Holds one source per obra, keyed by name.
            /// </summary>
            private static readonly Dictionary<string, dbSrc_C> Obras = new Dictionary<string, dbSrc_C>();

            public class DATA_ALERTA
            {
                public cnnGest cnn;
                public int idDocumento;
            }

            /// <summary>Base del Centro; si no está abierta y Abrir es true, la abre</summary>
            public static dbSrc_C GetBaseGarratix(bool Abrir = true)
            {
                // Opening is delegated to dbUtil.OpenBaseGarratix, and the field is returned as it
                // stands afterwards, so it is still null unless something stored a source in it.
                if (BaseGarratix == null && Abrir)
                {
                    dbUtil.OpenBaseGarratix();
                }
                return BaseGarratix;
            }

            public static void SetBaseGarratix(dbSrc_C src) { BaseGarratix = src; }
            public static dbSrc_C GetBaseUsuarioWeb() { return BaseUsuarioWeb; }
            public static void SetBaseUsuarioWeb(dbSrc_C src) { BaseUsuarioWeb = src; }
            public static dbSrc_C GetBaseActivacionesWeb() { return BaseActivacionesWeb; }
            public static void SetBaseActivacionesWeb(dbSrc_C src) { BaseActivacionesWeb = src; }
            public static dbSrc_C GetBaseEstadisticasWeb() { return BaseEstadisticasWeb; }
            public static void SetBaseEstadisticasWeb(dbSrc_C src) { BaseEstadisticasWeb = src; }

            public static void SetObra(string obra, dbSrc_C src)
            {
                // Storing under an existing name replaces the earlier source.
                Obras[obra] = src;
            }

            public static dbSrc_C GetdbSrcObra(string obra, dbSrc_C srcObra)
            {
                // An explicit source always wins over the registry; a null obra is looked up under
                // the empty key, and an unknown name gives null.
                if (srcObra != null) return srcObra;
                Obras.TryGetValue(obra ?? "", out dbSrc_C src);
                return src;
            }

            public static dbGeneral.OpcArch GetOPCObra(string obra, dbSrc_C srcObra)
            {
                // Gives null when no source is found instead of throwing.
                return GetdbSrcObra(obra, srcObra)?.OPC;
            }

            public static SqlConnection cnn(string obra)
            {
                // Gives null when the obra has no registered source.
                return GetdbSrcObra(obra, null)?.cnn;
            }
        }
    }

    /// <summary>
    /// Cfg adds nothing to ConfigBase, and every configuration read and write in Util goes through
    /// it.
    /// </summary>
    public class Cfg : ConfigBase
    {
    }

    /// <summary>
    /// Config also adds nothing to ConfigBase, and Util never uses it.
    /// </summary>
    public class Config : ConfigBase
    {
    }
}
