/*
 * Dialog that maps two groups of Slow/Normal/Fast radio buttons to delay values, one group for
 * data transfers and one for iterations, in both directions.
 */
using System.Windows.Forms;

namespace ParaLab
{
    public partial class FormDemoSpeed : Form
    {
        public FormDemoSpeed()
        {
            InitializeComponent();
        }

        public int TimeDataDelay
        {
            get
            {
                // Slow gives 100, Normal 50 and Fast 25; with nothing checked it falls back to the
                // Normal value of 50.
                if (radioButtonDataSlow.Checked)
                    return 100;
                else if (radioButtonDataNormal.Checked)
                    return 50;
                else if (radioButtonDataFast.Checked)
                    return 25;
                else
                    return 50;
            }
            set
            {
                // Only 25, 50 or 100 change the selection; any other value leaves the buttons as
                // they were.
                switch (value)
                {
                    case 25:
                        radioButtonDataFast.Checked = true;
                        break;
                    case 50:
                        radioButtonDataNormal.Checked = true;
                        break;
                    case 100:
                        radioButtonDataSlow.Checked = true;
                        break;
                }
            }
        }

        public int TimeIterationDelay
        {
            get
            {
                // Same scheme with 2000, 1000 and 500, defaulting to 1000. The setter likewise
                // ignores any other value.
                if (radioButtonIterationSlow.Checked)
                    return 2000;
                else if (radioButtonIterationNormal.Checked)
                    return 1000;
                else if (radioButtonIterationFast.Checked)
                    return 500;
                else
                    return 1000;
            }
            set
            {
                switch (value)
                {
                    case 500:
                        radioButtonIterationFast.Checked = true;
                        break;
                    case 1000:
                        radioButtonIterationNormal.Checked = true;
                        break;
                    case 2000:
                        radioButtonIterationSlow.Checked = true;
                        break;
                }
            }
        }
    }
}
