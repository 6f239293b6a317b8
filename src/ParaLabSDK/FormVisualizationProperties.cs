/*
 * Dialog for choosing 2D or 3D plotting and recolouring the entries of a colour theme. The
 * ColorTheme setter copies the given dictionary and builds one label-and-button row per entry,
 * with rows 30 pixels apart. Clicking a row's button opens a colour picker and writes the result
 * back into that copy. When a button is clicked, the form finds its theme key from the label on
 * the same row, matching by Y position and then by label text. The caller reads
 * DataVisualizationType and ColorTheme back after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PlotComponents;
using PlotComponentsGDI;

namespace ParaLab
{
    /// <summary>
    /// A form for viewing and editing of the visualization properties.
    /// </summary>
    public partial class FormVisualizationProperties : Form
    {
        // Color theme, which is using in this form.
        private Dictionary<string, ColorThemeElement> colorTheme;

        /// <summary>
        /// Gets/sets a type of the visualization.
        /// </summary>
        public PlotType DataVisualizationType
        {
            get
            {
                // Falls back to ThreeDimensional when neither radio button is checked.
                if (radioButton2D.Checked == true)
                    return PlotType.TwoDimensional;
                else if (radioButton3D.Checked == true)
                    return PlotType.ThreeDimensional;

                return PlotType.ThreeDimensional;
            }
            set
            {
                // Values other than the two listed leave the radio buttons unchanged. A disabled
                // radio button can still be checked through this setter.
                switch (value)
                {
                    case PlotType.TwoDimensional:
                        radioButton2D.Checked = true;
                        break;
                    case PlotType.ThreeDimensional:
                        radioButton3D.Checked = true;
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Gets/sets a color theme, which is using in this form.
        /// </summary>
        public Dictionary<string, ColorThemeElement> ColorTheme
        {
            get { return colorTheme; }
            set
            {
                // Working on a copy means colour edits replace entries only in this form's
                // dictionary, not in the one the caller passed. Passing null makes the foreach
                // throw.
                colorTheme = new Dictionary<string,ColorThemeElement>();
                foreach (var kvp in value)
                    colorTheme.Add(kvp.Key, kvp.Value);

                // Removes the rows from any earlier assignment so new rows do not stack on top of
                // them.
                groupBoxColorTheme.Controls.Clear();
                int count = 0;
                foreach (var kvp in colorTheme)
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    // Each label and its button share the same Y, which GetKeyFromButton relies
                    // on. For example, the third entry (count 2) sits at Y = 25 + 60 = 85.
                    label.Location = new System.Drawing.Point(15, 25 + 30 * count);
                    // The Name plus ":" format must stay in step with the comparison in
                    // GetKeyFromButton.
                    label.Text = kvp.Value.Name + ":";

                    groupBoxColorTheme.Controls.Add(label);

                    Button button = new Button();
                    button.Location = new System.Drawing.Point(190, 25 + 30 * count);
                    button.BackColor = kvp.Value.Color;
                    button.Click += new EventHandler(ButtonColor_Click);

                    groupBoxColorTheme.Controls.Add(button);
                    count++;
                }
            }
        }

        /// <summary>
        /// Main constructor.
        /// </summary>
        /// <param name="isUsing2DVisualization">Indicates that 2D-visualization is using.</param>
        /// <param name="isUsing3DVisualization">Indicates that 3D-visualization is using.</param>
        public FormVisualizationProperties(bool isUsing2DVisualization, bool isUsing3DVisualization)
        {
            InitializeComponent();
            radioButton2D.Enabled = isUsing2DVisualization;
            radioButton3D.Enabled = isUsing3DVisualization;
        }

        /// <summary>
        /// The function searches text near the button, which was processed and
        /// returns the key in the palette of colors linked with the text.
        /// </summary>
        /// <param name="button">A button, which was processed.</param>
        /// <returns>The key of the color theme element linked with the button.</returns>
        private string GetKeyFromButton(Button button)
        {
            // Returns the empty key if no label shares the button's Y or no element name matches.
            // If two elements share a name, the first one found while enumerating the dictionary
            // wins.
            string key = "";

            // Search the label near the button.
            string searchString = "";
            foreach (var control in groupBoxColorTheme.Controls)
            {
                if (control is Label)
                {
                    var point = ((Label)control).Location;
                    if (point.Y == button.Location.Y)
                    {
                        searchString = ((Label)control).Text;
                        break;
                    }
                }
            }

            // Search the key in the collection of elements.
            foreach (var themeElement in ColorTheme)
            {
                if (themeElement.Value.Name + ":" == searchString)
                {
                    key = themeElement.Key;
                    break;
                }
            }

            return key;
        }

        /// <summary>
        /// The event handler for the buttons for the color changing.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">An arguments of the event.</param>
        private void ButtonColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            Button button = (Button)sender;
            // The key is resolved before the picker opens, while the button's row is known.
            string key = GetKeyFromButton(button);
            colorDialog.Color = button.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
                button.BackColor = colorDialog.Color;

            // Runs whether or not the picker was accepted. On cancel, the button keeps its old
            // colour, so the entry is rebuilt with the same name and colour.
            ColorTheme[key] = new ColorThemeElement(ColorTheme[key].Name, button.BackColor);
            colorDialog.Dispose();
        }
    }
}
