/*
 * Runs a band-parallel Gauss-Seidel relaxation of a square grid and drives its animated views.
 * GenerateInitData must run first: it builds Solution with a one-cell boundary ring and fills the
 * interior and the ring according to StartFill and BoundaryConditions. Start resets
 * CurrentEpsilon. Each MakeStep then sweeps the interior once, reading rows at the band edges
 * given by GetRowLocation from the previous sweep. It also records per-core operations and
 * neighbour exchanges, and stops on the tolerance or the iteration limit. DrawDataState and
 * DrawCoreData show the progress counters that MakeStep advances as growing dots, and the 3D view
 * splits Solution into per-core surfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ParaLab.Properties;
using PlotComponents;

namespace ParaLab
{
    [Serializable]
    public class GaussSeidelTask : DifferentialEquationTask
    {
        /// <summary>
        /// Shared by all instances, so random fills from several tasks draw from one sequence.
        /// </summary>
        protected static Random random = new Random();
        public override string MethodName
        {
            get
            {
                return Resources.MethodName;
            }
        }
        /// <summary>
        /// Builds a new array on every read, naming the five topologies this task offers.
        /// </summary>
        public override string[] Topologies
        {
            get
            {
                return new[] {
                    "CompleteGraphTopology", 
                    "FarmTopology",
                    "HyperCubeTopology",
                    "MeshTopology",
                    "RingTopology"
                };
            }
        }
        /// <summary>
        /// Reflects IsSolvedInternal, which MakeStep sets only when a run completes.
        /// </summary>
        public override bool IsSolved
        {
            get 
            { 
                return IsSolvedInternal;
            }
        }
        public override bool IsUsing2DVisualization
        {
            get { return true; }
        }
        public override bool IsUsing3DVisualization
        {
            get { return true; }
        }
        public override string IterationDescription
        {
            get 
            { 
                return Resources.CurrentPrecision + ": " + CurrentEpsilon.ToString("F5"); 
            }
        }
        public override bool IsNeedDescriptionAfterCompleting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Size of the 3x3 dot panel that DrawCoreData draws per core; MakeStep scales core
        /// progress against it.
        /// </summary>
        private int caclulatedDotsPerCore = 9;
        /// <summary>
        /// Largest dot count of one band in the 2D data view. It stays 0 until DrawDataState has
        /// drawn that view, so data-state progress stays 0 as well.
        /// </summary>
        private int caclulatedDotsPerCoreInAllDataState = 0;
        /// <summary>
        /// Progress values that MakeStep animates and the draw methods read, counted in dots
        /// against the two maxima above.
        /// </summary>
        private int calculatingProgressCore = 0;
        private int calculatingProgressDataState = 0;

        protected int SquareLength = 4;
        /// <summary>
        /// Grid of (DataCount+2)x(DataCount+2); rows and columns 0 and DataCount+1 are the fixed
        /// boundary, and MakeStep only rewrites indices 1..DataCount.
        /// </summary>
        protected double[,] Solution;
        /// <summary>
        /// Largest absolute change of any interior point in the latest sweep.
        /// </summary>
        protected double CurrentEpsilon;
        protected bool IsSolvedInternal;

        public GaussSeidelTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            // These two theme colours are the ends of the scale DrawSquare uses for values -25 and
            // 25.
            ColorTheme.Add("LightColor", new ColorThemeElement(Resources.LightColorName, Color.FromArgb(56, 168, 241)));
            ColorTheme.Add("DarkColor", new ColorThemeElement(Resources.DarkColorName, Color.FromArgb(0, 77, 115)));
        }

        protected static double GetRandomValue()
        {
            // Maps NextDouble's [0,1) onto [-25,25), the same range DrawSquare colours.
            return (random.NextDouble() - 0.5) * 50;
        }

        public override void GenerateInitData()
        {           
            // A fresh array is all zeros, so a StartFill other than Zero or Random leaves the
            // interior at 0.
            Solution = new double[DataCount + 2, DataCount + 2];
            for (int i = 1; i < DataCount + 1; i++)
            {
                for (int j = 1; j < DataCount + 1; j++)
                {
                    switch (StartFill)
                    {
                        case StartFillType.Zero:
                            Solution[i, j] = 0.0;
                            break;
                        case StartFillType.Random:
                            Solution[i, j] = GetRandomValue();
                            break;
                        default:
                            break;
                    }
                }
            }

            // One pass fills the whole ring: index i walks the top and bottom rows and the left
            // and right columns together. Corners are written twice, and the later write wins.
            for (int i = 0; i < DataCount + 2; i++)
            {
                switch (BoundaryConditions)
                {
                    case BoundaryConditionsType.Zero:
                        Solution[0, i] = 0.0;
                        Solution[DataCount + 1, i] = 0.0;
                        Solution[i, 0] = 0.0;
                        Solution[i, DataCount + 1] = 0.0;
                        break;
                    case BoundaryConditionsType.Arc:
                        // Arc puts the same parabola along every side: d=0 and d=1 give 25, d=0.25
                        // gives 0.5-2+1=-0.5, so -12.5, and d=0.5 gives 2-4+1=-1, so -25 in the
                        // middle.
                        double d = i / (DataCount + 1.0);
                        double d2 = 8.0 * d * d - 8 * d + 1;
                        Solution[0, i] = d2 * 25;
                        Solution[DataCount + 1, i] = d2 * 25;
                        Solution[i, 0] = d2 * 25;
                        Solution[i, DataCount + 1] = d2 * 25;
                        break;
                    case BoundaryConditionsType.Random:
                        Solution[0, i] = GetRandomValue();
                        Solution[DataCount + 1, i] = GetRandomValue();
                        Solution[i, 0] = GetRandomValue();
                        Solution[i, DataCount + 1] = GetRandomValue();
                        break;
                    default:
                        break;
                }
            }
        }
        public override void Start()
        {
            base.Start();
            // IterationDescription shows this as 100.00000 until the first MakeStep stores a
            // measured change.
            CurrentEpsilon = 100;
        }

        /// <summary>
        /// Returns the bounds {a, b} of the band core 'row' updates, rows a+1..b-1, where a and b
        /// are edge rows of the neighbouring bands. With DataCount=10 and NumCores=3 the step is 3:
        /// core 0 gets {0,3}, core 1 gets {2,6} after the decrement, and core 2 gets {5,11} because
        /// the last band always ends at DataCount+1.
        /// </summary>
        protected int[] GetRowLocation(int row)
        {
            int a = DataCount / NumCores * row;
            int b = DataCount / NumCores * (row + 1);
            if(a > 0)
            {
                a--;
            }
            if (row == NumCores - 1)
            {
                b = DataCount + 1;
            }
            return new int[] { a, b };
        }

        public override void MakeStep(Topology topology)
        {
            // Full copy taken before the sweep. Band-edge rows read the neighbouring band from it,
            // so each band sees other cores' values only as of the previous iteration, as after a
            // data exchange.
            double[,] prevSolution =new double[DataCount + 2, DataCount + 2];
            double norm = 0;
            for (int i = 0; i < DataCount + 2; i++)
            {
                for (int j = 0; j < DataCount + 2; j++)
                {
                    prevSolution[i, j] = Solution[i, j];
                }
            }
            int currRow = 0;
            int[] rowLocation = GetRowLocation(currRow);
            // Inside a band the sweep is true Gauss-Seidel: row i-1 and column j-1 already hold
            // this sweep's values.
            for (int i = 1; i <= DataCount; i++)
            {
                for (int j = 1; j <= DataCount; j++)
                {
                    double right = Solution[i + 1, j];
                    // Last row of the band: row i+1 belongs to the next band, so its value from
                    // before the sweep is used.
                    if(i == rowLocation[1] - 1)
                    {
                        right = prevSolution[i + 1, j];
                    }
                    double left = Solution[i - 1, j];
                    // First row of the band: row i-1 belongs to the previous band, so its old
                    // value is used; for core 0 that is the unchanging boundary row.
                    if (i == rowLocation[0] + 1)
                    {
                        left = prevSolution[i - 1, j];
                    }
                    double val = Solution[i, j];
                    // The new value is the mean of the four neighbours; for example, neighbours 4,
                    // 0, 2 and 6 give 3.
                    Solution[i, j] = 0.25 * (right + left + Solution[i, j - 1] + Solution[i, j + 1]);
                    // norm ends as the maximum absolute change of the sweep, which becomes
                    // CurrentEpsilon.
                    double local = Math.Abs(val - Solution[i, j]);
                    if (local > norm)
                    {
                        norm = local;
                    }
                }
                // Переход к следующему ядру.
                if(i == rowLocation[1] - 1)
                {
                    // After a band's last row the next core's bounds are loaded, so rowLocation
                    // always matches row i.
                    currRow++;
                    rowLocation = GetRowLocation(currRow);
                }
            }

            //обновление данных по количеству вычислений
            int currIter = Iteration % IterationOffset;
            // Progress restarts at the first iteration of each IterationOffset block.
            if (currIter == 1)
            {
                calculatingProgressCore = 0;
                calculatingProgressDataState = 0;
            }
            else
            {
                int prevProgressCore = calculatingProgressCore;
                // Example: IterationOffset=10 and currIter=5 give 5*9/10=4 lit core dots, up from
                // 4*9/10=3 on the step before.
                int currProgressCore = currIter * caclulatedDotsPerCore / IterationOffset;
                int prevProgressDataState = calculatingProgressDataState;
                int currProgressDataState = currIter * caclulatedDotsPerCoreInAllDataState / IterationOffset;
                // Steps through the larger of the two increments, interpolating both counters and
                // refreshing the view at each step so dots light one at a time. A zero divisor
                // skips the loop, which avoids dividing by zero.
                int divisor = Math.Max(currProgressCore - prevProgressCore,currProgressDataState - prevProgressDataState);
                if (divisor != 0)
                {
                    for (int i = 0; i <= divisor; i++)
                    {
                        calculatingProgressCore = Convert.ToInt32(prevProgressCore + i * Convert.ToDouble(currProgressCore - prevProgressCore) / divisor);
                        calculatingProgressDataState = Convert.ToInt32(prevProgressDataState + i * Convert.ToDouble(currProgressDataState - prevProgressDataState) / divisor);
                        RaiseVisualRefresh();
                    }
                }
                // The pause keeps the last frame visible. Both counters are then set exactly to
                // their targets, dropping any rounding from the interpolation.
                System.Threading.Thread.Sleep(50);
                calculatingProgressCore = currProgressCore;
                calculatingProgressDataState = currProgressDataState;
            }

            //обновление количества операций
            for (int i = 0; i < NumCores; i++)
            {
                // Each core is charged an equal share of the whole grid, boundary ring included;
                // for example, DataCount=10 and NumCores=4 give 144/4=36.
                OperationCounts[i] = Convert.ToDouble((DataCount + 2) * (DataCount + 2)) / NumCores;
            }
            CalculateStepTimeCalculations(topology);

            // Cores adjacent in the farm sequence swap one boundary row of DataCount+2 values in
            // each direction. That gives 2*(NumCores-1) pairs, and none for a single core.
            int[] farmSeq = topology.GetFarmSequence();
            ExchangePairs.Clear();
            for (int i = 0; i < NumCores - 1; i++)
            {
                //Send
                ExchangePairs.Add(new DataExchangePair(farmSeq[i], farmSeq[i + 1], DataCount + 2));
                //Recv
                ExchangePairs.Add(new DataExchangePair(farmSeq[i + 1], farmSeq[i], DataCount + 2));
            }
            CalculateStepTimeDataExchange(topology);
            if (IsNeedDataExchangeVisualization)
            {
                RaiseDataExchange();
            }

            CurrentEpsilon = norm;
            Iteration++;
            // Reaching MaxIterations ends the run without marking it solved; only reaching Epsilon
            // sets IsSolvedInternal true.
            IsCompleted = Iteration > MaxIterations || CurrentEpsilon <= Epsilon;
            if (IsCompleted)
            {
                IsSolvedInternal = CurrentEpsilon <= Epsilon;
            }
        }

        public override double GetSequentialTime(double corePower)
        {
            return 0;
        }

        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                switch (DataVisualizationType)
                {
                    case PlotType.TwoDimensional:
                        if (plotBuilder != null)
                        {
                            plotBuilder.Visible = false;
                        }
                        // 2D view: one horizontal band per core in its standard colour, holding a
                        // grid of rect.Width/12 by bandHeight/12 dots. For example, a 240x120 rect
                        // with 2 cores gives 20x5=100 dots per band, which becomes the data-state
                        // maximum.
                        double hPartHeight = Convert.ToDouble(rect.Height) / NumCores;
                        int dotW = rect.Width / 12;
                        double prevStateY = rect.Y;
                        for(int i = 0; i < NumCores; i++)
                        {
                            double currStateY = prevStateY + hPartHeight;
                            int partDotH = Convert.ToInt32((currStateY - prevStateY) / 12);
                            caclulatedDotsPerCoreInAllDataState = Math.Max(partDotH * dotW, caclulatedDotsPerCoreInAllDataState);
                            Rectangle stateRect = new Rectangle(rect.Left, Convert.ToInt32(prevStateY), rect.Width, Convert.ToInt32(currStateY - prevStateY));
                            using (SolidBrush brush = new SolidBrush(Tools.GetStandardColor(i)))
                                g.FillRectangle(brush, stateRect);
                            DrawCalcEmulationDots(g, stateRect, dotW, partDotH, calculatingProgressDataState, caclulatedDotsPerCoreInAllDataState);
                            prevStateY = currStateY;
                        }
                        break;
                    case PlotType.ThreeDimensional:
                        plotBuilder.Visible = true;
                        // Removes each core's surface from the previous draw before fresh ones are
                        // added.
                        for (int i = 0; i < NumCores; i++)
                        {
                            if (plotBuilder.IsExistingPlot("CurrentSolution" + i.ToString()))
                            {
                                plotBuilder.RemovePlot("CurrentSolution" + i.ToString());
                            }
                        }
                        for (int i = 0; i < NumCores; i++)
                        {
                            // Rows iStart..iEnd inclusive are copied, so neighbouring slices share
                            // one row and their surfaces meet. With DataCount=10 and 3 cores the
                            // slices are rows 0-4, 4-8 and 8-11, with the last end forced to
                            // DataCount+1.
                            int iStart = (DataCount + 2) * i / NumCores;
                            int iEnd = (DataCount + 2) * (i + 1) / NumCores;
                            if(i + 1 == NumCores)
                            {
                                iEnd = DataCount + 1;
                            }
                            double[,] Solve3d = new double[iEnd - iStart + 1, DataCount + 2];
                            for (int j = 0; j < DataCount + 2; j++)
                            {
                                for (int k = 0; k < (iEnd - iStart + 1); k++)
                                {
                                    Solve3d[k, j] = Solution[iStart + k, j]; 
                                }
                            }
                            // Each slice takes an equal part of the x range -100..100, for example
                            // -100..-33.3, -33.3..33.3 and 33.3..100 for 3 cores; y always spans
                            // -100..100.
                            double xStart = 200.0 * i / NumCores - 100;
                            double xEnd = 200.0 * (i + 1) / NumCores - 100;
                            if (i + 1 == NumCores)
                            {
                                xEnd = 100;
                            }
                            Plot partSolution = PlotComponents.Triangulator.SurfaceValueArray(Solve3d, xStart, xEnd, -100,100);
                            partSolution.ColorFront = Tools.GetStandardColor(i);
                            partSolution.ColorBack = Tools.GetStandardColor(i);
                            partSolution.Information.Name = "CurrentSolution" + i.ToString();
                            plotBuilder.AddPlot(partSolution);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Draws dotsPerRow x dotsPerCol dots spaced evenly inside rect, row by row. Dots whose
        /// index is below the progress share of the total are 4 pixels and the rest are 2, so 3x3
        /// dots with progress 4 of 9 make indices 0-3 large. A maximum of 0 with progress 0 yields
        /// NaN, so every dot stays small.
        /// </summary>
        private void DrawCalcEmulationDots(Graphics g, Rectangle rect, int dotsPerRow, int dotsPerCol, int calculatingProgress, int calculatingProgressMax)
        {
            int i = 0;
            int currRow = 0;
            int currCol = 0;
            Brush b = new SolidBrush(Color.Black);
            while(i < dotsPerRow * dotsPerCol)
            {
                int dotDim = i < Convert.ToDouble(calculatingProgress) / calculatingProgressMax * dotsPerRow * dotsPerCol ? 4 : 2;
                g.FillRectangle(b, 
                    rect.X + rect.Width * (currCol + 1) / (dotsPerRow + 1), 
                    rect.Y + rect.Height * (currRow + 1) / (dotsPerCol + 1), 
                    dotDim,
                    dotDim);
                i++;
                currCol++;
                if (currCol == dotsPerRow)
                {
                    currRow++;
                    currCol = 0;
                }
            }
            b.Dispose();
        }

        /// <summary>
        /// Fills a SquareLength-sized cell placed at offset (x, y) from the top-left of a width x
        /// height area centred on center. Its colour comes from Solution[i, j] on the -25..25 scale
        /// between the light and dark theme colours.
        /// </summary>
        private void DrawSquare(Graphics g, Point center, int width, int height, int x, int y, int i, int j)
        {
            Rectangle rect = new Rectangle(center.X + x - width / 2, center.Y + y - height / 2, SquareLength, SquareLength);
            SolidBrush brush = new SolidBrush(Tools.GetColorByValue(Solution[i, j], -25, 25, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));
            g.FillRectangle(brush, rect);
        }

        /// <summary>
        /// Core panel: the core's colour with a 3x3 dot grid showing calculatingProgressCore out of
        /// 9; nothing is drawn when data visualisation is off.
        /// </summary>
        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                using (SolidBrush brush = new SolidBrush(Tools.GetStandardColor(core)))
                    g.FillRectangle(brush, rect);
                DrawCalcEmulationDots(g, rect, 3, 3, calculatingProgressCore, caclulatedDotsPerCore);
            }
        }

        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> result = new List<Bitmap>();
            // Builds one 400x100 picture: the core panel on the left, then text with the iteration
            // number and the core's row bounds from GetRowLocation.
            Bitmap static_img = new Bitmap(400, 100);
            Graphics g = Graphics.FromImage(static_img);
            Font font = new Font("Arial", 8);
            DrawCoreData(g, new Rectangle(10, 10, 80, 80), core, -1);
            int[] rowLocation = GetRowLocation(core);
            // MakeStep has already advanced Iteration, so Iteration - 1 names the step just shown.
            g.DrawString(Tools.MakeStringByTemplate(Resources.IterationPicturesNumber, (Iteration - 1).ToString()), font, Brushes.Black, 100, 30);
            g.DrawString(Tools.MakeStringByTemplate(Resources.IterationPicturesComment, core, rowLocation[0], rowLocation[1]), font, Brushes.Black, 100, 50);
            
            g.Dispose();
            font.Dispose();
            // The bitmap is returned without being disposed; the caller owns it.
            result.Add(static_img);                             
            return result;
        }
        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        /// <summary>
        /// Both time getters return the values held in the base class's TimeCalculations and
        /// TimeDataExchange; the topology argument is not read here.
        /// </summary>
        public override double GetParallelCalcTime(Topology topology)
        {
            return TimeCalculations;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            return TimeDataExchange;
        }
    }
}
