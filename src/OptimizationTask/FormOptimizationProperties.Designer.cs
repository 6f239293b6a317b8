namespace ParaLab
{
    partial class FormOptimizationProperties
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptimizationProperties));
            this.groupBoxProblem = new System.Windows.Forms.GroupBox();
            this.checkBoxRegenerate = new System.Windows.Forms.CheckBox();
            this.textBoxNumConstraints = new System.Windows.Forms.TextBox();
            this.labelNumConstraints = new System.Windows.Forms.Label();
            this.textBoxFunctionIndex = new System.Windows.Forms.TextBox();
            this.labelFunctionIndex = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxMethodOptions = new System.Windows.Forms.GroupBox();
            this.labelMethodParameter = new System.Windows.Forms.Label();
            this.textBoxMethodParameter = new System.Windows.Forms.TextBox();
            this.labelReservation = new System.Windows.Forms.Label();
            this.textBoxReservation = new System.Windows.Forms.TextBox();
            this.labelEpsilon = new System.Windows.Forms.Label();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.labelMaxIterations = new System.Windows.Forms.Label();
            this.textBoxMaxIterations = new System.Windows.Forms.TextBox();
            this.groupBoxProblem.SuspendLayout();
            this.groupBoxMethodOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxProblem
            // 
            this.groupBoxProblem.Controls.Add(this.checkBoxRegenerate);
            this.groupBoxProblem.Controls.Add(this.textBoxNumConstraints);
            this.groupBoxProblem.Controls.Add(this.labelNumConstraints);
            this.groupBoxProblem.Controls.Add(this.textBoxFunctionIndex);
            this.groupBoxProblem.Controls.Add(this.labelFunctionIndex);
            resources.ApplyResources(this.groupBoxProblem, "groupBoxProblem");
            this.groupBoxProblem.Name = "groupBoxProblem";
            this.groupBoxProblem.TabStop = false;
            // 
            // checkBoxRegenerate
            // 
            resources.ApplyResources(this.checkBoxRegenerate, "checkBoxRegenerate");
            this.checkBoxRegenerate.Checked = true;
            this.checkBoxRegenerate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRegenerate.Name = "checkBoxRegenerate";
            this.checkBoxRegenerate.UseVisualStyleBackColor = true;
            // 
            // textBoxNumConstraints
            // 
            resources.ApplyResources(this.textBoxNumConstraints, "textBoxNumConstraints");
            this.textBoxNumConstraints.Name = "textBoxNumConstraints";
            this.textBoxNumConstraints.Leave += new System.EventHandler(this.textBoxNumConstraints_Leave);
            // 
            // labelNumConstraints
            // 
            resources.ApplyResources(this.labelNumConstraints, "labelNumConstraints");
            this.labelNumConstraints.Name = "labelNumConstraints";
            // 
            // textBoxFunctionIndex
            // 
            resources.ApplyResources(this.textBoxFunctionIndex, "textBoxFunctionIndex");
            this.textBoxFunctionIndex.Name = "textBoxFunctionIndex";
            this.textBoxFunctionIndex.Leave += new System.EventHandler(this.textBoxFunctionIndex_Leave);
            // 
            // labelFunctionIndex
            // 
            resources.ApplyResources(this.labelFunctionIndex, "labelFunctionIndex");
            this.labelFunctionIndex.Name = "labelFunctionIndex";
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
            // groupBoxMethodOptions
            // 
            this.groupBoxMethodOptions.Controls.Add(this.labelMethodParameter);
            this.groupBoxMethodOptions.Controls.Add(this.textBoxMethodParameter);
            this.groupBoxMethodOptions.Controls.Add(this.labelReservation);
            this.groupBoxMethodOptions.Controls.Add(this.textBoxReservation);
            this.groupBoxMethodOptions.Controls.Add(this.labelEpsilon);
            this.groupBoxMethodOptions.Controls.Add(this.textBoxEpsilon);
            this.groupBoxMethodOptions.Controls.Add(this.labelMaxIterations);
            this.groupBoxMethodOptions.Controls.Add(this.textBoxMaxIterations);
            resources.ApplyResources(this.groupBoxMethodOptions, "groupBoxMethodOptions");
            this.groupBoxMethodOptions.Name = "groupBoxMethodOptions";
            this.groupBoxMethodOptions.TabStop = false;
            // 
            // labelMethodParameter
            // 
            resources.ApplyResources(this.labelMethodParameter, "labelMethodParameter");
            this.labelMethodParameter.Name = "labelMethodParameter";
            // 
            // textBoxMethodParameter
            // 
            resources.ApplyResources(this.textBoxMethodParameter, "textBoxMethodParameter");
            this.textBoxMethodParameter.Name = "textBoxMethodParameter";
            this.textBoxMethodParameter.Leave += new System.EventHandler(this.textBoxMethodParameter_Leave);
            // 
            // labelReservation
            // 
            resources.ApplyResources(this.labelReservation, "labelReservation");
            this.labelReservation.Name = "labelReservation";
            // 
            // textBoxReservation
            // 
            resources.ApplyResources(this.textBoxReservation, "textBoxReservation");
            this.textBoxReservation.Name = "textBoxReservation";
            this.textBoxReservation.Leave += new System.EventHandler(this.textBoxReservation_Leave);
            // 
            // labelEpsilon
            // 
            resources.ApplyResources(this.labelEpsilon, "labelEpsilon");
            this.labelEpsilon.Name = "labelEpsilon";
            // 
            // textBoxEpsilon
            // 
            resources.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.Leave += new System.EventHandler(this.textBoxEpsilon_Leave);
            // 
            // labelMaxIterations
            // 
            resources.ApplyResources(this.labelMaxIterations, "labelMaxIterations");
            this.labelMaxIterations.Name = "labelMaxIterations";
            // 
            // textBoxMaxIterations
            // 
            resources.ApplyResources(this.textBoxMaxIterations, "textBoxMaxIterations");
            this.textBoxMaxIterations.Name = "textBoxMaxIterations";
            this.textBoxMaxIterations.Leave += new System.EventHandler(this.textBoxMaxIterations_Leave);
            // 
            // FormOptimizationProperties
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxMethodOptions);
            this.Controls.Add(this.groupBoxProblem);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptimizationProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOptimizationProperties_FormClosing);
            this.groupBoxProblem.ResumeLayout(false);
            this.groupBoxProblem.PerformLayout();
            this.groupBoxMethodOptions.ResumeLayout(false);
            this.groupBoxMethodOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxProblem;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TextBox textBoxFunctionIndex;
        private System.Windows.Forms.Label labelFunctionIndex;
        private System.Windows.Forms.GroupBox groupBoxMethodOptions;
        private System.Windows.Forms.Label labelMethodParameter;
        private System.Windows.Forms.TextBox textBoxMethodParameter;
        private System.Windows.Forms.Label labelReservation;
        private System.Windows.Forms.TextBox textBoxReservation;
        private System.Windows.Forms.Label labelEpsilon;
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.Label labelMaxIterations;
        private System.Windows.Forms.TextBox textBoxMaxIterations;
        private System.Windows.Forms.CheckBox checkBoxRegenerate;
        private System.Windows.Forms.TextBox textBoxNumConstraints;
        private System.Windows.Forms.Label labelNumConstraints;
    }
}
