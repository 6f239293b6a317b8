namespace ParaLab
{
    partial class FormIterationPictures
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIterationPictures));
            this.flowLayoutPanelPictures = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelPictures
            // 
            resources.ApplyResources(this.flowLayoutPanelPictures, "flowLayoutPanelPictures");
            this.flowLayoutPanelPictures.AutoScroll = true;
            this.flowLayoutPanelPictures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPictures.Name = "flowLayoutPanelPictures";
            // 
            // FormIterationPictures
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelPictures);
            this.Name = "FormIterationPictures";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPictures;
    }
}
