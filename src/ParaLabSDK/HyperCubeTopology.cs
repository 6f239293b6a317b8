/*
 * Models a hypercube of 2, 4, 8 or 16 computers: which pairs are linked, an order of cores that
 * follows the links, and where each computer is drawn. GetCoreLength turns the drawing area into
 * the side of one core cell. CalculateLocations uses that size to fill the inherited
 * ComputerLocations list, placing 2 or 4 computers as a line or square and 8 or 16 as one or two
 * projected cubes from CalculateCubeLocations. Two computers are linked exactly when their indices
 * differ in one bit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PlotComponents;
using PlotComponentsGDI;

namespace ParaLab
{
    [Serializable]
    public class HyperCubeTopology : Topology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.HyperCubeTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.HyperCubeTopologyDescription; }
        }

        /// <summary>
        /// Only powers of two are offered; GetNearestValidNumComputers snaps other counts to one.
        /// </summary>
        public override bool IsArbitraryNumComputers
        {
            get { return false; }
        }

        public override int DefaultNumComputers
        {
            get { return 8; }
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
            get { return Properties.Resources.HyperCubeTopologyImage; }
        }

        /// <summary>
        /// Four pairs: each normal image is followed by its selected image.
        /// </summary>
        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.HyperCubeTopologyButton1Image;
                result[1] = Properties.Resources.HyperCubeTopologyButton1SelectedImage;
                result[2] = Properties.Resources.HyperCubeTopologyButton2Image;
                result[3] = Properties.Resources.HyperCubeTopologyButton2SelectedImage;
                result[4] = Properties.Resources.HyperCubeTopologyButton3Image;
                result[5] = Properties.Resources.HyperCubeTopologyButton3SelectedImage;
                result[6] = Properties.Resources.HyperCubeTopologyButton4Image;
                result[7] = Properties.Resources.HyperCubeTopologyButton4SelectedImage;
                return result;
            }
        }

        public HyperCubeTopology() : base()
        {
            StandardNumComputers.Add(2);
            StandardNumComputers.Add(4);
            StandardNumComputers.Add(8);
            StandardNumComputers.Add(16);
            base.NumComputers = DefaultNumComputers;
        }

        /// <summary>
        /// формирует число, соответствующее номеру компьютера в последовательности Грея
        /// </summary>
        /// <param name="core"></param>
        /// <param name="dimension"></param>
        /// <returns></returns>
        protected static int GrayCode(int core, int dimension)
        {
            // Builds the reflected Gray code recursively. The lower half of the 2^dimension range
            // keeps its code from one dimension less; the upper half mirrors into the lower half
            // and adds the top bit. For dimension 3, inputs 0 to 7 give 0, 1, 3, 2, 6, 7, 5, 4.
            // For example, 5 gives 4 + GrayCode(8 - 5 - 1 = 2, 2) = 4 + 3 = 7.
            if (core == 0 || core == 1 || dimension == 1)
                return core;
            else
                if (core < Math.Pow(2, dimension - 1))
                    return GrayCode(core, dimension - 1);
                else
                    return (int)Math.Pow(2,dimension - 1)
                        + GrayCode((int)Math.Pow(2,dimension) - core - 1, dimension - 1);
        }

        public override int GetNearestValidNumComputers(int numComputers)
        {
            // Doubles up to the first power of two not below numComputers, then returns it or the
            // power below, whichever is nearer, and a tie goes down. For 6 the search reaches 8,
            // and 8 - 6 = 2 is not less than 6 - 4 = 2, so it returns 4; 7 returns 8. The result
            // is not capped here, so 30 gives 32.
            int result = 1;
            while (result < numComputers) result *= 2;

            if (result - numComputers < numComputers - result / 2)
                return result;
            else
                return result / 2;
        }

        public override bool AreComputersLinked(int computer1, int computer2)
        {
            if (computer1 == computer2)
                return false;

            // Every edge of a four-dimensional cube, each listed once. The table does not depend
            // on NumComputers, because the edges among indices below 2, 4 or 8 form the smaller
            // cubes; for four computers those are 0-1, 0-2, 1-3 and 2-3.
            int[,] links =
            {
                {0,1},{0,2},{0,4},      // верхний правый куб
                {3,1},{3,2},{3,7},
                {5,1},{5,4},{5,7},
                {6,2},{6,4},{6,7},

                {8,9},{8,10},{8,12},    // верхний левый куб
                {11,9},{11,10},{11,15},
                {13,9},{13,12},{13,15},
                {14,10},{14,12},{14,15},

                {0,8},{1,9},{2,10},     // соединения
                {3,11},{4,12},{5,13},
                {6,14},{7,15}
            };

            // Each pair is tested in both orders, so argument order does not matter; indices
            // outside 0 to 15 give false.
            for (int i = 0; i < links.GetLength(0); i++)
                if ((links[i, 0] == computer1 && links[i, 1] == computer2) ||
                    (links[i, 0] == computer2 && links[i, 1] == computer1))
                    return true;

            return false;
        }

        public override int[] GetFarmSequence()
        {
            List<int> sequence = new List<int>();
            int dimension = (int)(Math.Log(NumComputers, 2));
            int computerInOrder;
            // Visiting computers in Gray-code order makes consecutive ones linked, and each one's
            // cores are appended from GetMinCoreByComputer onward; four computers give the order
            // 0, 1, 3, 2.
            for (int computer = 0; computer < NumComputers; computer++)
            {
                computerInOrder = GrayCode(computer, dimension);
                for (int i = 0; i < GetComputer(computerInOrder).NumCores; i++)
                    sequence.Add(GetMinCoreByComputer(computerInOrder) + i);
            }
            return sequence.ToArray();
        }

        #region расчет координат
        /// <summary>
        /// Subtracts one computer footprint per axis from the area length, takes the smaller
        /// remainder, and divides by 1.5 because the projected cube spans one and a half sides on
        /// each axis. An area of 600 with a core of 10 and footprints of 6 and 9 cores leaves 540
        /// and 510, giving 340.
        /// </summary>
        private int GetCubeLength(int areaLength, int coreLength)
        {
            return (int)(Math.Min(
                areaLength - coreLength * (GetMaxComputerWidthInCores() + GetMargin() * 2.0),
                areaLength - coreLength * (GetMaxComputerHeightInCores() + GetMargin() * 6.0)) / 1.5);
        }

        /// <summary>
        /// Returns eight centres. Adding 1 to an index shifts its point half a side left and down,
        /// adding 2 shifts it one side right, and adding 4 one side up, so indices one bit apart
        /// are joined by cube edges.
        /// </summary>
        private List<Point> CalculateCubeLocations(Rectangle rect, int coreLength)
        {
            List<Point> result = new List<Point>();

            int cubeLength = GetCubeLength(
                Math.Min(rect.Width, rect.Height), coreLength);

            // x0 and y0 keep half a footprint clear, because the leftmost point is x0 - cubeLength
            // / 2 and the topmost is y0 - cubeLength.
            int x0 = (int)(coreLength * (
                GetMaxComputerWidthInCores() + GetMargin() * 2.0)
                / 2.0)
                + cubeLength / 2;

            int y0 = (int)(coreLength * (
                GetMaxComputerHeightInCores() + GetMargin() * 6.0)
                / 2.0)
                + cubeLength;

            result.Add(new Point(x0, y0));
            result.Add(new Point(result[0].X - cubeLength / 2, result[0].Y + cubeLength / 2));
            result.Add(new Point(result[0].X + cubeLength, result[0].Y));
            result.Add(new Point(result[1].X + cubeLength, result[1].Y));
            result.Add(new Point(result[0].X, result[0].Y - cubeLength));
            result.Add(new Point(result[1].X, result[1].Y - cubeLength));
            result.Add(new Point(result[2].X, result[2].Y - cubeLength));
            result.Add(new Point(result[3].X, result[3].Y - cubeLength));

            for (int i = 0; i < 8; i++)
                result[i] = new Point(result[i].X + rect.X, result[i].Y + rect.Y);

            return result;
        }

        public override void CalculateLocations(Rectangle rect)
        {
            Point center = new Point(rect.Width / 2, rect.Height / 2);
            int coreLength = GetCoreLength(rect);
            int x0 = (GetMaxComputerWidthInCores() / 2 + 1) * coreLength; // отступ по горизонтали
            int y0 = (GetMaxComputerHeightInCores() / 2 + 1) * coreLength; // отступ по вертикали
            // The list is cleared first, so a count without a case leaves no locations.
            ComputerLocations.Clear();
            switch (NumComputers)
            {
                case 2:
                    ComputerLocations.Add(new Point(x0, center.Y));
                    ComputerLocations.Add(new Point(rect.Width - x0, center.Y));
                    break;
                case 3:
                    break;
                case 4:
                    // 0 is bottom-left, 1 top-left, 2 bottom-right and 3 top-right, so the linked
                    // pairs form the square's sides.
                    ComputerLocations.Add(new Point(x0, rect.Height - y0));
                    ComputerLocations.Add(new Point(x0, y0));
                    ComputerLocations.Add(new Point(rect.Width - x0, rect.Height - y0));
                    ComputerLocations.Add(new Point(rect.Width - x0, y0));
                    break;
                case 8:
                    // Replaces the list with one cube inside the area shrunk by one core per side.
                    ComputerLocations = CalculateCubeLocations(new Rectangle(
                        coreLength, coreLength,
                        rect.Width - 2 * coreLength, rect.Height - 2 * coreLength),
                        coreLength);
                    break;
                case 16: // размер области - половина области для одного куба
                    // Each cube gets a square of side min(width / 2.2, height), so two fit side by
                    // side. The first cube must be added first: it supplies indices 0 to 7, and
                    // the second cube, which supplies 8 to 15, is placed three cores right of
                    // ComputerLocations[2], one of the first cube's rightmost points.
                    int cubeAreaSide = (int)Math.Min(rect.Width / 2.2, rect.Height);
                    int cubeLength = GetCubeLength(cubeAreaSide, coreLength);

                    ComputerLocations.AddRange(CalculateCubeLocations(new Rectangle(
                        coreLength, coreLength * 5,
                        cubeAreaSide, cubeAreaSide), 
                        coreLength));
                    ComputerLocations.AddRange(CalculateCubeLocations(new Rectangle(
                        ComputerLocations[2].X + coreLength * 3, cubeLength + coreLength * 3,
                        cubeAreaSide, cubeAreaSide), 
                        coreLength));
                    break;
            }
        }
        #endregion

        #region length определяются по минимумам
        public override int GetCoreLength(Rectangle rect)
        {
            // Sums the layout's extent in core units (footprints and margins times a layout
            // factor, plus seams). For eight computers with a 6-core footprint, the width is 6 ×
            // 4.5 + 2 = 29, so a 580-pixel area gives 20.
            double width = 0, height = 0;
            // 2 because of the seam (one "normal" seam, another twice as much as "normal" because of service information seam)
            // filler here - space between plots
            switch (NumComputers)
            {
                case 2:
                    width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 2.0 + 3.0;
                    height = GetMaxComputerHeightInCores() + GetMargin() * 6.0 + 2.0;
                    break;
                case 4:
                    width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 2.0 + 3.0;
                    height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * 2.0 + 2.0;
                    break;
                case 8:
                    width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 4.5 + 2.0;
                    height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * 4.5 + 2.0;
                    break;
                case 16:
                    width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * 7.0 + 3.0;
                    height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * 7.0 + 3.0;
                    break;
                case 3: // so there are no compiler warnings
                    break;
            }
            // Each axis is truncated separately and the smaller result wins, so the layout fits
            // both ways.
            return Math.Min((int)(rect.Width / width), (int)(rect.Height / height));
        }
        #endregion
    }
}
