/*
 * Dialog that lets the user choose how many computers a network topology has, and how many
 * processors per computer and cores per processor. The constructor copies the topology's four
 * preset counts and its paired button images, then marks the preset that matches the current
 * count. It also loads the processor and core choices into radio buttons. The four preset buttons
 * and an optional text box both feed the NumComputers property, whose setter keeps the text box in
 * step. The text is parsed again when focus leaves the box and when the dialog closes, and a bad
 * entry falls back to the first preset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Class provides functionality of the window for adding a computer.
    /// </summary>
    public class FormNumComputers : System.Windows.Forms.Form
    {
        #region === Data ===
        /// <summary>
        /// Name of the topology type.
        /// </summary>
        private string topologyName;

        /// <summary>
        /// Standard values for the number of computers for different topologies.
        /// </summary>
        private List<int> standardNumComputers;

        /// <summary>
        /// Network structure buttons.
        /// </summary>
        private Bitmap[] topologyNumComputersButtons;

        /// <summary>
        /// Selected number of computers.
        /// </summary>
        private int numComputers;
        #endregion

        #region === Properties ===
        /// <summary>
        /// The number of computers in the network.
        /// </summary>
        public int NumComputers
        {
            // Returns the last value stored by the setter, which the Leave and FormClosing
            // handlers refresh from the text box; text typed since the last refresh is not yet
            // included.
            get
            {
                return numComputers;
            }
            set
            {
                numComputers = value;
                // Writing the text box keeps the displayed number and the stored value identical,
                // so a later re-parse of the box yields this same value.
                textBoxNumComputers.Text = value.ToString();
            }
        }

        /// <summary>
        /// The number of processors in each computer of the network.
        /// </summary>
        public int NumProcessors
        {
            get
            {
                // The radio buttons are the only store for this value; if neither is checked the
                // getter falls back to 1.
                return radioButtonNumProcessors1.Checked ? 1 :
                       radioButtonNumProcessors2.Checked ? 2 : 1;
            }
            private set
            {
                // Values other than 1 or 2 match no case and leave the radio buttons as they were.
                switch (value)
                {
                    case 1:
                        radioButtonNumProcessors1.Checked = true;
                        break;

                    case 2:
                        radioButtonNumProcessors2.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The number of cores in each processor of the network.
        /// </summary>
        public int NumCores
        {
            get
            {
                // Buttons are tested in the order 1, 2, 4; with none checked the result is 1.
                return radioButtonNumCores1.Checked ? 1 :
                       radioButtonNumCores2.Checked ? 2 :
                       radioButtonNumCores4.Checked ? 4 : 1;
            }
            private set
            {
                // Only 1, 2 and 4 have a button; any other value changes nothing, so the earlier
                // selection stays.
                switch (value)
                {
                    case 1:
                        radioButtonNumCores1.Checked = true;
                        break;

                    case 2:
                        radioButtonNumCores2.Checked = true;
                        break;

                    case 4:
                        radioButtonNumCores4.Checked = true;
                        break;
                }
            }
        }
        #endregion

        #region === Constructors ===
        /// <summary>
        /// The default constructor.
        /// </summary>
        /// <param name="topology">The topology to be shown by default</param>
        public FormNumComputers(Topology topology)
        {
            // Must run first, because the property setters and UpdateButtons below write to
            // controls that are only created here.
            InitializeComponent();

            // Save topology info.
            topologyName = topology.GetType().Name;
            // Preset buttons 1 to 4 map to indices 0 to 3 of this list, so it must hold at least
            // four entries.
            standardNumComputers = topology.StandardNumComputers;
            // Images come in pairs per button: index 2(k-1) is the released look and 2(k-1)+1 the
            // pressed look, so eight entries are needed.
            topologyNumComputersButtons = topology.TopologyNumComputersButtons;

            // Buttons up
            UpdateButtons();

            // Press the required button belonging to selected topology.
            for (int k = 1; k < 5; k++)
            {
                // The first preset equal to the current count is pressed; for example, with
                // presets 1, 4, 8, 16 and a count of 8, button 3 is pressed. If none matches,
                // every button stays released.
                if (standardNumComputers[k - 1] == topology.NumComputers)
                {
                    // Sets NumComputers to the preset and swaps in the pressed image; the break
                    // stops a later duplicate preset from also being pressed.
                    UpdatePressedButton(k);
                    break;
                }
            }

            // Init types of computers
            NumComputers = topology.NumComputers;
            // Processor and core counts are read from the first computer and its first processor,
            // and become one selection for the whole network.
            NumProcessors = topology[0].NumProcessors;
            NumCores = topology[0][0].NumCores;

            // Set up controls for the network with arbitrary number of computers.
            textBoxNumComputers.Enabled = topology.IsArbitraryNumComputers;
            // Only topologies that allow an arbitrary count enable typing and show the limit
            // labels; for the others the labels are blanked and only the presets change the count.
            if (topology.IsArbitraryNumComputers)
            {
                labelMinNumComputers.Text = ParaLab.Properties.Resources.MinNumber + ": " +
                                            topology.MinNumComputers.ToString();
                labelMaxNumComputers.Text = ParaLab.Properties.Resources.MaxNumber + ": " +
                                            topology.MaxNumComputers.ToString();
            }
            else
            {
                labelMinNumComputers.Text = "";
                labelMaxNumComputers.Text = "";
            }
        }
        #endregion

        #region === Private functions ===
        /// <summary>
        /// Updates disposition of buttons for all topologies.
        /// </summary>
        private void UpdateButtons()
        {
            // Update up-side parts of buttons.
            for (int k = 1; k < 5; k++)
            {
                ((System.Windows.Forms.Button)GetType()
                .GetField("buttonNum" + k, System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance)
                .GetValue(this)).Image = topologyNumComputersButtons[(k - 1) * 2];
            }
        }

        /// <summary>
        /// Updates pressed button and topology.
        /// </summary>
        /// <param name="pressedButton">The id of the pressed button.</param>
        private void UpdatePressedButton(int pressedButton)
        {
            // Update number of computers.
            NumComputers = standardNumComputers[pressedButton - 1];

            // Update pressing.
            ((System.Windows.Forms.Button)GetType()
                .GetField("buttonNum" + pressedButton, System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance)
                .GetValue(this)).Image = topologyNumComputersButtons[(pressedButton - 1) * 2 + 1];
        }
        #endregion

        #region === Event handlers ===
        /// <summary>
        /// The handler of the event of pressing on a button corresponding
        /// to the 1 number of computers in the network.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The message.</param>
        private void buttonNum1_Click(object sender, EventArgs e)
        {
            // Reload buttons.
            UpdateButtons();
            // UpdateButtons runs first to put every button back to its released image, so only
            // this one appears pressed. Both calls find the buttons by reflection on the field
            // names buttonNum1 to buttonNum4, so those fields must keep these names.
            UpdatePressedButton(1);
        }

        /// <summary>
        /// The handler of the event of pressing on a button corresponding
        /// to the 2 number of computers in the network.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The message.</param>
        private void buttonNum2_Click(object sender, EventArgs e)
        {
            // Reload buttons.
            UpdateButtons();
            // Button 2 sets the count to the second preset and shows image index 3 as pressed.
            UpdatePressedButton(2);
        }

        /// <summary>
        /// The handler of the event of pressing on a button corresponding
        /// to the 3 number of computers in the network.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The message.</param>
        private void buttonNum3_Click(object sender, EventArgs e)
        {
            // Reload buttons.
            UpdateButtons();
            // Button 3 uses preset index 2 and pressed image index 5, following the (k-1)*2+1
            // rule.
            UpdatePressedButton(3);
        }

        /// <summary>
        /// The handler of the event of pressing on a button corresponding
        /// to the 4 number of computers in the network.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The message.</param>
        private void buttonNum4_Click(object sender, EventArgs e)
        {
            // Reload buttons.
            UpdateButtons();
            // Button 4 uses the last preset, index 3, and pressed image index 7.
            UpdatePressedButton(4);
        }

        /// <summary>
        /// The handler of the event of leaving of the number of computers window.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The arguments.</param>
        private void textBoxNumComputers_Leave(object sender, EventArgs e)
        {
            // int.Parse throws on empty text, non-digit text or a value outside the int range, and
            // any of these sends control to the catch.
            try
            {
                // A valid number is stored as is; the preset buttons keep their current images
                // even if the number no longer matches any of them.
                NumComputers = int.Parse(textBoxNumComputers.Text);
            }
            catch
            {
                // After the warning the count reverts to the first preset; for example, typing abc
                // replaces the text with standardNumComputers[0].
                Tools.ShowInvalidValueMessage();
                NumComputers = standardNumComputers[0];
            }
        }

        /// <summary>
        /// The handler of the event of form closing.
        /// </summary>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The arguments.</param>
        private void FormNumComputers_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Parsing again here covers closing with the Enter or Escape key, which does not move
            // focus out of the text box and so may not raise Leave first.
            try
            {
                NumComputers = int.Parse(textBoxNumComputers.Text);
            }
            catch
            {
                Tools.ShowInvalidValueMessage();
                NumComputers = standardNumComputers[0];
                // Cancelling the close keeps the dialog open with the reset value shown; this
                // check runs for every way of closing, Cancel included.
                e.Cancel = true;
            }
        }
        #endregion

        #region === Implement code in partial class ===
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer added non-control components, hence the
            // check; child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNumComputers));
            this.groupBoxNumComputers = new System.Windows.Forms.GroupBox();
            this.labelMinNumComputers = new System.Windows.Forms.Label();
            this.labelMaxNumComputers = new System.Windows.Forms.Label();
            this.buttonNum1 = new System.Windows.Forms.Button();
            this.buttonNum2 = new System.Windows.Forms.Button();
            this.buttonNum3 = new System.Windows.Forms.Button();
            this.buttonNum4 = new System.Windows.Forms.Button();
            this.labelNumComputers = new System.Windows.Forms.Label();
            this.textBoxNumComputers = new System.Windows.Forms.TextBox();
            this.groupBoxNumProcessors = new System.Windows.Forms.GroupBox();
            this.radioButtonNumProcessors1 = new System.Windows.Forms.RadioButton();
            this.radioButtonNumProcessors2 = new System.Windows.Forms.RadioButton();
            this.groupBoxNumCores = new System.Windows.Forms.GroupBox();
            this.radioButtonNumCores1 = new System.Windows.Forms.RadioButton();
            this.radioButtonNumCores2 = new System.Windows.Forms.RadioButton();
            this.radioButtonNumCores4 = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxNumComputers.SuspendLayout();
            this.groupBoxNumProcessors.SuspendLayout();
            this.groupBoxNumCores.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNumComputers
            // 
            resources.ApplyResources(this.groupBoxNumComputers, "groupBoxNumComputers");
            this.groupBoxNumComputers.Controls.Add(this.labelMinNumComputers);
            this.groupBoxNumComputers.Controls.Add(this.labelMaxNumComputers);
            this.groupBoxNumComputers.Controls.Add(this.buttonNum1);
            this.groupBoxNumComputers.Controls.Add(this.buttonNum2);
            this.groupBoxNumComputers.Controls.Add(this.buttonNum3);
            this.groupBoxNumComputers.Controls.Add(this.buttonNum4);
            this.groupBoxNumComputers.Controls.Add(this.labelNumComputers);
            this.groupBoxNumComputers.Controls.Add(this.textBoxNumComputers);
            this.groupBoxNumComputers.Name = "groupBoxNumComputers";
            this.groupBoxNumComputers.TabStop = false;
            // 
            // labelMinNumComputers
            // 
            resources.ApplyResources(this.labelMinNumComputers, "labelMinNumComputers");
            this.labelMinNumComputers.Name = "labelMinNumComputers";
            // 
            // labelMaxNumComputers
            // 
            resources.ApplyResources(this.labelMaxNumComputers, "labelMaxNumComputers");
            this.labelMaxNumComputers.Name = "labelMaxNumComputers";
            // 
            // buttonNum1
            // 
            resources.ApplyResources(this.buttonNum1, "buttonNum1");
            this.buttonNum1.Name = "buttonNum1";
            this.buttonNum1.UseVisualStyleBackColor = true;
            this.buttonNum1.Click += new System.EventHandler(this.buttonNum1_Click);
            // 
            // buttonNum2
            // 
            resources.ApplyResources(this.buttonNum2, "buttonNum2");
            this.buttonNum2.Name = "buttonNum2";
            this.buttonNum2.UseVisualStyleBackColor = true;
            this.buttonNum2.Click += new System.EventHandler(this.buttonNum2_Click);
            // 
            // buttonNum3
            // 
            resources.ApplyResources(this.buttonNum3, "buttonNum3");
            this.buttonNum3.Name = "buttonNum3";
            this.buttonNum3.UseVisualStyleBackColor = true;
            this.buttonNum3.Click += new System.EventHandler(this.buttonNum3_Click);
            // 
            // buttonNum4
            // 
            resources.ApplyResources(this.buttonNum4, "buttonNum4");
            this.buttonNum4.Name = "buttonNum4";
            this.buttonNum4.UseVisualStyleBackColor = true;
            this.buttonNum4.Click += new System.EventHandler(this.buttonNum4_Click);
            // 
            // labelNumComputers
            // 
            resources.ApplyResources(this.labelNumComputers, "labelNumComputers");
            this.labelNumComputers.Name = "labelNumComputers";
            // 
            // textBoxNumComputers
            // 
            resources.ApplyResources(this.textBoxNumComputers, "textBoxNumComputers");
            this.textBoxNumComputers.Name = "textBoxNumComputers";
            this.textBoxNumComputers.Leave += new System.EventHandler(this.textBoxNumComputers_Leave);
            // 
            // groupBoxNumProcessors
            // 
            resources.ApplyResources(this.groupBoxNumProcessors, "groupBoxNumProcessors");
            this.groupBoxNumProcessors.Controls.Add(this.radioButtonNumProcessors1);
            this.groupBoxNumProcessors.Controls.Add(this.radioButtonNumProcessors2);
            this.groupBoxNumProcessors.Name = "groupBoxNumProcessors";
            this.groupBoxNumProcessors.TabStop = false;
            // 
            // radioButtonNumProcessors1
            // 
            resources.ApplyResources(this.radioButtonNumProcessors1, "radioButtonNumProcessors1");
            this.radioButtonNumProcessors1.Name = "radioButtonNumProcessors1";
            this.radioButtonNumProcessors1.TabStop = true;
            this.radioButtonNumProcessors1.UseVisualStyleBackColor = true;
            // 
            // radioButtonNumProcessors2
            // 
            resources.ApplyResources(this.radioButtonNumProcessors2, "radioButtonNumProcessors2");
            this.radioButtonNumProcessors2.Name = "radioButtonNumProcessors2";
            this.radioButtonNumProcessors2.TabStop = true;
            this.radioButtonNumProcessors2.UseVisualStyleBackColor = true;
            // 
            // groupBoxNumCores
            // 
            resources.ApplyResources(this.groupBoxNumCores, "groupBoxNumCores");
            this.groupBoxNumCores.Controls.Add(this.radioButtonNumCores1);
            this.groupBoxNumCores.Controls.Add(this.radioButtonNumCores2);
            this.groupBoxNumCores.Controls.Add(this.radioButtonNumCores4);
            this.groupBoxNumCores.Name = "groupBoxNumCores";
            this.groupBoxNumCores.TabStop = false;
            // 
            // radioButtonNumCores1
            // 
            resources.ApplyResources(this.radioButtonNumCores1, "radioButtonNumCores1");
            this.radioButtonNumCores1.Name = "radioButtonNumCores1";
            this.radioButtonNumCores1.TabStop = true;
            this.radioButtonNumCores1.UseVisualStyleBackColor = true;
            // 
            // radioButtonNumCores2
            // 
            resources.ApplyResources(this.radioButtonNumCores2, "radioButtonNumCores2");
            this.radioButtonNumCores2.Name = "radioButtonNumCores2";
            this.radioButtonNumCores2.TabStop = true;
            this.radioButtonNumCores2.UseVisualStyleBackColor = true;
            // 
            // radioButtonNumCores4
            // 
            resources.ApplyResources(this.radioButtonNumCores4, "radioButtonNumCores4");
            this.radioButtonNumCores4.Name = "radioButtonNumCores4";
            this.radioButtonNumCores4.TabStop = true;
            this.radioButtonNumCores4.UseVisualStyleBackColor = true;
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
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // FormNumComputers
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxNumComputers);
            this.Controls.Add(this.groupBoxNumProcessors);
            this.Controls.Add(this.groupBoxNumCores);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNumComputers";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNumComputers_FormClosing);
            this.groupBoxNumComputers.ResumeLayout(false);
            this.groupBoxNumComputers.PerformLayout();
            this.groupBoxNumProcessors.ResumeLayout(false);
            this.groupBoxNumProcessors.PerformLayout();
            this.groupBoxNumCores.ResumeLayout(false);
            this.groupBoxNumCores.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The required group box (GUI).
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxNumComputers;

        /// <summary>   
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonNum1;

        /// <summary>   
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonNum2;

        /// <summary>   
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonNum4;

        /// <summary>   
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonNum3;
        
        /// <summary>
        /// The required label (GUI).
        /// </summary>
        private System.Windows.Forms.Label labelNumComputers;
        
        /// <summary>
        /// The required text box (GUI).
        /// </summary>
        private System.Windows.Forms.TextBox textBoxNumComputers;
        
        /// <summary>
        /// The required group box (GUI).
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxNumProcessors;
        
        /// <summary>
        /// The required radio button (GUI).
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonNumProcessors1;
        
        /// <summary>
        /// The required radio button (GUI).
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonNumProcessors2;
        
        /// <summary>
        /// The required group box (GUI).
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxNumCores;
        
        /// <summary>
        /// The required radio button (GUI).
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonNumCores1;
        
        /// <summary>
        /// The required radio button (GUI).
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonNumCores2;
        
        /// <summary>
        /// The required radio button (GUI).
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonNumCores4;
        
        /// <summary>
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        
        /// <summary>
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        
        /// <summary>
        /// The required button (GUI).
        /// </summary>
        private System.Windows.Forms.Button buttonHelp;
        
        /// <summary>
        /// The required label (GUI).
        /// </summary>
        private System.Windows.Forms.Label labelMaxNumComputers;

        /// <summary>
        /// The required label (GUI).
        /// </summary>
        private System.Windows.Forms.Label labelMinNumComputers;
        #endregion
    }
}
