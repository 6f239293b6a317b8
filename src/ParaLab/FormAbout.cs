using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Shows the name and the version of the program.
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            labelVersion.Text = Application.ProductVersion;
        }
    }
}
