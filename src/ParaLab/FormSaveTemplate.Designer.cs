namespace ParaLab
{
    public partial class FormSaveTemplate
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
            this.radioButtonTopology = new System.Windows.Forms.RadioButton();
            this.radioButtonTask = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioButtonTopology
            // 
            this.radioButtonTopology.AutoSize = true;
            this.radioButtonTopology.Location = new System.Drawing.Point(21, 20);
            this.radioButtonTopology.Name = "radioButtonTopology";
            this.radioButtonTopology.Size = new System.Drawing.Size(193, 17);
            this.radioButtonTopology.TabIndex = 21;
            this.radioButtonTopology.TabStop = true;
            this.radioButtonTopology.Text = "This is a NETWORK Topology Template";
            this.radioButtonTopology.UseVisualStyleBackColor = true;
            // 
            // radioButtonTask
            // 
            this.radioButtonTask.AutoSize = true;
            this.radioButtonTask.Location = new System.Drawing.Point(21, 45);
            this.radioButtonTask.Name = "radioButtonTask";
            this.radioButtonTask.Size = new System.Drawing.Size(137, 17);
            this.radioButtonTask.TabIndex = 22;
            this.radioButtonTask.TabStop = true;
            this.radioButtonTask.Text = "This is a Problem Template";
            this.radioButtonTask.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new System.Drawing.Point(23, 87);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(91, 47);
            this.buttonOK.TabIndex = 23;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new System.Drawing.Point(152, 87);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 47);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSaveTemplate
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(267, 149);
            this.Controls.Add(this.radioButtonTopology);
            this.Controls.Add(this.radioButtonTask);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaveTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Select the type of a template";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
        #endregion

        private System.Windows.Forms.RadioButton radioButtonTopology;
        private System.Windows.Forms.RadioButton radioButtonTask;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
