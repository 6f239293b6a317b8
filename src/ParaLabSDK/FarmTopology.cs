/*
 * Models a farm of 2 to 10 computers in a line, where each computer is linked only to the ones
 * next to it by index, and places them evenly on one horizontal row. GetCoreLength sizes a core
 * cell so that every footprint plus the gaps fits across and a single footprint fits vertically.
 * CalculateLocations uses that size to set the two outer centres and spaces the rest between them.
 */
using System;
using System.Drawing;

namespace ParaLab
{
    [Serializable]
    public class FarmTopology : Topology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.FarmTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.FarmTopologyDescription; }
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
            get { return 10; }
        }

        public override Bitmap TopologyPicture
        {
            get { return Properties.Resources.FarmTopologyImage; }
        }

        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.FarmTopologyButton1Image;
                result[1] = Properties.Resources.FarmTopologyButton1SelectedImage;
                result[2] = Properties.Resources.FarmTopologyButton2Image;
                result[3] = Properties.Resources.FarmTopologyButton2SelectedImage;
                result[4] = Properties.Resources.FarmTopologyButton3Image;
                result[5] = Properties.Resources.FarmTopologyButton3SelectedImage;
                result[6] = Properties.Resources.FarmTopologyButton4Image;
                result[7] = Properties.Resources.FarmTopologyButton4SelectedImage;
                return result;
            }
        }

        public FarmTopology() : base()
        {
            StandardNumComputers.Add(2);
            StandardNumComputers.Add(4);
            StandardNumComputers.Add(8);
            StandardNumComputers.Add(10);
            base.NumComputers = DefaultNumComputers;
        }

        public override bool AreComputersLinked(int computer1, int computer2)
        {
            if (computer1 == computer2)
                return false;

            // Only indices one apart are linked, so the first and last are not; of four computers,
            // 0 and 3 are unlinked.
            return (Math.Abs(computer1 - computer2) == 1);
        }

        #region расчет координат
        public override void CalculateLocations(Rectangle rect)
        {
            Point center = new Point(rect.Width / 2, rect.Height / 2);
            // The outer centres sit half the widest computer plus one core in from each side.
            int xLeft = (GetMaxComputerWidthInCores() / 2 + 1) * GetCoreLength(rect);
            int xRight = rect.Width - xLeft;
            ComputerLocations.Clear();
            // Multiplies before the integer division. With four computers, xLeft = 40 and
            // xRight = 360, this gives 40, 146, 253 and 360. The divisor NumComputers - 1 needs at
            // least two computers.
            for (int i = 0; i < NumComputers; i++)
                ComputerLocations.Add(new Point(xLeft + (xRight - xLeft) * i / (NumComputers - 1), center.Y));
        }
        #endregion

        #region length определяется по минимуму из width и heigh (самыми узкими и низкими компьютерами сетки)
        public override int GetCoreLength(Rectangle rect)
        {
            double width = 0, height = 0;
            // 2 because of the seam (one "normal" seam, another twice as much as "normal" because of service information seam)
            // filler here - space between plots
            width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * NumComputers + (NumComputers + 1);
            height = GetMaxComputerHeightInCores() + GetMargin() * 6.0 + 2.0;
            return Math.Min((int)(rect.Width / width), (int)(rect.Height / height));
        }
        #endregion
    }
}
