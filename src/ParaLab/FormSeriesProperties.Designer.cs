namespace ParaLab
{
    public partial class FormSeriesProperties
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
            this.labelDescription = new System.Windows.Forms.Label();
            this.radioButtonDataCount = new System.Windows.Forms.RadioButton();
            this.radioButtonNumComputers = new System.Windows.Forms.RadioButton();
            this.radioButtonNumProcessors = new System.Windows.Forms.RadioButton();
            this.radioButtonNumCores = new System.Windows.Forms.RadioButton();
            this.groupBoxExperiments = new System.Windows.Forms.GroupBox();
            this.labelFrom = new System.Windows.Forms.Label();
            this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
            this.labelTo = new System.Windows.Forms.Label();
            this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
            this.labelNumExperiments = new System.Windows.Forms.Label();
            this.numericUpDownNumExperiments = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxExperiments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExperiments)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(13, 13);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(247, 13);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Select the algorithm quality vs. performance dependency";
            // 
            // radioButtonDataCount
            // 
            this.radioButtonDataCount.AutoSize = true;
            this.radioButtonDataCount.Location = new System.Drawing.Point(30, 40);
            this.radioButtonDataCount.Name = "radioButtonDataCount";
            this.radioButtonDataCount.Size = new System.Drawing.Size(108, 17);
            this.radioButtonDataCount.TabIndex = 1;
            this.radioButtonDataCount.TabStop = true;
            this.radioButtonDataCount.Text = "by number of data";
            this.radioButtonDataCount.UseVisualStyleBackColor = true;
            this.radioButtonDataCount.CheckedChanged += new System.EventHandler(this.radioButtonDataCount_CheckedChanged);
            // 
            // radioButtonNumComputers
            // 
            this.radioButtonNumComputers.AutoSize = true;
            this.radioButtonNumComputers.Location = new System.Drawing.Point(30, 65);
            this.radioButtonNumComputers.Name = "radioButtonNumComputers";
            this.radioButtonNumComputers.Size = new System.Drawing.Size(137, 17);
            this.radioButtonNumComputers.TabIndex = 2;
            this.radioButtonNumComputers.TabStop = true;
            this.radioButtonNumComputers.Text = "by number of computer";
            this.radioButtonNumComputers.UseVisualStyleBackColor = true;
            this.radioButtonNumComputers.CheckedChanged += new System.EventHandler(this.radioButtonNumComputers_CheckedChanged);
            // 
            // radioButtonNumProcessors
            // 
            this.radioButtonNumProcessors.AutoSize = true;
            this.radioButtonNumProcessors.Location = new System.Drawing.Point(30, 90);
            this.radioButtonNumProcessors.Name = "radioButtonNumProcessors";
            this.radioButtonNumProcessors.Size = new System.Drawing.Size(135, 17);
            this.radioButtonNumProcessors.TabIndex = 3;
            this.radioButtonNumProcessors.TabStop = true;
            this.radioButtonNumProcessors.Text = "by number of processors";
            this.radioButtonNumProcessors.UseVisualStyleBackColor = true;
            this.radioButtonNumProcessors.CheckedChanged += new System.EventHandler(this.radioButtonNumProcessorsInComputer_CheckedChanged);
            // 
            // radioButtonNumCores
            // 
            this.radioButtonNumCores.AutoSize = true;
            this.radioButtonNumCores.Location = new System.Drawing.Point(30, 115);
            this.radioButtonNumCores.Name = "radioButtonNumCores";
            this.radioButtonNumCores.Size = new System.Drawing.Size(110, 17);
            this.radioButtonNumCores.TabIndex = 4;
            this.radioButtonNumCores.TabStop = true;
            this.radioButtonNumCores.Text = "by number of cores";
            this.radioButtonNumCores.UseVisualStyleBackColor = true;
            this.radioButtonNumCores.CheckedChanged += new System.EventHandler(this.radioButtonNumCoresInProcessor_CheckedChanged);
            // 
            // groupBoxExperiments
            // 
            this.groupBoxExperiments.Controls.Add(this.labelFrom);
            this.groupBoxExperiments.Controls.Add(this.numericUpDownFrom);
            this.groupBoxExperiments.Controls.Add(this.labelTo);
            this.groupBoxExperiments.Controls.Add(this.numericUpDownTo);
            this.groupBoxExperiments.Controls.Add(this.labelNumExperiments);
            this.groupBoxExperiments.Controls.Add(this.numericUpDownNumExperiments);
            this.groupBoxExperiments.Location = new System.Drawing.Point(16, 149);
            this.groupBoxExperiments.Name = "groupBoxExperiments";
            this.groupBoxExperiments.Size = new System.Drawing.Size(336, 129);
            this.groupBoxExperiments.TabIndex = 5;
            this.groupBoxExperiments.TabStop = false;
            this.groupBoxExperiments.Text = "Experiments";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(14, 28);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(45, 13);
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "From: ";
            // 
            // numericUpDownFrom
            // 
            this.numericUpDownFrom.Location = new System.Drawing.Point(89, 26);
            this.numericUpDownFrom.Name = "numericUpDownFrom";
            this.numericUpDownFrom.ReadOnly = true;
            this.numericUpDownFrom.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownFrom.TabIndex = 1;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(14, 52);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "To:";
            // 
            // numericUpDownTo
            // 
            this.numericUpDownTo.Location = new System.Drawing.Point(89, 50);
            this.numericUpDownTo.Name = "numericUpDownTo";
            this.numericUpDownTo.ReadOnly = true;
            this.numericUpDownTo.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTo.TabIndex = 3;
            // 
            // labelNumExperiments
            // 
            this.labelNumExperiments.AutoSize = true;
            this.labelNumExperiments.Location = new System.Drawing.Point(14, 78);
            this.labelNumExperiments.Name = "labelNumExperiments";
            this.labelNumExperiments.Size = new System.Drawing.Size(69, 13);
            this.labelNumExperiments.TabIndex = 4;
            this.labelNumExperiments.Text = "Experiments:";
            // 
            // numericUpDownNumExperiments
            // 
            this.numericUpDownNumExperiments.Location = new System.Drawing.Point(89, 76);
            this.numericUpDownNumExperiments.Name = "numericUpDownNumExperiments";
            this.numericUpDownNumExperiments.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownNumExperiments.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new System.Drawing.Point(30, 303);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(88, 48);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new System.Drawing.Point(131, 303);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.Location = new System.Drawing.Point(244, 303);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonHelp.Size = new System.Drawing.Size(88, 48);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormSeriesProperties
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 363);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.radioButtonDataCount);
            this.Controls.Add(this.radioButtonNumComputers);
            this.Controls.Add(this.radioButtonNumProcessors);
            this.Controls.Add(this.radioButtonNumCores);
            this.Controls.Add(this.groupBoxExperiments);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSeriesProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Series parameters";
            this.groupBoxExperiments.ResumeLayout(false);
            this.groupBoxExperiments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExperiments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.RadioButton radioButtonDataCount;
        private System.Windows.Forms.RadioButton radioButtonNumComputers;
        private System.Windows.Forms.RadioButton radioButtonNumProcessors;
        private System.Windows.Forms.RadioButton radioButtonNumCores;
        private System.Windows.Forms.GroupBox groupBoxExperiments;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.NumericUpDown numericUpDownFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.NumericUpDown numericUpDownTo;
        private System.Windows.Forms.Label labelNumExperiments;
        private System.Windows.Forms.NumericUpDown numericUpDownNumExperiments;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
    }
}
