using System;
using System.Reflection;
using System.Windows.Forms;

namespace nicoView2
{
    /// <summary>
    /// The version window: product, version, copyright and company from the assembly attributes,
    /// and in the text box the description followed by the text given (the statistics of the
    /// auth servers).
    /// </summary>
    partial class AboutBox : Form
    {
        public AboutBox(string info)
        {
            InitializeComponent();
            this.Text = String.Format("{0} のバージョン情報", Application.ProductName);
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = String.Format("バージョン {0}", Application.ProductVersion);
            this.labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
            this.labelCompanyName.Text = Application.CompanyName;
            string description = AssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
            this.textBoxDescription.Text = String.IsNullOrEmpty(description) ? info : description + Environment.NewLine + info;
        }

        private static string AssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            var attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return attribute == null ? "" : value(attribute);
        }
    }
}
