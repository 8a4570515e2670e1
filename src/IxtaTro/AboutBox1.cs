using System;
using System.Reflection;
using System.Windows.Forms;

namespace IxtaTro
{
    /// <summary>
    /// Acerca de: producto, versión, derechos y descripción tomados de los atributos del ensamblado.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            Assembly ensamblado = Assembly.GetExecutingAssembly();
            this.labelProductName.Text = Atributo<AssemblyProductAttribute>(ensamblado, a => a.Product);
            this.Text = "Acerca de " + this.labelProductName.Text;
            this.labelVersion.Text = "Versión " + ensamblado.GetName().Version.ToString();
            this.labelCopyright.Text = Atributo<AssemblyCopyrightAttribute>(ensamblado, a => a.Copyright);
            this.labelCompanyName.Text = Atributo<AssemblyCompanyAttribute>(ensamblado, a => a.Company);
            this.textBoxDescription.Text = Atributo<AssemblyDescriptionAttribute>(ensamblado, a => a.Description);
        }

        private static string Atributo<T>(Assembly ensamblado, Func<T, string> valor) where T : Attribute
        {
            T atributo = (T)Attribute.GetCustomAttribute(ensamblado, typeof(T));
            return atributo == null ? "" : valor(atributo);
        }
    }
}
