/*
 * Edits one core power value from 0.1 to 5.0 through a slider and a text box that the CoresPower
 * property keeps in step. Moving the slider writes its tenths back through the property. Typed
 * text is parsed and clamped when the box loses focus and again when the form closes, where any
 * warning cancels the close. The checked value is left in CoresPower once the dialog closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ParaLab
{
    public class FormComputerProperties : Form
    {
        #region Internal variables

        private GroupBox groupBoxCoresPower;
        private Label labelHomogeneous;
        private TrackBar trackBarCoresPower;
        private Label labelCoresPowerBegin;
        private Label labelCoresPowerEnd;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private TextBox textBoxCoresPower;

        /// <summary>
        /// Backing value that only the CoresPower setter assigns, and that setter also updates both
        /// controls.
        /// </summary>
        private double coresPower;

        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Properties

        public double CoresPower
        {
            get { return coresPower; }
            set
            {
                coresPower = value;
                // The track bar stores tenths as integers, so 2.5 becomes 25; a value outside
                // 0.1..5.0 makes the TrackBar setter throw, so callers must clamp first.
                trackBarCoresPower.Value = (int)(value * 10);
                // Invariant culture keeps the decimal point as '.', matching the parse in the
                // Leave and FormClosing handlers.
                textBoxCoresPower.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region FormComputerProperties

        public FormComputerProperties()
        {
            InitializeComponent();
        }

        #endregion

        #region UI event handling

        /// <summary>
        /// Going through the property rewrites the text box, so text typed but not yet checked is
        /// replaced by the slider value.
        /// </summary>
        private void trackBarCoresPower_Scroll(object sender, EventArgs e)
        {
            // Track bar position 1..50 maps to power 0.1..5.0.
            CoresPower = trackBarCoresPower.Value / 10.0;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns the typed text into a clamped power: unparsable text falls back to the current
        /// slider value, then the result is held to the slider range.
        /// </summary>
        private void textBoxCoresPower_Leave(object sender, EventArgs e)
        {
            // At most one warning is shown per check, so an unparsable value never also reports as
            // too small or too large.
            bool isErrorMessageAlreadyShown = false;

            // Traces with the slider at 25: "abc" gives 2.5 and the invalid warning, "0" gives 0.1
            // and the small warning, and "7" gives 5.0 and the large warning.
            double res;
            try
            {
                res = Tools.ParseDouble(textBoxCoresPower.Text);
                // The invariant culture parses "NaN", which no range check below would catch.
                if (Double.IsNaN(res))
                    throw new FormatException();
            }
            catch
            {
                // The slider still holds the last accepted power, so the fallback returns to it.
                res = trackBarCoresPower.Value / 10.0;
                if (!isErrorMessageAlreadyShown)
                {
                    Tools.ShowInvalidValueMessage();
                    isErrorMessageAlreadyShown = true;
                }
            }

            // Clamping comes before the CoresPower assignment because the TrackBar setter rejects
            // out-of-range values.
            if (res < trackBarCoresPower.Minimum / 10.0)
            {
                res = trackBarCoresPower.Minimum / 10.0;
                if (!isErrorMessageAlreadyShown)
                {
                    Tools.ShowSmallValueMessage();
                    isErrorMessageAlreadyShown = true;
                }
            }

            // Maximum 50 gives 5.0. Nothing after this branch reads the flag here, so it is left
            // as is.
            if (res > trackBarCoresPower.Maximum / 10.0)
            {
                res = trackBarCoresPower.Maximum / 10.0;
                if (!isErrorMessageAlreadyShown)
                    Tools.ShowLargeValueMessage();
            }

            CoresPower = res;
        }

        /// <summary>
        /// Repeats the Leave check because closing with Enter or Escape may skip Leave; any warning
        /// cancels the close so the user sees the corrected value.
        /// </summary>
        private void FormComputerProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This flag decides whether the close is cancelled, so every branch that warns sets
            // it, including the too-large one.
            bool isErrorMessageAlreadyShown = false;

            double res;
            try
            {
                res = Tools.ParseDouble(textBoxCoresPower.Text);
                if (Double.IsNaN(res))
                    throw new FormatException();
            }
            catch
            {
                // The fallback here is the slider's value when the close starts.
                res = trackBarCoresPower.Value / 10.0;
                if (!isErrorMessageAlreadyShown)
                {
                    Tools.ShowInvalidValueMessage();
                    isErrorMessageAlreadyShown = true;
                }
            }

            if (res < trackBarCoresPower.Minimum / 10.0)
            {
                res = trackBarCoresPower.Minimum / 10.0;
                if (!isErrorMessageAlreadyShown)
                {
                    Tools.ShowSmallValueMessage();
                    isErrorMessageAlreadyShown = true;
                }
            }

            if (res > trackBarCoresPower.Maximum / 10.0)
            {
                res = trackBarCoresPower.Maximum / 10.0;
                if (!isErrorMessageAlreadyShown)
                {
                    Tools.ShowLargeValueMessage();
                    isErrorMessageAlreadyShown = true;
                }
            }

            // Assigned even when a warning follows, so the dialog reopens showing the corrected
            // number.
            CoresPower = res;

            // Only valid, in-range text lets the form close. Whether the close came from OK or
            // Cancel, CoresPower now holds the parsed value.
            if (!isErrorMessageAlreadyShown)
                return;

            // The dialog stays open after a correction, even when Cancel was pressed.
            e.Cancel = true;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// The components container is created empty in InitializeComponent, and this disposes it
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The slider range of 1 to 50 set here is the range the handlers divide by ten.
        /// AcceptButton and CancelButton make Enter and Escape close through OK and Cancel, which
        /// raises FormClosing without leaving the text box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormComputerProperties));
            this.groupBoxCoresPower = new System.Windows.Forms.GroupBox();
            this.textBoxCoresPower = new System.Windows.Forms.TextBox();
            this.labelHomogeneous = new System.Windows.Forms.Label();
            this.trackBarCoresPower = new System.Windows.Forms.TrackBar();
            this.labelCoresPowerBegin = new System.Windows.Forms.Label();
            this.labelCoresPowerEnd = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxCoresPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCoresPower)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCoresPower
            // 
            resources.ApplyResources(this.groupBoxCoresPower, "groupBoxCoresPower");
            this.groupBoxCoresPower.Controls.Add(this.textBoxCoresPower);
            this.groupBoxCoresPower.Controls.Add(this.labelHomogeneous);
            this.groupBoxCoresPower.Controls.Add(this.trackBarCoresPower);
            this.groupBoxCoresPower.Controls.Add(this.labelCoresPowerBegin);
            this.groupBoxCoresPower.Controls.Add(this.labelCoresPowerEnd);
            this.groupBoxCoresPower.Name = "groupBoxCoresPower";
            this.groupBoxCoresPower.TabStop = false;
            // 
            // textBoxCoresPower
            // 
            resources.ApplyResources(this.textBoxCoresPower, "textBoxCoresPower");
            this.textBoxCoresPower.Name = "textBoxCoresPower";
            this.textBoxCoresPower.Leave += new System.EventHandler(this.textBoxCoresPower_Leave);
            // 
            // labelHomogeneous
            // 
            resources.ApplyResources(this.labelHomogeneous, "labelHomogeneous");
            this.labelHomogeneous.Name = "labelHomogeneous";
            // 
            // trackBarCoresPower
            // 
            resources.ApplyResources(this.trackBarCoresPower, "trackBarCoresPower");
            this.trackBarCoresPower.Maximum = 50;
            this.trackBarCoresPower.Minimum = 1;
            this.trackBarCoresPower.Name = "trackBarCoresPower";
            this.trackBarCoresPower.Value = 1;
            this.trackBarCoresPower.Scroll += new System.EventHandler(this.trackBarCoresPower_Scroll);
            // 
            // labelCoresPowerBegin
            // 
            resources.ApplyResources(this.labelCoresPowerBegin, "labelCoresPowerBegin");
            this.labelCoresPowerBegin.Name = "labelCoresPowerBegin";
            // 
            // labelCoresPowerEnd
            // 
            resources.ApplyResources(this.labelCoresPowerEnd, "labelCoresPowerEnd");
            this.labelCoresPowerEnd.Name = "labelCoresPowerEnd";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormComputerProperties
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxCoresPower);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormComputerProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormComputerProperties_FormClosing);
            this.groupBoxCoresPower.ResumeLayout(false);
            this.groupBoxCoresPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCoresPower)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
