namespace ParaLab
{
    partial class FormOptimVisualProperties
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptimVisualProperties));
            this.groupBoxVisualizationType = new System.Windows.Forms.GroupBox();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.groupBoxPointsToShow = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonMaxIndex = new System.Windows.Forms.RadioButton();
            this.groupBoxPointsColoring = new System.Windows.Forms.GroupBox();
            this.radioButtonByComputers = new System.Windows.Forms.RadioButton();
            this.radioButtonByCoresInComputer = new System.Windows.Forms.RadioButton();
            this.groupBoxColorTheme = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxVisualizationType.SuspendLayout();
            this.groupBoxPointsToShow.SuspendLayout();
            this.groupBoxPointsColoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVisualizationType
            // 
            this.groupBoxVisualizationType.Controls.Add(this.radioButton2D);
            this.groupBoxVisualizationType.Controls.Add(this.radioButton3D);
            resources.ApplyResources(this.groupBoxVisualizationType, "groupBoxVisualizationType");
            this.groupBoxVisualizationType.Name = "groupBoxVisualizationType";
            this.groupBoxVisualizationType.TabStop = false;
            // 
            // radioButton2D
            // 
            resources.ApplyResources(this.radioButton2D, "radioButton2D");
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.TabStop = true;
            this.radioButton2D.UseVisualStyleBackColor = true;
            // 
            // radioButton3D
            // 
            resources.ApplyResources(this.radioButton3D, "radioButton3D");
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.TabStop = true;
            this.radioButton3D.UseVisualStyleBackColor = true;
            // 
            // groupBoxPointsToShow
            // 
            this.groupBoxPointsToShow.Controls.Add(this.radioButtonAll);
            this.groupBoxPointsToShow.Controls.Add(this.radioButtonMaxIndex);
            resources.ApplyResources(this.groupBoxPointsToShow, "groupBoxPointsToShow");
            this.groupBoxPointsToShow.Name = "groupBoxPointsToShow";
            this.groupBoxPointsToShow.TabStop = false;
            // 
            // radioButtonAll
            // 
            resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonMaxIndex
            // 
            resources.ApplyResources(this.radioButtonMaxIndex, "radioButtonMaxIndex");
            this.radioButtonMaxIndex.Name = "radioButtonMaxIndex";
            this.radioButtonMaxIndex.TabStop = true;
            this.radioButtonMaxIndex.UseVisualStyleBackColor = true;
            // 
            // groupBoxPointsColoring
            // 
            this.groupBoxPointsColoring.Controls.Add(this.radioButtonByComputers);
            this.groupBoxPointsColoring.Controls.Add(this.radioButtonByCoresInComputer);
            resources.ApplyResources(this.groupBoxPointsColoring, "groupBoxPointsColoring");
            this.groupBoxPointsColoring.Name = "groupBoxPointsColoring";
            this.groupBoxPointsColoring.TabStop = false;
            // 
            // radioButtonByComputers
            // 
            resources.ApplyResources(this.radioButtonByComputers, "radioButtonByComputers");
            this.radioButtonByComputers.Name = "radioButtonByComputers";
            this.radioButtonByComputers.TabStop = true;
            this.radioButtonByComputers.UseVisualStyleBackColor = true;
            // 
            // radioButtonByCoresInComputer
            // 
            resources.ApplyResources(this.radioButtonByCoresInComputer, "radioButtonByCoresInComputer");
            this.radioButtonByCoresInComputer.Name = "radioButtonByCoresInComputer";
            this.radioButtonByCoresInComputer.TabStop = true;
            this.radioButtonByCoresInComputer.UseVisualStyleBackColor = true;
            // 
            // groupBoxColorTheme
            // 
            resources.ApplyResources(this.groupBoxColorTheme, "groupBoxColorTheme");
            this.groupBoxColorTheme.Name = "groupBoxColorTheme";
            this.groupBoxColorTheme.TabStop = false;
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
            // FormOptimVisualProperties
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxVisualizationType);
            this.Controls.Add(this.groupBoxPointsToShow);
            this.Controls.Add(this.groupBoxPointsColoring);
            this.Controls.Add(this.groupBoxColorTheme);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptimVisualProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBoxVisualizationType.ResumeLayout(false);
            this.groupBoxVisualizationType.PerformLayout();
            this.groupBoxPointsToShow.ResumeLayout(false);
            this.groupBoxPointsToShow.PerformLayout();
            this.groupBoxPointsColoring.ResumeLayout(false);
            this.groupBoxPointsColoring.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxVisualizationType;
        private System.Windows.Forms.RadioButton radioButton2D;
        private System.Windows.Forms.RadioButton radioButton3D;
        private System.Windows.Forms.GroupBox groupBoxPointsToShow;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonMaxIndex;
        private System.Windows.Forms.GroupBox groupBoxPointsColoring;
        private System.Windows.Forms.RadioButton radioButtonByComputers;
        private System.Windows.Forms.RadioButton radioButtonByCoresInComputer;
        private System.Windows.Forms.GroupBox groupBoxColorTheme;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
