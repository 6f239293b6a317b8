/*
 * Shows a fixed dialog that draws the state of one selected core by passing its paint surface to
 * delegates supplied by the caller. Init stores both delegates and can add up to two 680x680 plot
 * controls at the same position. Paint uses the optimized delegate with the GDI builder when that
 * delegate was given, and otherwise the plain one with the other builder. Call Init before the
 * form first paints.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ParaLab
{
    public class FormDataState : Form
    {
        /// <summary>
        /// Passed unchanged to whichever delegate paints, so set it before showing the form.
        /// </summary>
        private int selectedCore;
        private System.Windows.Forms.Button buttonClose;
        private PlotComponents.PlotBuilder plotBuilder;
        private PlotComponentsGDI.PlotBuilder plotBuilderGDI;
        private DrawDataStateDelegate drawDataState;
        private DrawDataStateOptDelegate drawDataStateOpt;

        public int SelectedCore
        {
            get { return selectedCore; }
            set { selectedCore = value; }
        }

		private System.ComponentModel.IContainer components = null;
		
		public FormDataState()
		{
			InitializeComponent();
		}
		
		public void Init(DrawDataStateDelegate drawDataState, DrawDataStateOptDelegate drawDataStateOpt,
            bool isCreatePlotBuilder, bool isCreateGDIPlotBuilder)
		{
            this.drawDataState = drawDataState;
            this.drawDataStateOpt = drawDataStateOpt;

            // Both builders sit at (8,8) with equal size. If both are created, plotBuilder is
            // added second and overlaps the GDI one. A builder that is not created stays null and
            // reaches its delegate as null.
            if (isCreateGDIPlotBuilder)
            {
                plotBuilderGDI = new PlotComponentsGDI.PlotBuilder();
                plotBuilderGDI.Width = 680;
                plotBuilderGDI.Height = 680;
                plotBuilderGDI.Location = new Point(8, 8);
                this.Controls.Add(plotBuilderGDI);
            }
            
            if (isCreatePlotBuilder)
            {
                plotBuilder = new PlotComponents.PlotBuilder();
                plotBuilder.Width = 680;
                plotBuilder.Height = 680;
                plotBuilder.Location = new Point(8, 8);
                this.Controls.Add(plotBuilder);
            }
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
            Close();
		}

        private void FormDataState_Paint(object sender, PaintEventArgs e)
        {
            // The drawing area starts at (5,10) and trims 10 pixels of width and 100 of height,
            // leaving room for the close button. For example, a 700x800 client gives a 690x700
            // area.
            if (drawDataStateOpt != null)
                drawDataStateOpt(e.Graphics, new Rectangle(5, 10, ClientSize.Width - 10, ClientSize.Height - 100),
                    plotBuilderGDI, selectedCore);
            else
                drawDataState(e.Graphics, new Rectangle(5, 10, ClientSize.Width - 10, ClientSize.Height - 100),
                    plotBuilder, selectedCore);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataState));
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormDataState
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataState";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormDataState_Paint);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
