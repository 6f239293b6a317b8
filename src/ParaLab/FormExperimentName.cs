using System;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Asks for the name of a new experiment; the name becomes the title of its window.
    /// </summary>
    public partial class FormExperimentName : Form
    {
        public FormExperimentName()
        {
            InitializeComponent();

            textBoxName.Text = Properties.Resources.Experiment;
        }

        /// <summary>
        /// The name typed by the user, without leading and trailing spaces.
        /// </summary>
        public string ExperimentName
        {
            get { return textBoxName.Text.Trim(); }
        }

        private void FormExperimentName_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An empty name is replaced by the default one and cancelling the close keeps the
            // dialog open.
            if (DialogResult == DialogResult.OK && ExperimentName.Length == 0)
            {
                textBoxName.Text = Properties.Resources.Experiment;
                Tools.ShowInvalidValueMessage();
                e.Cancel = true;
            }
        }
    }
}
