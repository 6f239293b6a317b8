namespace ParaLab
{
    partial class FormVisualizationProperties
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVisualizationProperties));
            this.groupBoxVisualizationType = new System.Windows.Forms.GroupBox();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.groupBoxColorTheme = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxVisualizationType.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVisualizationType
            // 
            this.groupBoxVisualizationType.AccessibleDescription = null;
            this.groupBoxVisualizationType.AccessibleName = null;
            resources.ApplyResources(this.groupBoxVisualizationType, "groupBoxVisualizationType");
            this.groupBoxVisualizationType.BackgroundImage = null;
            this.groupBoxVisualizationType.Controls.Add(this.radioButton2D);
            this.groupBoxVisualizationType.Controls.Add(this.radioButton3D);
            this.groupBoxVisualizationType.Font = null;
            this.groupBoxVisualizationType.Name = "groupBoxVisualizationType";
            this.groupBoxVisualizationType.TabStop = false;
            // 
            // radioButton2D
            // 
            this.radioButton2D.AccessibleDescription = null;
            this.radioButton2D.AccessibleName = null;
            resources.ApplyResources(this.radioButton2D, "radioButton2D");
            this.radioButton2D.BackgroundImage = null;
            this.radioButton2D.Font = null;
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.TabStop = true;
            this.radioButton2D.UseVisualStyleBackColor = true;
            // 
            // radioButton3D
            // 
            this.radioButton3D.AccessibleDescription = null;
            this.radioButton3D.AccessibleName = null;
            resources.ApplyResources(this.radioButton3D, "radioButton3D");
            this.radioButton3D.BackgroundImage = null;
            this.radioButton3D.Font = null;
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.TabStop = true;
            this.radioButton3D.UseVisualStyleBackColor = true;
            // 
            // groupBoxColorTheme
            // 
            this.groupBoxColorTheme.AccessibleDescription = null;
            this.groupBoxColorTheme.AccessibleName = null;
            resources.ApplyResources(this.groupBoxColorTheme, "groupBoxColorTheme");
            this.groupBoxColorTheme.BackgroundImage = null;
            this.groupBoxColorTheme.Font = null;
            this.groupBoxColorTheme.Name = "groupBoxColorTheme";
            this.groupBoxColorTheme.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = null;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormVisualizationProperties
            // 
            this.AcceptButton = this.buttonOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxVisualizationType);
            this.Controls.Add(this.groupBoxColorTheme);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVisualizationProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBoxVisualizationType.ResumeLayout(false);
            this.groupBoxVisualizationType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxVisualizationType;
        private System.Windows.Forms.RadioButton radioButton2D;
        private System.Windows.Forms.RadioButton radioButton3D;
        private System.Windows.Forms.GroupBox groupBoxColorTheme;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
