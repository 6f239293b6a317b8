namespace ParaLab
{
    partial class FormGraphEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGraphEditor));
            this.toolStripGraphEditor = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRandomGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFreeMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewVertex = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewRemoveEdge = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveVertex = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveVertex = new System.Windows.Forms.ToolStripButton();
            this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
            this.labelWeight = new System.Windows.Forms.Label();
            this.numericUpDownWeight = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.statusStripGraphEditor = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripGraphEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).BeginInit();
            this.statusStripGraphEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripGraphEditor
            // 
            this.toolStripGraphEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButtonOpen, this.toolStripButtonSave, this.toolStripButtonRandomGraph, this.toolStripSeparator1, this.toolStripButtonFreeMode, this.toolStripButtonNewVertex, this.toolStripButtonNewRemoveEdge, this.toolStripButtonMoveVertex, this.toolStripButtonRemoveVertex });
            this.toolStripGraphEditor.Name = "toolStripGraphEditor";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Image = global::ParaLab.Properties.Resources.ToolStripOpenImage;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Image = global::ParaLab.Properties.Resources.ToolStripSaveImage;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonRandomGraph
            // 
            this.toolStripButtonRandomGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRandomGraph, "toolStripButtonRandomGraph");
            this.toolStripButtonRandomGraph.Image = global::ParaLab.Properties.Resources.ToolStripNewImage;
            this.toolStripButtonRandomGraph.Name = "toolStripButtonRandomGraph";
            this.toolStripButtonRandomGraph.Click += new System.EventHandler(this.toolStripButtonRandomGraph_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButtonFreeMode
            // 
            this.toolStripButtonFreeMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonFreeMode, "toolStripButtonFreeMode");
            this.toolStripButtonFreeMode.Image = global::ParaLab.Properties.Resources.ToolStripFreeModeImage;
            this.toolStripButtonFreeMode.Name = "toolStripButtonFreeMode";
            this.toolStripButtonFreeMode.Click += new System.EventHandler(this.toolStripButtonFreeMode_Click);
            // 
            // toolStripButtonNewVertex
            // 
            this.toolStripButtonNewVertex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNewVertex, "toolStripButtonNewVertex");
            this.toolStripButtonNewVertex.Image = global::ParaLab.Properties.Resources.ToolStripNewVertexImage;
            this.toolStripButtonNewVertex.Name = "toolStripButtonNewVertex";
            this.toolStripButtonNewVertex.Click += new System.EventHandler(this.toolStripButtonNewVertex_Click);
            // 
            // toolStripButtonNewRemoveEdge
            // 
            this.toolStripButtonNewRemoveEdge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNewRemoveEdge, "toolStripButtonNewRemoveEdge");
            this.toolStripButtonNewRemoveEdge.Image = global::ParaLab.Properties.Resources.ToolStripNewEdgeImage;
            this.toolStripButtonNewRemoveEdge.Name = "toolStripButtonNewRemoveEdge";
            this.toolStripButtonNewRemoveEdge.Click += new System.EventHandler(this.toolStripButtonNewRemoveEdge_Click);
            // 
            // toolStripButtonMoveVertex
            // 
            this.toolStripButtonMoveVertex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMoveVertex, "toolStripButtonMoveVertex");
            this.toolStripButtonMoveVertex.Image = global::ParaLab.Properties.Resources.ToolStripMoveVertexImage;
            this.toolStripButtonMoveVertex.Name = "toolStripButtonMoveVertex";
            this.toolStripButtonMoveVertex.Click += new System.EventHandler(this.toolStripButtonMoveVertex_Click);
            // 
            // toolStripButtonRemoveVertex
            // 
            this.toolStripButtonRemoveVertex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRemoveVertex, "toolStripButtonRemoveVertex");
            this.toolStripButtonRemoveVertex.Image = global::ParaLab.Properties.Resources.ToolStripRemoveVertexImage;
            this.toolStripButtonRemoveVertex.Name = "toolStripButtonRemoveVertex";
            this.toolStripButtonRemoveVertex.Click += new System.EventHandler(this.toolStripButtonRemoveVertex_Click);
            // 
            // pictureBoxGraph
            // 
            resources.ApplyResources(this.pictureBoxGraph, "pictureBoxGraph");
            this.pictureBoxGraph.Name = "pictureBoxGraph";
            this.pictureBoxGraph.TabStop = false;
            this.pictureBoxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraph_Paint);
            this.pictureBoxGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseDown);
            this.pictureBoxGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseMove);
            this.pictureBoxGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseUp);
            // 
            // labelWeight
            // 
            resources.ApplyResources(this.labelWeight, "labelWeight");
            this.labelWeight.Name = "labelWeight";
            // 
            // numericUpDownWeight
            // 
            resources.ApplyResources(this.numericUpDownWeight, "numericUpDownWeight");
            this.numericUpDownWeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownWeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownWeight.Name = "numericUpDownWeight";
            this.numericUpDownWeight.Value = new decimal(new int[] { 100, 0, 0, 0 });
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
            // statusStripGraphEditor
            // 
            this.statusStripGraphEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabelMode });
            this.statusStripGraphEditor.Name = "statusStripGraphEditor";
            // 
            // toolStripStatusLabelMode
            // 
            this.toolStripStatusLabelMode.Name = "toolStripStatusLabelMode";
            // 
            // FormGraphEditor
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.toolStripGraphEditor);
            this.Controls.Add(this.pictureBoxGraph);
            this.Controls.Add(this.labelWeight);
            this.Controls.Add(this.numericUpDownWeight);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.statusStripGraphEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGraphEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolStripGraphEditor.ResumeLayout(false);
            this.toolStripGraphEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).EndInit();
            this.statusStripGraphEditor.ResumeLayout(false);
            this.statusStripGraphEditor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripGraphEditor;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonRandomGraph;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeMode;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewVertex;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewRemoveEdge;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveVertex;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveVertex;
        private System.Windows.Forms.PictureBox pictureBoxGraph;
        private System.Windows.Forms.Label labelWeight;
        private System.Windows.Forms.NumericUpDown numericUpDownWeight;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.StatusStrip statusStripGraphEditor;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMode;
    }
}
