/*
 * Models a complete graph of 2 to 16 computers, where every computer is linked with every other,
 * and places them evenly on a circle around the area's centre, as the ring does. GetCoreLength
 * sizes a core cell so that about half the computers' footprints fit across each axis.
 */
using System;
using System.Drawing;

namespace ParaLab
{
    [Serializable]
    public class CompleteGraphTopology : Topology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.CompleteGraphTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.CompleteGraphTopologyDescription; }
        }

        public override bool IsArbitraryNumComputers
        {
            get { return true; }
        }

        public override int DefaultNumComputers
        {
            get { return 4; }
        }

        public override int MinNumComputers
        {
            get { return 2; }
        }

        public override int MaxNumComputers
        {
            get { return 16; }
        }

        public override Bitmap TopologyPicture
        {
            get { return Properties.Resources.CompleteGraphTopologyImage; }
        }

        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.CompleteGraphTopologyButton1Image;
                result[1] = Properties.Resources.CompleteGraphTopologyButton1SelectedImage;
                result[2] = Properties.Resources.CompleteGraphTopologyButton2Image;
                result[3] = Properties.Resources.CompleteGraphTopologyButton2SelectedImage;
                result[4] = Properties.Resources.CompleteGraphTopologyButton3Image;
                result[5] = Properties.Resources.CompleteGraphTopologyButton3SelectedImage;
                result[6] = Properties.Resources.CompleteGraphTopologyButton4Image;
                result[7] = Properties.Resources.CompleteGraphTopologyButton4SelectedImage;
                return result;
            }
        }

        public CompleteGraphTopology() : base()
        {
            StandardNumComputers.Add(2);
            StandardNumComputers.Add(4);
            StandardNumComputers.Add(8);
            StandardNumComputers.Add(16);
            base.NumComputers = DefaultNumComputers;
        }

        public override bool AreComputersLinked(int computer1, int computer2)
        {
            return computer1 != computer2;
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
            for (int k = 0; k < NumComputers; k++)
            {
                int x = center.X + (int)(radius * Math.Cos(2.0 * Math.PI * k / NumComputers));
                int y = center.Y + (int)(radius * Math.Sin(2.0 * Math.PI * k / NumComputers));
                ComputerLocations.Add(new Point(x, y));
            }
        }
        #endregion

        #region length определяется по минимуму из width и height
        public override int GetCoreLength(Rectangle rect)
        {
            double width = 0, height = 0;
            double tmp = Math.Floor(NumComputers + 1.0) / 2.0;
            if (NumComputers == 2)
            {
                width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 2.0 + 5.0;
                height = GetMaxComputerHeightInCores() + GetMargin() * 6.0 + 4.0;
            }
            else
            {
                width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * tmp + (tmp + 1.0) * 2.0;
                height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * tmp + (tmp + 1.0) * 2.0;
            }
            return Math.Min((int)(rect.Width / width), (int)(rect.Height / height));
        }
        #endregion
    }
}
