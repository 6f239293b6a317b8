/*
 * Draws one computer of an experiment's topology as a picture box holding core squares joined by
 * bus lines, and lets the user select a core by clicking. SetSizeAndLocateCores must run first: it
 * sizes the control from the core length the topology gives for Rect and fills coreLocations.
 * Painting, hit testing and GetDataVisualizationPath all read those locations. The selected core
 * is kept on the topology, not in the control, so a click sets or clears it there and then
 * refreshes the grandparent to redraw. Each core's inner content is drawn by the experiment task's
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// A PictureBox, so the chosen computer image is stretched behind the cores drawn on top of it.
    /// </summary>
    public class Computer : PictureBox
    {
        #region Internal variables

        /// <summary>
        /// Index of this computer in topology; every topology[computer] lookup uses it.
        /// </summary>
        private int computer;
        private Topology topology;
        /// <summary>
        /// Area handed to the topology to derive the core side length; layout, painting and hit
        /// testing each recompute the length from it.
        /// </summary>
        private System.Drawing.Rectangle rect;
        /// <summary>
        /// Top-left corner of each core square in client coordinates, keyed by the topology-wide
        /// core index starting at minCore.
        /// </summary>
        private Dictionary<int, Point> coreLocations;
        /// <summary>
        /// Callback from the experiment's task that fills a core's interior; it may be null, which
        /// OnPaint checks before calling it.
        /// </summary>
        private DrawCoreDataDelegate drawCoreData;
        /// <summary>
        /// Created by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        #endregion
        #region Properties

        /// <summary>
        /// Setting Rect does not move the cores, so call SetSizeAndLocateCores afterwards;
        /// otherwise OnPaint takes the core length from the new Rect but keeps the old locations.
        /// </summary>
        public System.Drawing.Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Makes the control of one computer of the experiment's topology; its size and core
        /// locations are set by SetSizeAndLocateCores.
        /// </summary>
        public Computer(int computer, Experiment experiment, System.Drawing.Rectangle rect)
        {
            InitializeComponent();

            this.computer = computer;
            this.topology = experiment.Topology;
            this.rect = rect;
            this.coreLocations = new Dictionary<int, Point>();
            this.drawCoreData = experiment.Task.DrawCoreData;

            // A computer with more than one core gets the multi-core picture, stretched to
            // whatever size SetSizeAndLocateCores later gives the control.
            BackgroundImage = topology[computer].NumCores > 1 ?
                Properties.Resources.ComputerMultiCoreImage : Properties.Resources.ComputerSingleCoreImage;
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        #endregion

        #region Computer<->Location transformations

        /// <summary>
        /// Sizes the control and places the cores in rows of at most four, with delta as the outer
        /// margin and deltaExt below a row for the bus lines OnPaint draws. Example with coreLength
        /// 40 and delta 8 (deltaExt 12), four cores on two processors: Width 80+16 = 96, Height
        /// 80+24+24 = 128. The lower row starts at y = 16+40+24 = 80 and ends at 120, leaving the
        /// 8-pixel margin below.
        /// </summary>
        public void SetSizeAndLocateCores()
        {
            int numProcessors = topology[computer].NumProcessors;
            int numCores = topology[computer].NumCores;
            // Cores of this computer are numbered consecutively from minCore, so entries are keyed
            // minCore, minCore+1 and so on.
            int minCore = topology.GetMinCoreByComputer(computer);
            int coreLength = topology.GetCoreLength(Rect);
            int delta = (int)(coreLength * topology.GetMargin());
            // The bus gap is one and a half margins; the same formula is repeated in
            // GetDataVisualizationPath and OnPaint, so all three must change together.
            int deltaExt = (int)(delta * 1.5);

            switch (numCores)
            {
                // A single core fills the whole control with no margin or bus space.
                case 1:
                    Width = coreLength;
                    Height = coreLength;

                    coreLocations[minCore] = new Point(0, 0);
                    break;

                case 2:
                    switch (numProcessors)
                    {
                        case 1:
                            Width = coreLength * 2 + delta * 2;
                            Height = coreLength + deltaExt + delta * 2;

                            coreLocations[minCore] = new Point(delta, delta);
                            coreLocations[minCore + 1] = new Point(delta + coreLength, delta);
                            break;

                        // Two processors with one core each stack the cores vertically in one
                        // column.
                        case 2:
                            Width = coreLength + delta * 2;
                            Height = coreLength * 2 + deltaExt + delta * 2;

                            coreLocations[minCore] = new Point(delta, delta);
                            coreLocations[minCore + 1] = new Point(delta, delta + coreLength + deltaExt);
                            break;
                    }
                    break;

                case 4:
                    switch (numProcessors)
                    {
                        case 1:
                            Width = coreLength * 4 + delta * 2;
                            Height = coreLength + deltaExt + delta * 2;

                            coreLocations[minCore] = new Point(delta, delta);
                            coreLocations[minCore + 1] = new Point(delta + coreLength, delta);
                            coreLocations[minCore + 2] = new Point(delta + coreLength * 2, delta);
                            coreLocations[minCore + 3] = new Point(delta + coreLength * 3, delta);
                            break;

                        case 2:
                            Width = coreLength * 2 + delta * 2;
                            Height = coreLength * 2 + deltaExt * 2 + delta * 3;

                            coreLocations[minCore] = new Point(delta, delta);
                            coreLocations[minCore + 1] = new Point(delta + coreLength, delta);
                            coreLocations[minCore + 2] = new Point(delta, delta * 2 + coreLength + deltaExt * 2);
                            coreLocations[minCore + 3] = new Point(delta + coreLength, delta * 2 + coreLength + deltaExt * 2);
                            break;
                    }
                    break;

                // Eight cores form two rows of four, one row per processor, like the four-core
                // two-processor case but twice as wide.
                case 8:
                    if (numProcessors == 2)
                    {
                        Width = coreLength * 4 + delta * 2;
                        Height = coreLength * 2 + deltaExt * 2 + delta * 3;

                        coreLocations[minCore] = new Point(delta, delta);
                        coreLocations[minCore + 1] = new Point(delta + coreLength, delta);
                        coreLocations[minCore + 2] = new Point(delta + coreLength * 2, delta);
                        coreLocations[minCore + 3] = new Point(delta + coreLength * 3, delta);

                        coreLocations[minCore + 4] = new Point(delta, delta * 2 + coreLength + deltaExt * 2);
                        coreLocations[minCore + 5] = new Point(delta + coreLength, delta * 2 + coreLength + deltaExt * 2);
                        coreLocations[minCore + 6] = new Point(delta + coreLength * 2, delta * 2 + coreLength + deltaExt * 2);
                        coreLocations[minCore + 7] = new Point(delta + coreLength * 3, delta * 2 + coreLength + deltaExt * 2);
                    }
                    else
                    {
                    }
                    break;

                case 3:
                    break;
            }

            // GDI+ draws a one-pixel rectangle outline up to x + width, so the extra pixel keeps
            // the right and bottom edges of squares touching the border inside the control.
            Width += 1;
            Height += 1;
        }

        /// <summary>
        /// Returns a polyline in this control's coordinates running between two core centres, or
        /// between a core and the control's centre when the other index is -1. Any index other than
        /// -1 must be a key set by SetSizeAndLocateCores, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public List<Point> GetDataVisualizationPath(int coreFrom, int coreTo)
        {
            List<Point> res = new List<Point>();
            int numProcessors = topology[computer].NumProcessors;
            int numCores = topology[computer].NumCores;
            int coreLength = topology.GetCoreLength(Rect);
            int delta = (int)(coreLength * topology.GetMargin());
            int deltaExt = (int)(delta * 1.5);
            int y, y1;

            if (coreTo == -1)
            {
                res.Add(new Point(coreLocations[coreFrom].X + coreLength / 2, coreLocations[coreFrom].Y + coreLength / 2));
                res.Add(new Point(Width / 2, Height / 2));
                return res;
            }
            else if (coreFrom == -1)
            {
                res.Add(new Point(Width / 2, Height / 2));
                res.Add(new Point(coreLocations[coreTo].X + coreLength / 2, coreLocations[coreTo].Y + coreLength / 2));
                return res;
            }
            else if (numProcessors == 2 && numCores == 2)
            {
                res.Add(new Point(coreLocations[coreFrom].X + coreLength / 2, coreLocations[coreFrom].Y + coreLength / 2));
                res.Add(new Point(coreLocations[coreTo].X + coreLength / 2, coreLocations[coreTo].Y + coreLength / 2));
                return res;
            }
            else
                switch (numProcessors)
                {
                    // Single processor: down from the source centre to the bus level, along the
                    // bus by the index difference times coreLength, then up to the target centre.
                    // With coreLength 40 and delta 8, minCore to minCore+2 gives (28,28), (28,60),
                    // (108,60), (108,28); this relies on the cores sitting in one row in index
                    // order.
                    case 1:
                        res.Add(new Point(coreLocations[coreFrom].X + coreLength / 2, coreLocations[coreFrom].Y + coreLength / 2));
                        res.Add(new Point(res[0].X, delta + coreLength + deltaExt));
                        res.Add(new Point(res[1].X + (coreTo - coreFrom) * coreLength, res[1].Y));
                        res.Add(new Point(coreLocations[coreTo].X + coreLength / 2, coreLocations[coreTo].Y + coreLength / 2));
                        break;

                    case 2:
                        res.Add(new Point(coreLocations[coreFrom].X + coreLength / 2, coreLocations[coreFrom].Y + coreLength / 2));

                        // Each core's bus level depends on which half of the control it lies in:
                        // the upper bus sits deltaExt below the top row, and the lower one is
                        // measured the same distance up from the bottom.
                        y = coreLocations[coreFrom].Y < Height / 2 ?
                            delta + coreLength + deltaExt :
                            Height - (delta + coreLength + deltaExt);
                        y1 = coreLocations[coreTo].Y < Height / 2 ?
                            delta + coreLength + deltaExt :
                            Height - (delta + coreLength + deltaExt);

                        // The path goes down to the source's bus, across to the middle column,
                        // vertically to the target's bus, across to the target and then to its
                        // centre. Example with coreLength 40, delta 8 and four cores on two
                        // processors (Height 129, Width 97): minCore to minCore+3 gives (28,28),
                        // (28,60), (48,60), (48,69), (68,69), (68,100). For two cores on the same
                        // processor the middle vertical segment has zero length.
                        res.Add(new Point(res[0].X, y));
                        res.Add(new Point(Width / 2, y));
                        res.Add(new Point(Width / 2, y1));
                        res.Add(new Point(coreLocations[coreTo].X + coreLength / 2, y1));
                        // res[4] already has the target's x, so the last step is vertical.
                        res.Add(new Point(res[4].X, coreLocations[coreTo].Y + coreLength / 2));
                        break;
                }

            return res;
        }

        #endregion

        #region Computer event handling

        /// <summary>
        /// Hit-tests the click against each core square; a click on no core leaves SelectedCore at
        /// -1, clearing any selection.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int coreLength = topology.GetCoreLength(Rect);

            topology.SelectedCore = -1;

            foreach (KeyValuePair<int, Point> pair in coreLocations)
            {
                // Rectangle.Contains excludes the right and bottom edges, so a click exactly on
                // those lines misses the core.
                Rectangle rect = new Rectangle(pair.Value, new Size(coreLength, coreLength));

                if (rect.Contains(e.Location))
                {
                    topology.SelectedCore = pair.Key;
                    break;
                }
            }

            // Refreshing the grandparent instead of this control repaints its whole subtree, so
            // every control beneath it that draws from the shared selection is redrawn too.
            Parent.Parent.Refresh();

            base.OnMouseDown(e);
        }

        #endregion
        #region Computer drawing

        /// <summary>
        /// Paints the outline, then each core square with its task content, then the bus lines for
        /// the layout and finally the selection frame.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Pen blueThin = new Pen(Color.FromArgb(51, 94, 168));
            int coreLength = topology.GetCoreLength(Rect);
            int delta = (int)(coreLength * topology.GetMargin());
            int deltaExt = (int)(delta * 1.5);

            // Width - 1 and Height - 1 keep the one-pixel outline inside the client area.
            pe.Graphics.DrawRectangle(blueThin, 0, 0, Width - 1, Height - 1);

            foreach (KeyValuePair<int, Point> pair in coreLocations)
            {
                pe.Graphics.DrawRectangle(blueThin, pair.Value.X, pair.Value.Y, coreLength, coreLength);

                // The content rectangle is inset by 2 pixels on each side so it does not cover the
                // core's outline; the selected core is passed so the task can mark it.
                if (drawCoreData != null)
                    drawCoreData(pe.Graphics,
                                 new Rectangle(pair.Value.X + 2, pair.Value.Y + 2, coreLength - 4, coreLength - 4),
                                 pair.Key,
                                 topology.SelectedCore);
            }

            int numProcessors = topology[computer].NumProcessors;
            // x is the centre of the first core column and y the bottom of the top row; every stub
            // and bus below is offset from these two values.
            int x = delta + coreLength / 2;
            int y = delta + coreLength;

            // Switches on the number of laid-out cores, which equals numCores for the layouts
            // SetSizeAndLocateCores fills.
            switch (coreLocations.Count)
            {
                case 2:
                    switch (numProcessors)
                    {
                        case 1:
                            // Thin stubs run from each core's bottom edge down deltaExt to the
                            // bus, and the bus is then drawn 3 pixels wide. The pen width changes
                            // only after the stubs, so the order of these calls matters.
                            pe.Graphics.DrawLine(blueThin, x, y, x, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x + coreLength, y, x + coreLength, y + deltaExt);

                            blueThin.Width = 3;
                            pe.Graphics.DrawLine(blueThin, x, y + deltaExt, x + coreLength + 1, y + deltaExt);
                            break;

                        case 2: //core 0 - proc 0, core 1 - proc 1
                            // One thick segment joins the bottom of the upper core to the top of
                            // the lower one, which starts deltaExt below it.
                            blueThin.Width = 3;
                            pe.Graphics.DrawLine(blueThin, x, y, x, y + deltaExt);
                            break;
                    }
                    break;

                case 4:
                    switch (numProcessors)
                    {
                        case 1:
                            pe.Graphics.DrawLine(blueThin, x, y, x, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x + coreLength, y, x + coreLength, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x + coreLength * 2, y, x + coreLength * 2, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x + coreLength * 3, y, x + coreLength * 3, y + deltaExt);

                            blueThin.Width = 3;
                            pe.Graphics.DrawLine(blueThin, x, y + deltaExt, x + coreLength * 3 + 1, y + deltaExt);
                            break;

                        case 2:
                            pe.Graphics.DrawLine(blueThin, x, y, x, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x + coreLength, y, x + coreLength, y + deltaExt);

                            // The lower row's stubs run from its bus, delta below the upper bus,
                            // down to the top of the lower cores at y + deltaExt * 2 + delta.
                            pe.Graphics.DrawLine(blueThin, x, y + deltaExt + delta, x, y + deltaExt * 2 + delta);
                            pe.Graphics.DrawLine(blueThin, x + coreLength, y + deltaExt + delta, x + coreLength, y + deltaExt * 2 + delta);

                            blueThin.Width = 3;
                            pe.Graphics.DrawLine(blueThin, x, y + deltaExt, x + coreLength + 1, y + deltaExt);
                            pe.Graphics.DrawLine(blueThin, x, y + deltaExt + delta, x + coreLength + 1, y + deltaExt + delta);
                            // A short thick connector at the boundary between the two columns
                            // joins the upper and lower buses.
                            pe.Graphics.DrawLine(blueThin, delta + coreLength, y + deltaExt, delta + coreLength, y + deltaExt + delta);
                            break;
                    }
                    break;

                case 8:
                    if (numProcessors == 2)
                    {
                        pe.Graphics.DrawLine(blueThin, x, y, x, y + deltaExt);
                        pe.Graphics.DrawLine(blueThin, x + coreLength, y, x + coreLength, y + deltaExt);
                        pe.Graphics.DrawLine(blueThin, x + coreLength * 2, y, x + coreLength * 2, y + deltaExt);
                        pe.Graphics.DrawLine(blueThin, x + coreLength * 3, y, x + coreLength * 3, y + deltaExt);

                        pe.Graphics.DrawLine(blueThin, x, y + deltaExt + delta, x, y + deltaExt * 2 + delta);
                        pe.Graphics.DrawLine(blueThin, x + coreLength, y + deltaExt + delta, x + coreLength, y + deltaExt * 2 + delta);
                        pe.Graphics.DrawLine(blueThin, x + coreLength * 2, y + deltaExt + delta, x + coreLength * 2, y + deltaExt * 2 + delta);
                        pe.Graphics.DrawLine(blueThin, x + coreLength * 3, y + deltaExt + delta, x + coreLength * 3, y + deltaExt * 2 + delta);

                        blueThin.Width = 3;
                        pe.Graphics.DrawLine(blueThin, x, y + deltaExt, x + coreLength * 3 + 1, y + deltaExt);
                        pe.Graphics.DrawLine(blueThin, x, y + deltaExt + delta, x + coreLength * 3 + 1, y + deltaExt + delta);
                        // The connector sits at delta + coreLength * 2, the middle of the four
                        // columns, which matches the Width / 2 column that
                        // GetDataVisualizationPath routes through.
                        pe.Graphics.DrawLine(blueThin, delta + coreLength * 2, y + deltaExt, delta + coreLength * 2, y + deltaExt + delta);
                    }
                    else
                    {
                    }
                    break;

                case 3:
                    break;
            }

            // Only the control whose dictionary holds the selected core draws the frame, and -1
            // never matches a key. The frame is drawn last so the 2-pixel magenta outline covers
            // the blue one.
            if (coreLocations.ContainsKey(topology.SelectedCore))
            {
                Pen pinkThick = new Pen(Color.Magenta, 2);
                pe.Graphics.DrawRectangle(pinkThick, coreLocations[topology.SelectedCore].X, coreLocations[topology.SelectedCore].Y, coreLength, coreLength);
                pinkThick.Dispose();
            }
            blueThin.Dispose();

            base.OnPaint(pe);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the components container when disposing from code, then lets the PictureBox
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
