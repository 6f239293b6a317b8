/*
 * Edits the emulated network's latency and bandwidth, each shown as both a track bar and a text
 * box. The two property setters are the single place that stores a value and pushes it to both
 * controls, and slider scrolls and text-box edits both go through them. Typed text is parsed with
 * the invariant culture (a comma taken as the decimal point), clamped to the slider's range, and
 * produces at most one warning. On closing, both boxes are checked again.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace ParaLab
{
	public partial class FormNetworkProperties : Form
	{
        /// <summary>
        /// These fields hold the exact values. The sliders can show only whole numbers.
        /// </summary>
        private double networkLatency;
        private double networkBandwidth;

        public double NetworkLatency
        {
            get { return networkLatency; }
            set
            {
                networkLatency = value;

                // The cast truncates, so 12.7 puts the slider at 12 while the field and text keep
                // 12.7. TrackBar throws for a value outside its range, so callers must pass 0..200
                // for latency and 10..10000 for bandwidth.
                trackBarLatency.Value = (int)value;
                // The invariant culture always writes a dot as the decimal separator, matching the
                // invariant parse in the Leave and FormClosing handlers.
                textBoxLatency.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public double NetworkBandwidth
        {
            get { return networkBandwidth; }
            set
            {
                networkBandwidth = value;

                trackBarBandwidth.Value = (int)value;
                textBoxBandwidth.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

		public FormNetworkProperties()
		{
            InitializeComponent();
		}

        private void trackBarLatency_Scroll(object sender, EventArgs e)
        {
            // Going through the property keeps the text box in step with the slider.
            NetworkLatency = trackBarLatency.Value;
        }

        private void trackBarBandwidth_Scroll(object sender, EventArgs e)
        {
            NetworkBandwidth = trackBarBandwidth.Value;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        private void textBoxLatency_Leave(object sender, EventArgs e)
        {
            bool shown = false;
            double data;
            try
            {
                // On a parse failure the value reverts to the slider position, which is already in
                // range, so only the invalid-value message appears. For example, '-5' becomes 0
                // with the small-value message, and '250' becomes 200 with the large-value
                // message.
                data = Tools.ParseDouble(textBoxLatency.Text);
                // The invariant culture parses "NaN", which no range check below would catch.
                if (Double.IsNaN(data))
                    throw new FormatException();
            }
            catch
            {
                data = trackBarLatency.Value;
                if (!shown)
                {
                    Tools.ShowInvalidValueMessage();
                    shown = true;
                }
            }
            if (data < trackBarLatency.Minimum)
            {
                data = trackBarLatency.Minimum;
                if (!shown)
                {
                    Tools.ShowSmallValueMessage();
                    shown = true;
                }
            }
            if (data > trackBarLatency.Maximum)
            {
                data = trackBarLatency.Maximum;
                if (!shown)
                    Tools.ShowLargeValueMessage();
            }
            // Writing back through the property reformats the box, so '050' becomes '50'.
            NetworkLatency = data;
        }

        private void textBoxBandwidth_Leave(object sender, EventArgs e)
        {
            bool shown = false;
            double data;
            try
            {
                data = Tools.ParseDouble(textBoxBandwidth.Text);
                if (Double.IsNaN(data))
                    throw new FormatException();
            }
            catch
            {
                data = trackBarBandwidth.Value;
                if (!shown)
                {
                    Tools.ShowInvalidValueMessage();
                    shown = true;
                }
            }
            if (data < trackBarBandwidth.Minimum)
            {
                data = trackBarBandwidth.Minimum;
                if (!shown)
                {
                    Tools.ShowSmallValueMessage();
                    shown = true;
                }
            }
            if (data > trackBarBandwidth.Maximum)
            {
                data = trackBarBandwidth.Maximum;
                if (!shown)
                    Tools.ShowLargeValueMessage();
            }
            NetworkBandwidth = data;
        }

        /// <summary>
        /// This runs on every close, Cancel included. It re-validates both boxes because Leave may
        /// not have run for text still in a box.
        /// </summary>
        private void FormNetworkProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool shown = false;
            double latency;
            try
            {
                latency = Tools.ParseDouble(textBoxLatency.Text);
                if (Double.IsNaN(latency))
                    throw new FormatException();
            }
            catch
            {
                latency = trackBarLatency.Value;
                if (!shown)
                {
                    Tools.ShowInvalidValueMessage();
                    shown = true;
                }
            }
            if (latency < trackBarLatency.Minimum)
            {
                latency = trackBarLatency.Minimum;
                if (!shown)
                {
                    Tools.ShowSmallValueMessage();
                    shown = true;
                }
            }
            if (latency > trackBarLatency.Maximum)
            {
                latency = trackBarLatency.Maximum;
                if (!shown)
                {
                    Tools.ShowLargeValueMessage();
                    shown= true;
                }
            }
            NetworkLatency = latency;

            // The shared shown flag means at most one message covers both boxes, with latency
            // checked first.
            double bandwidth;
            try
            {
                bandwidth = Tools.ParseDouble(textBoxBandwidth.Text);
                if (Double.IsNaN(bandwidth))
                    throw new FormatException();
            }
            catch
            {
                bandwidth = trackBarBandwidth.Value;
                if (!shown)
                {
                    Tools.ShowInvalidValueMessage();
                    shown = true;
                }
            }
            if (bandwidth < trackBarBandwidth.Minimum)
            {
                bandwidth = trackBarBandwidth.Minimum;
                if (!shown)
                {
                    Tools.ShowSmallValueMessage();
                    shown = true;
                }
            }
            if (bandwidth > trackBarBandwidth.Maximum)
            {
                bandwidth = trackBarBandwidth.Maximum;
                if (!shown)
                {
                    Tools.ShowLargeValueMessage();
                    shown = true;
                }
            }
            NetworkBandwidth = bandwidth;

            // Any correction keeps the dialog open so the user sees the adjusted values. A second
            // close with valid text then goes through.
            if (shown == true)
                e.Cancel = true;
        }
	}
}
