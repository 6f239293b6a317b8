using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ParaLab.Properties;

namespace ParaLab
{
    /// <summary>
    /// Parallel characteristic method of global search (Strongin's index method):
    /// the square is reduced to [0,1] by a Peano-type (Hilbert) curve, the constraints are taken
    /// into account by the index scheme, and in each step every core makes one trial
    /// in one of the intervals with the highest characteristics
    /// </summary>
    [Serializable]
    public class GlobalSearchTask : OptimizationTask
    {
        /// <summary>
        /// Trial of the method
        /// </summary>
        [Serializable]
        protected struct Trial
        {
            /// <summary>
            /// Point of the trial on [0,1]
            /// </summary>
            public double X;

            /// <summary>
            /// Image of X on the square
            /// </summary>
            public double[] Point;

            /// <summary>
            /// Index: number of the first violated constraint (1..m), or m + 1 at a feasible point
            /// </summary>
            public int Index;

            /// <summary>
            /// Value of the constraint of that index, or the negated objective at a feasible point
            /// </summary>
            public double Z;

            /// <summary>
            /// Core that made the trial, its computer and its number in the computer
            /// </summary>
            public int Core, Computer, CoreInComputer;

            /// <summary>
            /// Iteration of the trial
            /// </summary>
            public int Iteration;
        }

        /// <summary>
        /// Number of levels of the Hilbert curve (2^20 cells along each side of the square)
        /// </summary>
        private const int CurveLevel = 20;

        /// <summary>
        /// Operations of one calculation of a Grishagin function:
        /// 28 sines and cosines and 49 terms of 8 operations each
        /// </summary>
        private const double FunctionOperations = 420;

        /// <summary>
        /// Operations of the characteristic of one interval
        /// </summary>
        private const double CharacteristicOperations = 15;

        /// <summary>
        /// Largest number of colours of the trial points
        /// </summary>
        private const int MaxPointsColors = 10;

        /// <summary>
        /// Trials ordered by their point on [0,1]
        /// </summary>
        protected List<Trial> Trials = new List<Trial>();

        /// <summary>
        /// Points of the next step on [0,1], one for each core (null before the first step)
        /// </summary>
        protected List<double> NextPoints;

        /// <summary>
        /// Operations of all steps, for the sequential time
        /// </summary>
        protected double SequentialOperations;

        /// <summary>
        /// Whether the found point is the maximum
        /// </summary>
        protected bool IsSolvedInternal;

        /// <summary>
        /// Number of colours of the trial points
        /// </summary>
        private readonly int pointsColorsCount;

        /// <summary>
        /// Name of the method
        /// </summary>
        public override string MethodName
        {
            get { return Resources.MethodName; }
        }

        /// <summary>
        /// Topologies the method runs on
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
        /// Whether the maximum was found
        /// </summary>
        public override bool IsSolved
        {
            get { return IsSolvedInternal; }
        }

        /// <summary>
        /// The best feasible point found and its value
        /// </summary>
        public override string IterationDescription
        {
            get
            {
                int best = GetBestTrial();
                if (best < 0) return Resources.NoFeasiblePoint;
                return Tools.MakeStringByTemplate(Resources.BestPointDescription,
                    (-Trials[best].Z).ToString("F5"), Trials[best].Point[0].ToString("F4"), Trials[best].Point[1].ToString("F4"));
            }
        }

        /// <summary>
        /// The description is shown after completing
        /// </summary>
        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return true; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="numComputers">number of computers</param>
        /// <param name="numProcessors">number of processors</param>
        /// <param name="numCores">number of cores</param>
        public GlobalSearchTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            ColorTheme.Add("LevelLinesColor", new ColorThemeElement(Resources.LevelLinesColorName, Color.Silver));
            // One colour for each computer or each core of a computer, whichever are more
            pointsColorsCount = Math.Min(MaxPointsColors, Math.Max(numComputers, numCores / Math.Max(1, numComputers)));
            for (int k = 0; k < pointsColorsCount; k++)
                ColorTheme.Add("PointsColor" + k, new ColorThemeElement(
                    Tools.MakeStringByTemplate(Resources.PointsColorName, k + 1), Tools.GetStandardColor(k)));
        }

        /// <summary>
        /// Maps a point of [0,1] onto the square by the Hilbert curve of CurveLevel levels
        /// </summary>
        /// <param name="t">point of [0,1]</param>
        /// <returns>centre of the curve's cell holding t</returns>
        protected static double[] CurvePoint(double t)
        {
            long n = 1L << CurveLevel;
            long d = Math.Min((long)(t * n * n), n * n - 1);
            long x = 0, y = 0;
            for (long s = 1; s < n; s *= 2)
            {
                long rx = 1 & (d / 2);
                long ry = 1 & (d ^ rx);
                if (ry == 0)
                {
                    if (rx == 1)
                    {
                        x = s - 1 - x;
                        y = s - 1 - y;
                    }
                    long temp = x;
                    x = y;
                    y = temp;
                }
                x += s * rx;
                y += s * ry;
                d /= 4;
            }
            return new[] { (x + 0.5) / n, (y + 0.5) / n };
        }

        /// <summary>
        /// Makes the trial at a point: calculates the constraints up to the first violated one
        /// (g = A F + B >= 0), and the objective if none is violated
        /// </summary>
        /// <param name="x">point of [0,1]</param>
        /// <returns>trial</returns>
        protected Trial MakeTrial(double x)
        {
            Trial trial = new Trial();
            trial.X = x;
            trial.Point = CurvePoint(x);
            for (int j = 0; j < Constraints.Count; j++)
            {
                double g = ConstraintFunction(Constraints[j])(trial.Point[0], trial.Point[1]);
                if (g >= 0)
                {
                    trial.Index = j + 1;
                    trial.Z = g;
                    return trial;
                }
            }
            trial.Index = Constraints.Count + 1;
            trial.Z = -GrishaginFunction.CalculateFunction(trial.Point[0], trial.Point[1]);
            return trial;
        }

        /// <summary>
        /// Finds the best feasible trial
        /// </summary>
        /// <returns>its number in Trials, or -1 if there is no feasible trial</returns>
        protected int GetBestTrial()
        {
            int best = -1;
            for (int i = 0; i < Trials.Count; i++)
                if (Trials[i].Index == Constraints.Count + 1 && (best < 0 || Trials[i].Z < Trials[best].Z))
                    best = i;
            return best;
        }

        /// <summary>
        /// Chooses the intervals with the highest characteristics, one for each core,
        /// and puts the next points in them
        /// </summary>
        /// <returns>length of the interval with the highest characteristic</returns>
        protected double ChooseNextPoints()
        {
            int m = Constraints.Count + 1;
            double[] mu = new double[m + 1], zStar = new double[m + 1], lastX = new double[m + 1], lastZ = new double[m + 1];
            bool[] isSeen = new bool[m + 1];
            int maxIndex = 0;
            foreach (Trial trial in Trials)
            {
                int v = trial.Index;
                // Hölder constant estimated from neighbouring trials of one index
                if (isSeen[v])
                    mu[v] = Math.Max(mu[v], Math.Abs(trial.Z - lastZ[v]) / Math.Sqrt(trial.X - lastX[v]));
                if (!isSeen[v] || trial.Z < zStar[v]) zStar[v] = trial.Z;
                if (v > maxIndex) maxIndex = v;
                isSeen[v] = true;
                lastX[v] = trial.X;
                lastZ[v] = trial.Z;
            }
            for (int v = 1; v <= m; v++)
            {
                if (mu[v] == 0) mu[v] = 1;
                // Below the highest index reached, the best value of a constraint is taken as
                // -Reservation mu (the reserve of the index scheme)
                if (v < maxIndex) zStar[v] = -Reservation * mu[v];
            }

            // Interval i lies between trial i - 1 and trial i; the ends 0 and 1 have index 0
            int n = Trials.Count;
            double[] characteristics = new double[n + 1], points = new double[n + 1], lengths = new double[n + 1];
            double r = MethodParameter;
            for (int i = 0; i <= n; i++)
            {
                double xl = i > 0 ? Trials[i - 1].X : 0, xr = i < n ? Trials[i].X : 1;
                int vl = i > 0 ? Trials[i - 1].Index : 0, vr = i < n ? Trials[i].Index : 0;
                double zl = i > 0 ? Trials[i - 1].Z : 0, zr = i < n ? Trials[i].Z : 0;
                double delta = Math.Sqrt(xr - xl);
                lengths[i] = xr - xl;
                points[i] = (xl + xr) / 2;
                if (vl == vr)
                {
                    double rmu = r * mu[vl];
                    characteristics[i] = delta + (zr - zl) * (zr - zl) / (rmu * rmu * delta) - 2 * (zr + zl - 2 * zStar[vl]) / rmu;
                    points[i] -= Math.Sign(zr - zl) * Math.Pow((zr - zl) / mu[vl], 2) / (2 * r);
                }
                else if (vl < vr)
                    characteristics[i] = 2 * delta - 4 * (zr - zStar[vr]) / (r * mu[vr]);
                else
                    characteristics[i] = 2 * delta - 4 * (zl - zStar[vl]) / (r * mu[vl]);
            }

            // Intervals by decreasing characteristic
            int[] order = Enumerable.Range(0, n + 1).ToArray();
            Array.Sort(characteristics.Select(c => -c).ToArray(), order);
            NextPoints = order.Take(NumCores).Select(i => points[i]).ToList();
            return lengths[order[0]];
        }

        /// <summary>
        /// Starts the task anew
        /// </summary>
        public override void Start()
        {
            base.Start();
            Trials.Clear();
            NextPoints = null;
            SequentialOperations = 0;
            IsSolvedInternal = false;
        }

        /// <summary>
        /// Step of the method: every core makes a trial at its point and sends it to the first core,
        /// which chooses the intervals of the next step and sends each core its next point
        /// </summary>
        /// <param name="topology">topology</param>
        public override void MakeStep(Topology topology)
        {
            // In the first step the cores divide [0,1] evenly
            if (NextPoints == null)
                NextPoints = Enumerable.Range(1, NumCores).Select(k => (double)k / (NumCores + 1)).ToList();

            for (int k = 0; k < NumCores; k++)
            {
                Trial trial = MakeTrial(NextPoints[k]);
                trial.Core = k;
                trial.Computer = topology.GetComputerByCore(k);
                trial.CoreInComputer = k - topology.GetMinCoreByComputer(trial.Computer);
                trial.Iteration = Iteration;
                int position = Trials.FindIndex(t => t.X > trial.X);
                Trials.Insert(position < 0 ? Trials.Count : position, trial);
                OperationCounts[k] = trial.Index * FunctionOperations;
            }

            int[] farmSeq = topology.GetFarmSequence();
            OperationCounts[farmSeq[0]] += (Trials.Count + 1) * CharacteristicOperations;
            SequentialOperations += OperationCounts.Sum();
            CalculateStepTimeCalculations(topology);

            ExchangePairs.Clear();
            // A trial is its point, index and value; the answer is the next point
            for (int i = 1; i < NumCores; i++)
                ExchangePairs.Add(new DataExchangePair(farmSeq[i], farmSeq[0], 3));
            for (int i = 1; i < NumCores; i++)
                ExchangePairs.Add(new DataExchangePair(farmSeq[0], farmSeq[i], 1));
            CalculateStepTimeDataExchange(topology);
            if (IsNeedDataExchangeVisualization)
            {
                RaiseDataExchange();
            }

            // Epsilon bounds the length of the best interval on [0,1]
            double bestLength = ChooseNextPoints();
            Iteration++;
            IsCompleted = Iteration > MaxIterations || bestLength <= Epsilon;
            if (IsCompleted)
            {
                // The ends of an interval of length Epsilon on [0,1] lie within 2 sqrt(N + 3) Epsilon^(1/N)
                // = 2 sqrt(5 Epsilon) of each other on the square (N = 2), so the maximum counts as
                // found when the best feasible point lies that close to it
                int best = GetBestTrial();
                IsSolvedInternal = best >= 0 &&
                    Math.Sqrt(Math.Pow(Trials[best].Point[0] - GrishaginFunction.MaximumPoint[0], 2) +
                              Math.Pow(Trials[best].Point[1] - GrishaginFunction.MaximumPoint[1], 2)) <= 2 * Math.Sqrt(5 * Epsilon);
            }
            // The trials are drawn on the plot and on the cores after the step the program shows
            // and after the last one
            if (IsNeedDataExchangeVisualization || IsCompleted)
            {
                RaiseVisualRefresh();
            }
        }

        /// <summary>
        /// Time of all operations made on one core
        /// </summary>
        /// <param name="corePower">power of the core</param>
        public override double GetSequentialTime(double corePower)
        {
            return SequentialOperations * 1e-3 / corePower;
        }

        /// <summary>
        /// Time of calculations
        /// </summary>
        public override double GetParallelCalcTime(Topology topology)
        {
            return TimeCalculations;
        }

        /// <summary>
        /// Time of exchanges
        /// </summary>
        public override double GetParallelExchangeTime(Topology topology)
        {
            return TimeDataExchange;
        }

        /// <summary>
        /// Colour of a trial's point: by its computer or by its core in the computer
        /// </summary>
        /// <param name="trial">trial</param>
        /// <returns>number of the colour</returns>
        protected int GetPointsColor(Trial trial)
        {
            return (PointsColoring == PointsColoringType.ByComputers ? trial.Computer : trial.CoreInComputer) % pointsColorsCount;
        }

        /// <summary>
        /// Draws the level lines and constraints, and over them the trial points: all of them,
        /// or those of the last step (made in the intervals with the highest characteristics)
        /// </summary>
        /// <param name="g">graphics to draw on</param>
        /// <param name="rect">area of the graphics</param>
        /// <param name="plotBuilder">plot control</param>
        /// <param name="selectedCore">selected core</param>
        public override void DrawDataStateOpt(Graphics g, Rectangle rect, PlotComponentsGDI.PlotBuilder plotBuilder, int selectedCore)
        {
            base.DrawDataStateOpt(g, rect, plotBuilder, selectedCore);
            if (!IsNeedDataVisualization || plotBuilder == null) return;

            PlotComponentsGDI.Plot[] plots = new PlotComponentsGDI.Plot[pointsColorsCount];
            foreach (Trial trial in Trials)
            {
                if (PointsToShow == PointsToShowType.MaxIndex && trial.Iteration != Iteration - 1) continue;
                int k = GetPointsColor(trial);
                if (plots[k] == null)
                {
                    plots[k] = new PlotComponentsGDI.Plot();
                    plots[k].Information.Name = TrialPointsPlotName + k;
                    plots[k].Color = ColorTheme["PointsColor" + k].Color;
                    plotBuilder.AddPlot(plots[k]);
                }
                plots[k].Points.Add(new PointF((float)trial.Point[0], (float)trial.Point[1]));
            }
        }

        /// <summary>
        /// Draws the trials of a core on the square
        /// </summary>
        /// <param name="g">graphics to draw on</param>
        /// <param name="rect">area of the core</param>
        /// <param name="core">core</param>
        /// <param name="selectedCore">selected core</param>
        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (!IsNeedDataVisualization) return;
            g.FillRectangle(Brushes.White, rect);
            foreach (Trial trial in Trials)
                if (trial.Core == core)
                    using (Brush brush = new SolidBrush(ColorTheme["PointsColor" + GetPointsColor(trial)].Color))
                        g.FillRectangle(brush, rect.Left + (float)trial.Point[0] * (rect.Width - 2),
                                        rect.Bottom - 2 - (float)trial.Point[1] * (rect.Height - 2), 2, 2);
        }

        /// <summary>
        /// Picture of the core's trials with the point it tried last
        /// </summary>
        /// <param name="core">core</param>
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> result = new List<Bitmap>();
            int last = Trials.FindLastIndex(t => t.Core == core && t.Iteration == Iteration - 1);
            if (last < 0) return result;

            Bitmap picture = new Bitmap(400, 100);
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font("Arial", 8))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 9, 9, 81, 81);
                DrawCoreData(g, new Rectangle(10, 10, 80, 80), core, -1);
                g.DrawString(Tools.MakeStringByTemplate(Resources.IterationPicturesNumber, Iteration - 1), font, Brushes.Black, 100, 30);
                g.DrawString(Tools.MakeStringByTemplate(Resources.IterationPicturesComment, core,
                    Trials[last].Point[0].ToString("F4"), Trials[last].Point[1].ToString("F4")), font, Brushes.Black, 100, 50);
            }
            result.Add(picture);
            return result;
        }
    }
}
