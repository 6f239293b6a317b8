namespace ParaLab
{
    partial class FormDemoSpeed
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDemoSpeed));
            this.groupBoxTimeIterationDelay = new System.Windows.Forms.GroupBox();
            this.radioButtonIterationSlow = new System.Windows.Forms.RadioButton();
            this.radioButtonIterationNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonIterationFast = new System.Windows.Forms.RadioButton();
            this.groupBoxTimeDataDelay = new System.Windows.Forms.GroupBox();
            this.radioButtonDataSlow = new System.Windows.Forms.RadioButton();
            this.radioButtonDataNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonDataFast = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxTimeIterationDelay.SuspendLayout();
            this.groupBoxTimeDataDelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTimeIterationDelay
            // 
            resources.ApplyResources(this.groupBoxTimeIterationDelay, "groupBoxTimeIterationDelay");
            this.groupBoxTimeIterationDelay.Controls.Add(this.radioButtonIterationSlow);
            this.groupBoxTimeIterationDelay.Controls.Add(this.radioButtonIterationNormal);
            this.groupBoxTimeIterationDelay.Controls.Add(this.radioButtonIterationFast);
            this.groupBoxTimeIterationDelay.Name = "groupBoxTimeIterationDelay";
            this.groupBoxTimeIterationDelay.TabStop = false;
            // 
            // radioButtonIterationSlow
            // 
            resources.ApplyResources(this.radioButtonIterationSlow, "radioButtonIterationSlow");
            this.radioButtonIterationSlow.Name = "radioButtonIterationSlow";
            this.radioButtonIterationSlow.TabStop = true;
            this.radioButtonIterationSlow.UseVisualStyleBackColor = true;
            // 
            // radioButtonIterationNormal
            // 
            resources.ApplyResources(this.radioButtonIterationNormal, "radioButtonIterationNormal");
            this.radioButtonIterationNormal.Name = "radioButtonIterationNormal";
            this.radioButtonIterationNormal.TabStop = true;
            this.radioButtonIterationNormal.UseVisualStyleBackColor = true;
            // 
            // radioButtonIterationFast
            // 
            resources.ApplyResources(this.radioButtonIterationFast, "radioButtonIterationFast");
            this.radioButtonIterationFast.Name = "radioButtonIterationFast";
            this.radioButtonIterationFast.TabStop = true;
            this.radioButtonIterationFast.UseVisualStyleBackColor = true;
            // 
            // groupBoxTimeDataDelay
            // 
            resources.ApplyResources(this.groupBoxTimeDataDelay, "groupBoxTimeDataDelay");
            this.groupBoxTimeDataDelay.Controls.Add(this.radioButtonDataSlow);
            this.groupBoxTimeDataDelay.Controls.Add(this.radioButtonDataNormal);
            this.groupBoxTimeDataDelay.Controls.Add(this.radioButtonDataFast);
            this.groupBoxTimeDataDelay.Name = "groupBoxTimeDataDelay";
            this.groupBoxTimeDataDelay.TabStop = false;
            // 
            // radioButtonDataSlow
            // 
            resources.ApplyResources(this.radioButtonDataSlow, "radioButtonDataSlow");
            this.radioButtonDataSlow.Name = "radioButtonDataSlow";
            this.radioButtonDataSlow.TabStop = true;
            this.radioButtonDataSlow.UseVisualStyleBackColor = true;
            // 
            // radioButtonDataNormal
            // 
            resources.ApplyResources(this.radioButtonDataNormal, "radioButtonDataNormal");
            this.radioButtonDataNormal.Name = "radioButtonDataNormal";
            this.radioButtonDataNormal.TabStop = true;
            this.radioButtonDataNormal.UseVisualStyleBackColor = true;
            // 
            // radioButtonDataFast
            // 
            resources.ApplyResources(this.radioButtonDataFast, "radioButtonDataFast");
            this.radioButtonDataFast.Name = "radioButtonDataFast";
            this.radioButtonDataFast.TabStop = true;
            this.radioButtonDataFast.UseVisualStyleBackColor = true;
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
            // FormDemoSpeed
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxTimeIterationDelay);
            this.Controls.Add(this.groupBoxTimeDataDelay);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDemoSpeed";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBoxTimeIterationDelay.ResumeLayout(false);
            this.groupBoxTimeIterationDelay.PerformLayout();
            this.groupBoxTimeDataDelay.ResumeLayout(false);
            this.groupBoxTimeDataDelay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxTimeIterationDelay;
        private System.Windows.Forms.RadioButton radioButtonIterationSlow;
        private System.Windows.Forms.RadioButton radioButtonIterationNormal;
        private System.Windows.Forms.RadioButton radioButtonIterationFast;
        private System.Windows.Forms.GroupBox groupBoxTimeDataDelay;
        private System.Windows.Forms.RadioButton radioButtonDataSlow;
        private System.Windows.Forms.RadioButton radioButtonDataNormal;
        private System.Windows.Forms.RadioButton radioButtonDataFast;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

    }
}
