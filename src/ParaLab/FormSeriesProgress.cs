/*
 * Shows a progress bar whose maximum is the experiment count and which advances one step per
 * experiment.
 */
using System.Windows.Forms;

namespace ParaLab
{
	public partial class FormSeriesProgress : Form
	{
		public FormSeriesProgress(int numExperiments)
		{
			InitializeComponent();
			this.progressBarExperiments.Maximum = numExperiments;
		}

		public void GoNextExperiment()
		{
            // Call this at most numExperiments times, because ProgressBar rejects a Value above
            // Maximum.
            this.progressBarExperiments.Value += 1;
		}
	}
}
