using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Shows the pictures of the iterations of one core, one picture for each iteration made.
    /// </summary>
    public partial class FormIterationPictures : Form
    {
        /// <summary>
        /// The shown core; -1 when no core is chosen.
        /// </summary>
        private int core;
        /// <summary>
        /// The pictures of every core, one list for each core, appended at each step.
        /// </summary>
        private List<List<Bitmap>> iterationPictures;

        public FormIterationPictures()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the core and the pictures to show and shows them.
        /// </summary>
        public void Init(int core, List<List<Bitmap>> iterationPictures)
        {
            this.core = core;
            this.iterationPictures = iterationPictures;

            flowLayoutPanelPictures.Controls.Clear();
            RefreshIterationPictures();
        }

        /// <summary>
        /// Adds the pictures that were appended to the core's list since the last refresh.
        /// </summary>
        public void RefreshIterationPictures()
        {
            if (core < 0 || core >= iterationPictures.Count)
                return;

            List<Bitmap> pictures = iterationPictures[core];
            for (int i = flowLayoutPanelPictures.Controls.Count; i < pictures.Count; ++i)
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.Image = pictures[i];
                pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                flowLayoutPanelPictures.Controls.Add(pictureBox);
            }
        }
    }
}
