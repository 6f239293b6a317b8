using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// The start picture, shown in the main window until an experiment is made or opened.
    /// </summary>
    public partial class FormSplash : Form
    {
        public FormSplash()
        {
            InitializeComponent();
        }
    }
}
