using System;
using System.Windows.Forms;

namespace ParaLab
{
    public partial class FormNetworkProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxLatency = new System.Windows.Forms.GroupBox();
            this.textBoxLatency = new System.Windows.Forms.TextBox();
            this.trackBarLatency = new System.Windows.Forms.TrackBar();
            this.labelLatencyComment = new System.Windows.Forms.Label();
            this.groupBoxBandwidth = new System.Windows.Forms.GroupBox();
            this.textBoxBandwidth = new System.Windows.Forms.TextBox();
            this.trackBarBandwidth = new System.Windows.Forms.TrackBar();
            this.labelBandwidthComment = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxLatency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLatency)).BeginInit();
            this.groupBoxBandwidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBandwidth)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxLatency
            // 
            this.groupBoxLatency.Controls.Add(this.textBoxLatency);
            this.groupBoxLatency.Controls.Add(this.trackBarLatency);
            this.groupBoxLatency.Controls.Add(this.labelLatencyComment);
            this.groupBoxLatency.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLatency.Name = "groupBoxLatency";
            this.groupBoxLatency.Size = new System.Drawing.Size(363, 94);
            this.groupBoxLatency.TabIndex = 0;
            this.groupBoxLatency.TabStop = false;
            this.groupBoxLatency.Text = "Latency";
            // 
            // textBoxLatency
            // 
            this.textBoxLatency.Location = new System.Drawing.Point(258, 60);
            this.textBoxLatency.Name = "textBoxLatency";
            this.textBoxLatency.Size = new System.Drawing.Size(56, 20);
            this.textBoxLatency.TabIndex = 2;
            this.textBoxLatency.Leave += new System.EventHandler(this.textBoxLatency_Leave);
            // 
            // trackBarLatency
            // 
            this.trackBarLatency.LargeChange = 40;
            this.trackBarLatency.Location = new System.Drawing.Point(10, 20);
            this.trackBarLatency.Maximum = 200;
            this.trackBarLatency.Name = "trackBarLatency";
            this.trackBarLatency.Size = new System.Drawing.Size(344, 45);
            this.trackBarLatency.SmallChange = 10;
            this.trackBarLatency.TabIndex = 0;
            this.trackBarLatency.TickFrequency = 10;
            this.trackBarLatency.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarLatency.Scroll += new System.EventHandler(this.trackBarLatency_Scroll);
            // 
            // labelLatencyComment
            // 
            this.labelLatencyComment.AutoSize = true;
            this.labelLatencyComment.Location = new System.Drawing.Point(10, 65);
            this.labelLatencyComment.Name = "labelLatencyComment";
            this.labelLatencyComment.Size = new System.Drawing.Size(192, 13);
            this.labelLatencyComment.TabIndex = 1;
            this.labelLatencyComment.Text = "Additional delay at each network action";
            // 
            // groupBoxBandwidth
            // 
            this.groupBoxBandwidth.Controls.Add(this.textBoxBandwidth);
            this.groupBoxBandwidth.Controls.Add(this.trackBarBandwidth);
            this.groupBoxBandwidth.Controls.Add(this.labelBandwidthComment);
            this.groupBoxBandwidth.Location = new System.Drawing.Point(12, 119);
            this.groupBoxBandwidth.Name = "groupBoxBandwidth";
            this.groupBoxBandwidth.Size = new System.Drawing.Size(363, 94);
            this.groupBoxBandwidth.TabIndex = 1;
            this.groupBoxBandwidth.TabStop = false;
            this.groupBoxBandwidth.Text = "Bandwidth";
            // 
            // textBoxBandwidth
            // 
            this.textBoxBandwidth.Location = new System.Drawing.Point(258, 60);
            this.textBoxBandwidth.Name = "textBoxBandwidth";
            this.textBoxBandwidth.Size = new System.Drawing.Size(56, 20);
            this.textBoxBandwidth.TabIndex = 2;
            this.textBoxBandwidth.Leave += new System.EventHandler(this.textBoxBandwidth_Leave);
            // 
            // trackBarBandwidth
            // 
            this.trackBarBandwidth.LargeChange = 500;
            this.trackBarBandwidth.Location = new System.Drawing.Point(10, 20);
            this.trackBarBandwidth.Maximum = 10000;
            this.trackBarBandwidth.Minimum = 10;
            this.trackBarBandwidth.Name = "trackBarBandwidth";
            this.trackBarBandwidth.Size = new System.Drawing.Size(344, 45);
            this.trackBarBandwidth.SmallChange = 200;
            this.trackBarBandwidth.TabIndex = 0;
            this.trackBarBandwidth.TickFrequency = 100;
            this.trackBarBandwidth.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarBandwidth.Value = 10;
            this.trackBarBandwidth.Scroll += new System.EventHandler(this.trackBarBandwidth_Scroll);
            // 
            // labelBandwidthComment
            // 
            this.labelBandwidthComment.AutoSize = true;
            this.labelBandwidthComment.Location = new System.Drawing.Point(10, 65);
            this.labelBandwidthComment.Name = "labelBandwidthComment";
            this.labelBandwidthComment.Size = new System.Drawing.Size(171, 13);
            this.labelBandwidthComment.TabIndex = 1;
            this.labelBandwidthComment.Text = "Bandwidth of the emulated network";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new System.Drawing.Point(19, 227);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 48);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new System.Drawing.Point(114, 227);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 48);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.Location = new System.Drawing.Point(222, 227);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(85, 48);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormNetworkProperties
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 289);
            this.Controls.Add(this.groupBoxLatency);
            this.Controls.Add(this.groupBoxBandwidth);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNetworkProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Emulated network settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNetworkProperties_FormClosing);
            this.groupBoxLatency.ResumeLayout(false);
            this.groupBoxLatency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLatency)).EndInit();
            this.groupBoxBandwidth.ResumeLayout(false);
            this.groupBoxBandwidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBandwidth)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxLatency;
        private System.Windows.Forms.TrackBar trackBarLatency;
        private System.Windows.Forms.Label labelLatencyComment;
        private System.Windows.Forms.GroupBox groupBoxBandwidth;
        private System.Windows.Forms.TrackBar trackBarBandwidth;
        private System.Windows.Forms.Label labelBandwidthComment;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TextBox textBoxLatency;
        private System.Windows.Forms.TextBox textBoxBandwidth;
    }
}
