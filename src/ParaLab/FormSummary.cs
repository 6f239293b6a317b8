/*
 * Dialog that lays out name/value label pairs in rows, using nextY as a cursor that each row and
 * each AddSpace call advances by 20 pixels.
 */
using System.Windows.Forms;

using ParaLab.Properties;

namespace ParaLab
{
    public partial class FormSummary : Form
    {
        private int nextY = 20;

        public FormSummary()
        {
            InitializeComponent();
        }

        public void AddElement(SummaryElement element)
        {
            Label name = new Label();
            name.AutoSize = true;
            name.Location = new System.Drawing.Point(15, nextY);
            name.Text = element.Name + ":";

            this.Controls.Add(name);

            Label value = new Label();
            value.AutoSize = true;
            // Names start at x = 15 and values at x = 200, so all values line up in one column.
            value.Location = new System.Drawing.Point(200, nextY);
            value.Text = element.Value;

            this.Controls.Add(value);

            AddSpace();
        }

        public void AddSpace()
        {
            nextY += 20;
        }
    }
}
