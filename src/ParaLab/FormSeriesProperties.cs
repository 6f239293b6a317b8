/*
 * Collects the settings for an experiment series: which quantity varies, its start and end values,
 * and how many experiments to run. The caller passes the bounds for data count and for computer
 * count. Whenever a radio button changes, InitNumericUpDowns reloads the spinners' range, step and
 * defaults for the checked button. The caller then reads SeriesType, From, To and NumExperiments,
 * which report the current control state.
 */
using System;
using System.Windows.Forms;

namespace ParaLab
{
	public partial class FormSeriesProperties : Form
	{
        /// <summary>
        /// These bounds are kept so the spinners can be reset each time the data-count or computer
        /// option is picked again.
        /// </summary>
        private int minDataCount, maxDataCount;
        private int minNumComputers, maxNumComputers;

        public SeriesType SeriesType
        {
            get
            {
                // The first checked button wins. With none checked, the getter falls back to
                // ByDataCount.
                if (radioButtonDataCount.Checked)
                    return SeriesType.ByDataCount;
                else if (radioButtonNumComputers.Checked)
                    return SeriesType.ByNumComputers;
                else if (radioButtonNumProcessors.Checked)
                    return SeriesType.ByNumProcessors;
                else
                    return radioButtonNumCores.Checked ? SeriesType.ByNumCores : SeriesType.ByDataCount;
            }
        }

        public int From { get { return (int)numericUpDownFrom.Value; } }

        public int To { get { return (int)numericUpDownTo.Value; } }

        public int NumExperiments
        {
            get { return (int)numericUpDownNumExperiments.Value; }
        }

		public FormSeriesProperties(int minDataCount, int maxDataCount, int minNumComputers, int maxNumComputers)
		{
            InitializeComponent();
            // Two is the smallest series allowed. ReadOnly blocks typing, so the count changes
            // only through the arrows and stays within the bounds.
            numericUpDownNumExperiments.Minimum = 2;
            numericUpDownNumExperiments.Name = "numericUpDownNumExperiments";
            numericUpDownNumExperiments.ReadOnly = true;
            numericUpDownNumExperiments.Value = 2;

            this.minDataCount = minDataCount;
            this.maxDataCount = maxDataCount;

            this.minNumComputers = minNumComputers;
            this.maxNumComputers = maxNumComputers;

            // The series starts by data count, the kind the getter falls back to; checking it
            // matches the spinners to it through its CheckedChanged handler.
            radioButtonDataCount.Checked = true;
            InitNumericUpDowns();
		}

        private void InitNumericUpDowns()
        {
            // Each branch sets the bounds before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a Value outside Minimum..Maximum.
            if (radioButtonDataCount.Checked == true)
            {
                int step = (maxDataCount - minDataCount) / 30;
                // The arrow step is about a thirtieth of the range, rounded up to the next
                // hundred. For example, min 0 and max 6000 give step 200 and scale 300, and min
                // 100 and max 1000 give step 30 and scale 100. A range under 30 gives step 0 and
                // an arrow step of 1.
                int scale = step != 0 ? (step / 100 + 1) * 100 : 1;

                numericUpDownFrom.Minimum = numericUpDownTo.Minimum = minDataCount;
                numericUpDownFrom.Maximum = numericUpDownTo.Maximum = maxDataCount;
                numericUpDownFrom.Increment = numericUpDownTo.Increment = scale;
                numericUpDownFrom.Value = minDataCount;
                numericUpDownTo.Value = maxDataCount;
                numericUpDownNumExperiments.Value = 2;
            }
            if (radioButtonNumComputers.Checked == true)
            {
                numericUpDownFrom.Minimum = numericUpDownTo.Minimum = minNumComputers;
                numericUpDownFrom.Maximum = numericUpDownTo.Maximum = maxNumComputers;
                numericUpDownFrom.Increment = numericUpDownTo.Increment =
                    1;
                numericUpDownFrom.Value = minNumComputers;
                numericUpDownTo.Value = maxNumComputers;
                numericUpDownNumExperiments.Value = 2;
            }
            if (radioButtonNumProcessors.Checked == true)
            {
                // Processor and core series use fixed ranges: 1 to 2 with 2 experiments here, and
                // 1 to 4 with 3 experiments below. Their handlers disable the group, so these
                // values cannot be edited.
                numericUpDownFrom.Minimum = numericUpDownTo.Minimum = 1;
                numericUpDownFrom.Maximum = numericUpDownTo.Maximum =
                    2;
                numericUpDownFrom.Increment = numericUpDownTo.Increment = 1;
                numericUpDownFrom.Value = 1;
                numericUpDownTo.Value = 2;
                numericUpDownNumExperiments.Value = 2;
            }
            if (radioButtonNumCores.Checked == true)
            {
                numericUpDownFrom.Minimum = numericUpDownTo.Minimum = 1;
                numericUpDownFrom.Maximum = numericUpDownTo.Maximum =
                    4;
                numericUpDownFrom.Increment = numericUpDownTo.Increment = 1;
                numericUpDownFrom.Value = 1;
                numericUpDownTo.Value = 4;
                numericUpDownNumExperiments.Value = 3;
            }

        }

        private void radioButtonDataCount_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing its check as well as on the one gaining
            // it, so InitNumericUpDowns may run twice per switch. It reads only the current
            // checked state, so both runs give the same result.
            if (radioButtonDataCount.Checked == true)
                groupBoxExperiments.Enabled = true;
            InitNumericUpDowns();
        }

        private void radioButtonNumComputers_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNumComputers.Checked == true)
                groupBoxExperiments.Enabled = true;
            InitNumericUpDowns();
        }

        private void radioButtonNumProcessorsInComputer_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNumProcessors.Checked == true)
            {
                groupBoxExperiments.Enabled = false;
            }
            InitNumericUpDowns();
        }

        private void radioButtonNumCoresInProcessor_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNumCores.Checked == true)
            {
                groupBoxExperiments.Enabled = false;
            }
            InitNumericUpDowns();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }
	}
}
