using System;
using System.Windows.Forms;

namespace IxtaTro
{
    /// <summary>
    /// Diálogo de conexión con el servidor SQL: servidor, catálogo, usuario, contraseña y seguridad integrada.
    /// </summary>
    public partial class FormLogin1 : Form
    {
        /// <summary>
        /// La contraseña sólo se guarda en memoria, nunca en la configuración.
        /// </summary>
        private string password = "";

        public FormLogin1()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return password; }
        }

        private void FormLogin1_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;

            txtServidor.Text = Properties.Settings.Default.Servidor;
            txtCatalogo.Text = Properties.Settings.Default.Catalog;
            txtUsuario.Text = Properties.Settings.Default.Usuario;
            txtPassword.Text = password;
            chkSeguridadIntegrada.Checked = Properties.Settings.Default.integratedsecurity;
        }

        private void chkSeguridadIntegrada_CheckedChanged(object sender, EventArgs e)
        {
            // Con seguridad integrada no se usan usuario ni contraseña.
            txtUsuario.Enabled = !chkSeguridadIntegrada.Checked;
            txtPassword.Enabled = !chkSeguridadIntegrada.Checked;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Servidor = txtServidor.Text.Trim();
            Properties.Settings.Default.Catalog = txtCatalogo.Text.Trim();
            Properties.Settings.Default.Usuario = txtUsuario.Text.Trim();
            Properties.Settings.Default.integratedsecurity = chkSeguridadIntegrada.Checked;
            password = txtPassword.Text;
        }
    }
}
