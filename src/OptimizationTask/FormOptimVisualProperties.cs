/*
 * Maps three pairs of radio buttons onto the plot type, the set of points to show and the point
 * colouring, and builds a colour editor from a dictionary of named colours. Assigning ColorTheme
 * copies the dictionary and creates one label and one colour button per entry in the colour group
 * box. Clicking a button finds its entry by matching the label at the same height, lets the user
 * pick a colour and stores it back in the copy. The caller reads the edited dictionary through
 * ColorTheme after the dialog closes.
 */
using System;
using System.Collections.Generic;
using PlotComponents;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    public partial class FormOptimVisualProperties : Form
    {
        #region Private fields

        /// <summary>
        /// Colors of solution points and graphic elements
        /// </summary>
        private Dictionary<string, ColorThemeElement> colorTheme;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets visualization type of search data
        /// </summary>
        public PlotType DataVisualizationType
        {
            // When neither button is checked, the getter reports ThreeDimensional.
            get
            {
                if (this.radioButton2D.Checked == true)
                    return PlotType.TwoDimensional;
                else if (this.radioButton3D.Checked == true)
                    return PlotType.ThreeDimensional;
                else
                    return PlotType.ThreeDimensional;
            }
            set
            {
                // Checking one button unchecks the other, since both sit in the same group box;
                // values other than the two cases leave the buttons unchanged.
                switch (value)
                {
                    case PlotType.TwoDimensional:
                        {
                            this.radioButton2D.Checked = true;
                            break;
                        }
                    case PlotType.ThreeDimensional:
                        {
                            this.radioButton3D.Checked = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets type of points that should be shown
        /// </summary>
        public PointsToShowType PointsToShow
        {
            get
            {
                // Falls back to MaxIndex when neither button is checked.
                if (this.radioButtonAll.Checked == true)
                    return PointsToShowType.All;
                else if (this.radioButtonMaxIndex.Checked == true)
                    return PointsToShowType.MaxIndex;
                else
                    return PointsToShowType.MaxIndex;
            }
            set
            {
                switch (value)
                {
                    case PointsToShowType.All:
                        {
                            this.radioButtonAll.Checked = true;
                            break;
                        }
                    case PointsToShowType.MaxIndex:
                        {
                            this.radioButtonMaxIndex.Checked = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets color theme of solution points
        /// </summary>
        public PointsColoringType PointsColoring
        {
            get
            {
                // Falls back to ByComputers when neither button is checked.
                if (this.radioButtonByComputers.Checked == true)
                    return PointsColoringType.ByComputers;
                else if (this.radioButtonByCoresInComputer.Checked == true)
                    return PointsColoringType.ByCoresInComputer;
                else
                    return PointsColoringType.ByComputers;
            }
            set
            {
                switch (value)
                {
                    case PointsColoringType.ByComputers:
                        {
                            this.radioButtonByComputers.Checked = true;
                            break;
                        }
                    case PointsColoringType.ByCoresInComputer:
                        {
                            this.radioButtonByCoresInComputer.Checked = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets color theme of solution points
        /// </summary>
        public Dictionary<string, ColorThemeElement> ColorTheme
        {
            get
            {
                // Returns the dialog's own dictionary, including the colours changed by
                // ButtonColor_Click.
                return this.colorTheme;
            }
            set
            {
                // Entries are copied into a new dictionary, so the colour buttons replace entries
                // here and not in the dictionary the caller passed in.
                this.colorTheme = new Dictionary<string, ColorThemeElement>();
                foreach (KeyValuePair<string, ColorThemeElement> iElement in value)
                    this.colorTheme.Add(iElement.Key, iElement.Value);

                // Old labels and buttons are removed first, so assigning the property again
                // rebuilds the rows instead of adding to them.
                this.groupBoxColorTheme.Controls.Clear();
                int i = 0;
                foreach (KeyValuePair<string, ColorThemeElement> iElement in this.colorTheme)
                {
                    Label labelColoredObjectName = new Label();
                    labelColoredObjectName.AutoSize = true;
                    // Row i sits at y = 25 + 30 * i, e.g. the third entry (i = 2) at y = 85. Its
                    // button uses the same y, which GetKeyFromButton relies on to pair label and
                    // button.
                    labelColoredObjectName.Location = new Point(15, 25 + 30 * i);
                    labelColoredObjectName.Text = iElement.Value.Name + ":";
                    this.groupBoxColorTheme.Controls.Add(labelColoredObjectName);

                    Button buttonColoredObject = new Button();
                    buttonColoredObject.Location = new Point(190, 25 + 30 * i);
                    buttonColoredObject.BackColor = iElement.Value.Color;
                    buttonColoredObject.Click += new EventHandler(this.ButtonColor_Click);
                    this.groupBoxColorTheme.Controls.Add(buttonColoredObject);
                    i++;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FormOptimVisualProperties class
        /// </summary>
        public FormOptimVisualProperties(bool isUsing2DVisualization, bool isUsing3DVisualization)
        {
            InitializeComponent();
            // A disabled radio button can still be checked through DataVisualizationType; the
            // flags only stop the user from choosing it.
            this.radioButton2D.Enabled = isUsing2DVisualization;
            this.radioButton3D.Enabled = isUsing3DVisualization;
        }

        #endregion

        #region Service functions

        /// <summary>
        /// Gets a key by the name of colored point group
        /// </summary>
        /// <param name="button">Button that contains the name</param>
        /// <returns>Key string</returns>
        private string GetKeyFromButton(Button button)
        {
            // Returns an empty string when no label shares the button's height or no entry's name
            // plus ':' matches that label's text.
            string key = "";
            string name = "";
            foreach (Control control in this.groupBoxColorTheme.Controls)
            {
                if (control is Label)
                {
                    Point labelLocation = control.Location;
                    if (labelLocation.Y == button.Location.Y)
                    {
                        name = control.Text;
                        break;
                    }
                }
            }
            foreach (KeyValuePair<string, ColorThemeElement> themeElement in this.ColorTheme)
            {
                // Labels hold the name followed by ':', so the colon is appended before comparing;
                // if two entries share a name, the first one enumerated wins.
                if (themeElement.Value.Name + ":" == name)
                {
                    key = themeElement.Key;
                    break;
                }
            }
            return key;
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Handler of click event of open color of colored circles button
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Clicking parameters</param>
        private void ButtonColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            Button ownerButton = (Button)sender;
            string key = GetKeyFromButton(ownerButton);

            // The dialog opens on the button's current colour.
            colorDialog.Color = ownerButton.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ownerButton.BackColor = colorDialog.Color;
            }

            // Runs whether or not the dialog was confirmed, so after a cancel it stores the
            // button's unchanged colour. The entry is replaced by a new element that keeps its
            // name.
            this.ColorTheme[key] = new ColorThemeElement(this.ColorTheme[key].Name, ownerButton.BackColor);
        }

        #endregion

    }
}
