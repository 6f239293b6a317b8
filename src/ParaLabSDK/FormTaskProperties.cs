/*
 * A fixed dialog for picking a data amount, with a track bar and a text box kept in step through
 * DataCount. The constructor sets the slider's range and steps. Scrolling writes the slider value
 * back through DataCount. Leaving the text box, or closing the dialog, parses the text, clamps it
 * to the slider range, writes it back, and shows at most one message. Header sets both the window
 * and group-box captions, while Comment adds a trailing colon to the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    public class FormTaskProperties : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxDataCount;
        private TrackBar trackBarDataCount;
        private Label labelComment;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private TextBox textBoxDataCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, loads their layout and texts from the form's resources, and wires
        /// the handlers. OK and Cancel close through DialogResult and also serve as the Enter and
        /// Escape buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormTaskProperties));
            this.groupBoxDataCount = new System.Windows.Forms.GroupBox();
            this.textBoxDataCount = new System.Windows.Forms.TextBox();
            this.trackBarDataCount = new System.Windows.Forms.TrackBar();
            this.labelComment = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxDataCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDataCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDataCount
            // 
            this.groupBoxDataCount.Controls.Add(this.textBoxDataCount);
            this.groupBoxDataCount.Controls.Add(this.trackBarDataCount);
            this.groupBoxDataCount.Controls.Add(this.labelComment);
            resources.ApplyResources(this.groupBoxDataCount, "groupBoxDataCount");
            this.groupBoxDataCount.Name = "groupBoxDataCount";
            this.groupBoxDataCount.TabStop = false;
            // 
            // textBoxDataCount
            // 
            resources.ApplyResources(this.textBoxDataCount, "textBoxDataCount");
            this.textBoxDataCount.Name = "textBoxDataCount";
            this.textBoxDataCount.Leave += new System.EventHandler(this.textBoxDataCount_Leave);
            // 
            // trackBarDataCount
            // 
            this.trackBarDataCount.LargeChange = 1;
            resources.ApplyResources(this.trackBarDataCount, "trackBarDataCount");
            this.trackBarDataCount.Name = "trackBarDataCount";
            this.trackBarDataCount.Scroll += new System.EventHandler(this.trackBarDataCount_Scroll);
            // 
            // labelComment
            // 
            resources.ApplyResources(this.labelComment, "labelComment");
            this.labelComment.Name = "labelComment";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormTaskProperties
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxDataCount);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTaskProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTaskProperties_FormClosing);
            this.groupBoxDataCount.ResumeLayout(false);
            this.groupBoxDataCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDataCount)).EndInit();
            this.ResumeLayout(false);

        }

        #region construction
        private int dataCount;
        /// <summary>
        /// TrackBar.Value throws outside Minimum to Maximum, so set DataCount only after
        /// construction and within the range given there.
        /// </summary>
        public int DataCount
        {
            get { return dataCount; }
            set
            {
                dataCount = value;
                trackBarDataCount.Value = value;
                textBoxDataCount.Text = value.ToString();
            }
        }

        public string Header
        {
            get { return Text; }
            set
            {
                Text = value;
                groupBoxDataCount.Text = value;
            }
        }

        public string Comment
        {
            // Drops the last character, undoing the colon the setter appends.
            get { return labelComment.Text.Remove(labelComment.Text.Length - 1); }
            set { labelComment.Text = value + ":"; }
        }

        private int dimension = 1;

        public FormTaskProperties(
            int minDataCount, int maxDataCount,
            int dataCountStep, int dimension, bool isHelpButtonActive)
        {
            // InitializeComponent must run first because it creates the controls. The range and
            // steps then override the designer values, with the large step set to four small
            // steps.
            InitializeComponent();
            this.dimension = dimension;
            
            trackBarDataCount.Minimum = minDataCount;
            trackBarDataCount.Maximum = maxDataCount;
            trackBarDataCount.SmallChange = dataCountStep;
            trackBarDataCount.LargeChange = dataCountStep * 4;
            trackBarDataCount.TickFrequency = dataCountStep;

            buttonHelp.Enabled = isHelpButtonActive;
        }
        #endregion

        private void trackBarDataCount_Scroll(object sender, EventArgs e)
        {
            // Going through DataCount keeps the text box showing the slider value.
            DataCount = trackBarDataCount.Value;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        private void textBoxDataCount_Leave(object sender, EventArgs e)
        {
            // Falls back to the slider value when the text is not a valid int, which includes
            // numbers beyond int range, then clamps to the slider range. Only the first problem
            // shows a message; for example, 5 with a minimum of 10 becomes 10 with the too-small
            // message.
            int value = 0;
            bool isMessageShowed = false;
            try
            {
                value = int.Parse(textBoxDataCount.Text);
            }
            catch
            {
                value = trackBarDataCount.Value;
                if (!isMessageShowed)
                {
                    Tools.ShowInvalidValueMessage();
                    isMessageShowed = true;
                }
            }
            if (value < trackBarDataCount.Minimum)
            {
                value = trackBarDataCount.Minimum;
                if (!isMessageShowed)
                {
                    Tools.ShowSmallValueMessage();
                    isMessageShowed = true;
                }
            }
            if (value > trackBarDataCount.Maximum)
            {
                value = trackBarDataCount.Maximum;
                if (!isMessageShowed)
                {
                    Tools.ShowLargeValueMessage();
                    isMessageShowed = true;
                }
            }
            DataCount = value;
        }

        private void FormTaskProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            int value = 0;
            bool isMessageShowed = false;
            try
            {
                value = int.Parse(textBoxDataCount.Text);
            }
            catch
            {
                value = trackBarDataCount.Value;
                if (!isMessageShowed)
                {
                    Tools.ShowInvalidValueMessage();
                    isMessageShowed = true;
                }
            }
            if (value < trackBarDataCount.Minimum)
            {
                value = trackBarDataCount.Minimum;
                if (!isMessageShowed)
                {
                    Tools.ShowSmallValueMessage();
                    isMessageShowed = true;
                }
            }
            if (value > trackBarDataCount.Maximum)
            {
                value = trackBarDataCount.Maximum;
                if (!isMessageShowed)
                {
                    Tools.ShowLargeValueMessage();
                    isMessageShowed = true;
                }
            }
            DataCount = value;
            // Any message cancels the closing, whether it came from OK, Cancel or the window, so
            // the user sees the corrected value and must close again.
            if (isMessageShowed)
                e.Cancel = true;
        }
   }
}
