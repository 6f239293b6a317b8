/*
 * Models a ring of 2 to 25 computers, each linked to its index neighbours, with the last joined
 * back to the first, and places them evenly on a circle around the area's centre. GetCoreLength
 * sizes a core cell so that about half the computers' footprints fit across each axis.
 * CalculateLocations uses that size to set the circle's radius.
 */
using System;
using System.Drawing;
using PlotComponents;
using PlotComponentsGDI;

namespace ParaLab
{
    [Serializable]
    public class RingTopology : Topology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.RingTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.RingTopologyDescription; }
        }

        public override bool IsArbitraryNumComputers
        {
            get { return true; }
        }

        public override int DefaultNumComputers
        {
            get { return 5; }
        }

        public override int MinNumComputers
        {
            get { return 2; }
        }

        public override int MaxNumComputers
        {
            get { return 25; }
        }

        public override Bitmap TopologyPicture
        {
            get { return Properties.Resources.RingTopologyImage; }
        }

        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.RingTopologyButton1Image;
                result[1] = Properties.Resources.RingTopologyButton1SelectedImage;
                result[2] = Properties.Resources.RingTopologyButton2Image;
                result[3] = Properties.Resources.RingTopologyButton2SelectedImage;
                result[4] = Properties.Resources.RingTopologyButton3Image;
                result[5] = Properties.Resources.RingTopologyButton3SelectedImage;
                result[6] = Properties.Resources.RingTopologyButton4Image;
                result[7] = Properties.Resources.RingTopologyButton4SelectedImage;
                return result;
            }
        }

        public RingTopology() : base()
        {
            StandardNumComputers.Add(2);
            StandardNumComputers.Add(5);
            StandardNumComputers.Add(8);
            StandardNumComputers.Add(16);
            base.NumComputers = DefaultNumComputers;
        }

        public override bool AreComputersLinked(int computer1, int computer2)
        {
            if (computer1 == computer2)
                return false;

            // A difference of NumComputers - 1 closes the ring: with five computers, 0 and 4 are
            // linked. With two computers, both tests match the same pair.
            return (Math.Abs(computer1 - computer2) == 1
                || Math.Abs(computer1 - computer2) == NumComputers - 1);
        }

        #region расчет координат
        public override void CalculateLocations(Rectangle rect)
        {
            Point center = new Point(rect.Width / 2, rect.Height / 2);
            int rectSide = (rect.Width < rect.Height ? rect.Width : rect.Height);
            // Leaves four cores of clearance inside the shorter side, but never goes below one
            // computer width.
            int radius = rectSide / 2 - GetCoreLength(rect) * 4;
            if (radius <= GetCoreLength(rect) * GetMaxComputerWidthInCores())
                radius = GetCoreLength(rect) * GetMaxComputerWidthInCores();
            ComputerLocations.Clear();
            // Computer k sits at angle 2πk/N from the positive x-axis. Screen y grows downward, so
            // k runs clockwise, and four computers land right, bottom, left and top.
            for (int k = 0; k < NumComputers; k++)
            {
                int x = center.X + (int)(radius * Math.Cos(2.0 * Math.PI * k / NumComputers));
                int y = center.Y + (int)(radius * Math.Sin(2.0 * Math.PI * k / NumComputers));
                ComputerLocations.Add(new Point(x, y));
            }
        }
        #endregion

        #region width and height is defined as a minimum of all network's widths and heights
        public override int GetCoreLength(Rectangle rect)
        {
            double width = 0, height = 0;
            // 2 because of the seam (one "normal" seam, another twice as much as "normal" because of service information seam)
            // filler here - space between plots
            double halfNumComputers = Math.Floor((NumComputers + 1.0) / 2.0);
            if (NumComputers == 2)
            {
                width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 2.0 + 5.0;
                height = GetMaxComputerHeightInCores() + GetMargin() * 6.0 + 4.0;
            }
            else
            {
                // halfNumComputers footprints plus two cores per gap: five computers with a 6-core
                // footprint need 6 × 3 + 4 × 2 = 26 cores.
                width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * halfNumComputers + (halfNumComputers + 1.0) * 2.0;
                height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * halfNumComputers + (halfNumComputers + 1.0) * 2.0;
            }
            return Math.Min((int)(rect.Width / width), (int)(rect.Height / height));
        }
        #endregion
    }
}
