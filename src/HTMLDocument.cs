using System;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Visor de un archivo HTML (informes y listados) que el anfitrión incrusta en su ventana, uno por win_act</summary>
    public partial class HTMLDocument : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser Navegador;

        public HTMLDocument()
        {
            InitializeComponent();
        }

        /// <summary>Archivo que muestra</summary>
        public string FileHTML { get; private set; }

        /// <summary>Muestra el archivo FileHTML</summary>
        public void Mostrar(string FileHTML)
        {
            this.FileHTML = FileHTML;
            Navegador.Navigate(new Uri(System.IO.Path.GetFullPath(FileHTML)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Navegador = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // Navegador
            // 
            this.Navegador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Navegador.Location = new System.Drawing.Point(0, 0);
            this.Navegador.MinimumSize = new System.Drawing.Size(20, 20);
            this.Navegador.Name = "Navegador";
            this.Navegador.ScriptErrorsSuppressed = true;
            this.Navegador.Size = new System.Drawing.Size(600, 400);
            this.Navegador.TabIndex = 0;
            // 
            // HTMLDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.Navegador);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLDocument";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
