/*
 * Models a square mesh of 4, 9, 16 or 25 computers, each linked to its neighbours in the same row
 * or column, and places them on a grid: computer i sits in row i / side and column i % side.
 * The static helpers lay the cores of a task on a square mesh for the mesh methods. They take the
 * task's totals, the number of computers and the number of cores of the whole system, all
 * computers having the same number of cores, numbered computer by computer. Each computer of the
 * computer mesh gives a square block of its first cores, so mesh neighbours are on one computer or
 * on linked computers; cores that do not fit in the block are outside the mesh.
 */
using System;
using System.Drawing;

namespace ParaLab
{
    [Serializable]
    public class MeshTopology : Topology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.MeshTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.MeshTopologyDescription; }
        }

        /// <summary>
        /// Only square numbers are offered; GetNearestValidNumComputers snaps other counts to one.
        /// </summary>
        public override bool IsArbitraryNumComputers
        {
            get { return false; }
        }

        public override int DefaultNumComputers
        {
            get { return 9; }
        }

        public override int MinNumComputers
        {
            get { return 4; }
        }

        public override int MaxNumComputers
        {
            get { return 25; }
        }

        public override Bitmap TopologyPicture
        {
            get { return Properties.Resources.MeshTopologyImage; }
        }

        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.MeshTopologyButton1Image;
                result[1] = Properties.Resources.MeshTopologyButton1SelectedImage;
                result[2] = Properties.Resources.MeshTopologyButton2Image;
                result[3] = Properties.Resources.MeshTopologyButton2SelectedImage;
                result[4] = Properties.Resources.MeshTopologyButton3Image;
                result[5] = Properties.Resources.MeshTopologyButton3SelectedImage;
                result[6] = Properties.Resources.MeshTopologyButton4Image;
                result[7] = Properties.Resources.MeshTopologyButton4SelectedImage;
                return result;
            }
        }

        public MeshTopology() : base()
        {
            StandardNumComputers.Add(4);
            StandardNumComputers.Add(9);
            StandardNumComputers.Add(16);
            StandardNumComputers.Add(25);
            base.NumComputers = DefaultNumComputers;
        }

        /// <summary>
        /// The number of computers in a row (and in a column) of the mesh.
        /// </summary>
        private int ComputerSide
        {
            get { return (int)Math.Sqrt(NumComputers); }
        }

        public override int GetNearestValidNumComputers(int numComputers)
        {
            // Rounding the root gives the nearest square: for 6 the root 2.45 gives 4, for 7 the
            // root 2.65 gives 9.
            int side = (int)Math.Round(Math.Sqrt(numComputers));
            return side * side;
        }

        public override bool AreComputersLinked(int computer1, int computer2)
        {
            int side = ComputerSide;
            int row1 = computer1 / side, column1 = computer1 % side;
            int row2 = computer2 / side, column2 = computer2 % side;
            // Neighbours differ by one in exactly one of row and column; a computer is not linked
            // with itself.
            return (row1 == row2 && Math.Abs(column1 - column2) == 1)
                || (column1 == column2 && Math.Abs(row1 - row2) == 1);
        }

        #region расчет координат
        public override void CalculateLocations(Rectangle rect)
        {
            int side = ComputerSide;
            int coreLength = GetCoreLength(rect);
            // The outer centres sit half the widest (highest) computer plus one core in from each
            // side, and the others are spaced evenly between them.
            int x0 = (GetMaxComputerWidthInCores() / 2 + 1) * coreLength;
            int x1 = rect.Width - x0;
            int y0 = (GetMaxComputerHeightInCores() / 2 + 1) * coreLength;
            int y1 = rect.Height - y0;
            ComputerLocations.Clear();
            for (int i = 0; i < NumComputers; i++)
                ComputerLocations.Add(new Point(
                    x0 + (x1 - x0) * (i % side) / (side - 1),
                    y0 + (y1 - y0) * (i / side) / (side - 1)));
        }
        #endregion

        #region length определяется по минимуму из width и height
        public override int GetCoreLength(Rectangle rect)
        {
            int side = ComputerSide;
            // side footprints plus one core per gap on each axis.
            double width = (GetMaxComputerWidthInCores() + GetMargin() * 2.0) * side + (side + 1);
            double height = (GetMaxComputerHeightInCores() + GetMargin() * 6.0) * side + (side + 1);
            return Math.Min((int)(rect.Width / width), (int)(rect.Height / height));
        }
        #endregion

        #region cores on the mesh
        /// <summary>
        /// Gets the side of the square mesh of cores: the computer mesh side times the side of the
        /// largest square block of cores that one computer holds. One computer with one core gives
        /// 1; nine computers with one core each, or one with nine cores, give 3.
        /// </summary>
        /// <param name="numComputers">The number of computers in the system.</param>
        /// <param name="numCores">The number of cores in the whole system.</param>
        public static int GetSide(int numComputers, int numCores)
        {
            return (int)Math.Sqrt(numComputers) * (int)Math.Sqrt(numCores / numComputers);
        }

        /// <summary>
        /// Gets the core at a position of the mesh; row and column run from 0 to GetSide - 1.
        /// </summary>
        public static int GetCoreByRowColumn(int row, int column, int numComputers, int numCores)
        {
            int computerSide = (int)Math.Sqrt(numComputers);
            int blockSide = (int)Math.Sqrt(numCores / numComputers);
            int computer = (row / blockSide) * computerSide + column / blockSide;
            return computer * (numCores / numComputers) + (row % blockSide) * blockSide + column % blockSide;
        }

        /// <summary>
        /// Tells whether a core has a position on the mesh.
        /// </summary>
        public static bool IsCoreInMesh(int core, int numComputers, int numCores)
        {
            int row, column;
            return GetRowColumnByCore(core, numComputers, numCores, out row, out column);
        }

        /// <summary>
        /// Gets the mesh row of a core, or -1 for a core outside the mesh.
        /// </summary>
        public static int GetRowByCore(int core, int numComputers, int numCores)
        {
            int row, column;
            GetRowColumnByCore(core, numComputers, numCores, out row, out column);
            return row;
        }

        /// <summary>
        /// Gets the mesh column of a core, or -1 for a core outside the mesh.
        /// </summary>
        public static int GetColumnByCore(int core, int numComputers, int numCores)
        {
            int row, column;
            GetRowColumnByCore(core, numComputers, numCores, out row, out column);
            return column;
        }

        /// <summary>
        /// Gets the number of a core among the mesh cores, row by row from 0 to GetSide² - 1, or -1
        /// for a core outside the mesh.
        /// </summary>
        public static int GetOrdinalByCore(int core, int numComputers, int numCores)
        {
            int row, column;
            if (!GetRowColumnByCore(core, numComputers, numCores, out row, out column))
                return -1;
            return row * GetSide(numComputers, numCores) + column;
        }

        /// <summary>
        /// The inverse of GetCoreByRowColumn; gives -1, -1 and false for a core outside the mesh,
        /// including core -1 (no core).
        /// </summary>
        private static bool GetRowColumnByCore(int core, int numComputers, int numCores, out int row, out int column)
        {
            row = -1;
            column = -1;
            int computerSide = (int)Math.Sqrt(numComputers);
            int blockSide = (int)Math.Sqrt(numCores / numComputers);
            int coresPerComputer = numCores / numComputers;
            if (core < 0)
                return false;
            int computer = core / coresPerComputer;
            int local = core % coresPerComputer;
            if (computer >= computerSide * computerSide || local >= blockSide * blockSide)
                return false;
            row = (computer / computerSide) * blockSide + local / blockSide;
            column = (computer % computerSide) * blockSide + local % blockSide;
            return true;
        }
        #endregion
    }
}
