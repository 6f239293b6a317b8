namespace ParaLab
{
    public partial class FormSeriesProgress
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
            this.progressBarExperiments = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBarExperiments
            // 
            this.progressBarExperiments.Location = new System.Drawing.Point(12, 12);
            this.progressBarExperiments.Name = "progressBarExperiments";
            this.progressBarExperiments.Size = new System.Drawing.Size(360, 34);
            this.progressBarExperiments.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarExperiments.TabIndex = 13;
            //
            // FormSeriesProgress
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 58);
            this.Controls.Add(this.progressBarExperiments);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSeriesProgress";
            this.Text = "Computation progress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.ProgressBar progressBarExperiments;
 
        #endregion
    }
}
