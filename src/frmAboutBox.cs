/*
 * Shows the name and version of the assembly that holds this form, read by reflection when the
 * form is built.
 */
using System.Reflection;
using System.Windows.Forms;

namespace iDAM
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public partial class frmAboutBox : Form
    {
        public frmAboutBox()
        {
            InitializeComponent();

            AssemblyName name = typeof(frmAboutBox).Assembly.GetName();
            lblProductName.Text = name.Name;
            lblVersion.Text = "バージョン " + name.Version.ToString();
        }
    }
}
