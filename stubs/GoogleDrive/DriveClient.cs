// Stand-in for the Google Drive client: Google's sign-in service and its file store cannot be reached from here.
// It takes the user's name and password as the real client would, and keeps what it uploads in a local folder,
// one subfolder per user, under DriveClient.Carpeta (GOOGLEDRIVE_DIR, or GoogleDrive in the temporary folder).
using System;
using System.IO;

namespace GoogleDrive
{
    public class DriveClient
    {
        public static string Carpeta = Environment.GetEnvironmentVariable("GOOGLEDRIVE_DIR") ?? Path.Combine(Path.GetTempPath(), "GoogleDrive");

        private readonly string usuario;

        public DriveClient(string usuario, string clave)
        {
            if (string.IsNullOrEmpty(usuario) || string.IsNullOrEmpty(clave)) throw new UnauthorizedAccessException("Google Drive: user name and password are required");
            this.usuario = usuario;
        }

        /// <summary>Uploads the file to the user's drive (a file of the same name is replaced); returns where it is kept</summary>
        public string Upload(string archivo)
        {
            string destino = Path.Combine(Carpeta, usuario, Path.GetFileName(archivo));
            Directory.CreateDirectory(Path.GetDirectoryName(destino));
            File.Copy(archivo, destino, true);
            return destino;
        }
    }
}
