/*
 * Simulates Gaussian elimination of a DataCount-equation linear system spread over NumCores cores,
 * giving each core a contiguous block of rows. MakeStep advances one iteration: the first
 * DataCount iterations model the forward pass and the next DataCount the backward pass. Each step
 * marks cells in matrixState, fills OperationCounts and ExchangePairs, and asks the base class for
 * step times. The drawing methods and GetIterationPictures only read matrixState and the current
 * Iteration, so they show the state left by the latest MakeStep call.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using PlotComponents;
using ParaLab.Properties;

namespace ParaLab
{
    [Serializable()]
    public class GaussLinearTask : LinearSystemTask
    {
        /// <summary>
        /// DataCount by DataCount flags; MakeStep sets cells to true, and the drawing methods paint
        /// true cells light and false cells dark.
        /// </summary>
        protected bool[,] matrixState;


        public override string MethodName
        {
            get { return Resources.MethodName; }
        }


        public override string[] Topologies
        {
            // Only the complete graph topology is offered for this method.
            get { return new string[] { "CompleteGraphTopology" }; }
        }


        public override int MaxIterations
        {
            // The forward and backward passes take DataCount iterations each.
            get { return DataCount * 2; }
        }


        public override string IterationDescription
        {
            get
            {
                // Example with DataCount 4: iterations 1 to 4 handle equations 0 to 3 forward, and
                // iterations 5 to 8 handle equations 3 down to 0 backward.
                if (Iteration <= DataCount)
                    return Resources.StraightMove + " (" + Resources.Core + " " + GetCoreForEquation(Iteration - 1) + ")";
                else
                    return Resources.InverseMove + " (" + Resources.Core + " " + GetCoreForEquation(2 * DataCount - Iteration) + ")";
            }
        }


        #region Constructors

        public GaussLinearTask(int numComputers, int numProcessors, int numCores) : base(numComputers, numProcessors, numCores)
        {
            this.matrixState = new bool[DataCount, DataCount];
        }

        #endregion


        #region Task Visualization

        /// <summary>
        /// Sums the block sizes of all lower cores. With DataCount 10 and NumCores 4 the sizes are
        /// 3, 3, 2, 2, so the first rows are 0, 3, 6, 8.
        /// </summary>
        protected int GetFirstEquation(int core)
        {
            int result = 0;

            for (int i = 0; i < core; i++)
                result += GetNumEquationsForCore(i);

            return result;
        }


        /// <summary>
        /// Rows split as evenly as possible, and the remainder goes to the lowest cores: 10 / 4
        /// gives 2 each, and cores 0 and 1 get one extra because 10 % 4 is 2.
        /// </summary>
        protected int GetNumEquationsForCore(int core)
        {
            int result = DataCount / NumCores;

            if (core < DataCount % NumCores)
                result++;

            return result;
        }


        /// <summary>
        /// Linear scan over the core blocks. An equation outside 0 to DataCount-1 matches no block
        /// and yields core 0.
        /// </summary>
        protected int GetCoreForEquation(int equation)
        {
            int result = 0;
            for (int i = 0; i < NumCores; i++)
            {
                if (equation >= GetFirstEquation(i) && equation < GetFirstEquation(i) + GetNumEquationsForCore(i))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        #endregion


        /// <summary>
        /// Allocates a fresh all-false matrix sized by the current DataCount.
        /// </summary>
        public override void GenerateInitData()
        {
            this.matrixState = new bool[DataCount, DataCount];
        }


        public override void MakeStep(Topology topology)
        {
            // Forward pass: Iteration k eliminates with equation k-1.
            if (Iteration <= DataCount)
            {
                // Начинается прямой ход.

                int core = GetCoreForEquation(Iteration - 1);

                // Уравнения обрабатываемого ядра посылают свои коэффициенты в другие ядра (в которых начинается прямой ход).
                for (int c = Iteration; c < DataCount; c++)
                    matrixState[c, Iteration - 1] = true;

                // Вычисления, необходимые для создания копий полученных уравнений и работы над ними на ядре core.
                int d = DataCount - Iteration + 1;
                // d is the size of the remaining submatrix, and the work 2d²+d is split evenly
                // across all cores. With DataCount 4 at iteration 1, d is 4, so each core gets 36
                // / NumCores.
                for (int i = 0; i < NumCores; i++)
                    OperationCounts[i] = (2.0 * d * d + d) / NumCores;

                // Uses the OperationCounts just set, so it must come after the loop above.
                CalculateStepTimeCalculations(topology);


                // Обмен копиями уравнений.
                ExchangePairs.Clear();
                // The owner core sends the pivot equation, DataCount+1 values (coefficients plus
                // right-hand side), to every higher-numbered core. The last core adds no pairs.
                for (int i = 0; i < NumCores - core - 1; i++)
                    ExchangePairs.Add(new DataExchangePair(core, core + i + 1, DataCount + 1));

                // The exchange time is not computed on the final forward iteration, though the
                // pairs are still built for visualization.
                if (Iteration != DataCount)
                    CalculateStepTimeDataExchange(topology);


                // The visualization event is raised with the pairs built above.
                if (IsNeedDataExchangeVisualization)
                    RaiseDataExchange();
            }
            else
            {
                // Backward pass runs equations from last to first. With DataCount 4, iteration 5
                // gives equation 3 and iteration 8 gives equation 0.
                int currentEquation = 2 * DataCount - Iteration;
                int core = GetCoreForEquation(currentEquation);
                // Уравнения посылают свои коэффициенты в другие ядра, в которых они нужны.
                for (int c = currentEquation; c > 0; c--)
                    matrixState[c - 1, currentEquation] = true;

                // Вычисления для работы над полученными уравнениями на ядре core.
                int d = 2 * DataCount - Iteration + 1;
                // Here d is currentEquation+1, so the back-substitution work 2d is linear in d and
                // split evenly across the cores.
                for (int i = 0; i < NumCores; i++)
                    OperationCounts[i] = 2.0 * d / NumCores;

                CalculateStepTimeCalculations(topology);


                // Обмен уравнениями.
                ExchangePairs.Clear();
                // The owner sends one value, the computed variable, to every lower-numbered core.
                // Core 0 adds no pairs.
                for (int j = 0; j < core; j++)
                    ExchangePairs.Add(new DataExchangePair(core, core - j - 1, 1));

                // The exchange time is skipped on the very last iteration, 2·DataCount.
                if (Iteration != 2 * DataCount)
                    CalculateStepTimeDataExchange(topology);


                if (IsNeedDataExchangeVisualization)
                    RaiseDataExchange();
            }

            // Advanced after the step, so the drawing methods see Iteration one past the step just
            // modelled.
            this.Iteration++;
            // Completion becomes true once Iteration passes 2·DataCount.
            IsCompleted = (Iteration > MaxIterations);
        }


        public override double GetSequentialTime(double corePower)
        {
            // (2/3)n³ + n² operations, scaled by 0.001 / corePower. For n = 3 that is 18 + 9 = 27,
            // giving 0.027 / corePower.
            return ((2.0 / 3) * DataCount * DataCount * DataCount + DataCount * DataCount) * 0.001 / corePower;
        }


        #region Task Visualization

        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (this.IsNeedDataVisualization == true)
            {
                // Fits a square into rect, centred, with cell side k.
                int area = Math.Min(rect.Width, rect.Height);
                float k = (float)area / DataCount;
                int shiftX = rect.X + (rect.Width - area) / 2;
                int shiftY = rect.Y + (rect.Height - area) / 2;

                SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

                for (int row = 0; row < DataCount; row++)
                    for (int col = 0; col < DataCount; col++)
                    {
                        if (this.matrixState[row, col] == true)
                            g.FillRectangle(lightBrush, shiftX + col * k, shiftY + row * k, k, k);
                        else
                            g.FillRectangle(darkBrush, shiftX + col * k, shiftY + row * k, k, k);
                    }
                lightBrush.Dispose(); darkBrush.Dispose();
            }        
        }


        /// <summary>
        /// Paints only the rows in this core's block, at the same positions they have in the full
        /// matrix.
        /// </summary>
        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (this.IsNeedDataVisualization == true)
            {
                int area = Math.Min(rect.Width, rect.Height);
                float k = (float)area / DataCount;
                int shiftX = rect.X + (rect.Width - area) / 2;
                int shiftY = rect.Y + (rect.Height - area) / 2;

                Pen pen = new Pen(ColorTheme["DarkColor"].Color);
                SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

                for (int r = GetFirstEquation(core); r < GetFirstEquation(core) + GetNumEquationsForCore(core); r++)
                    for (int col = 0; col < DataCount; col++)
                    {
                        if (this.matrixState[r, col] == true)
                            g.FillRectangle(lightBrush, shiftX + col * k, shiftY + r * k, k, k);
                        else
                            g.FillRectangle(darkBrush, shiftX + col * k, shiftY + r * k, k, k);
                    }
                pen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();
            }
        }


        /// <summary>
        /// Builds the small pictures describing the step just completed. Because MakeStep has
        /// already incremented Iteration, Iteration-2 is the equation of the last forward step.
        /// </summary>
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> bitmaps = new List<Bitmap>();

            Bitmap bitmap = null;
            Graphics g = null;

            Pen pen = new Pen(ColorTheme["DarkColor"].Color);
            SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

            Font font = new Font("Arial", 8);
            // Cell size for a 50-pixel matrix thumbnail.
            float k = (float)50 / DataCount;

            // A heading picture comes before the first forward step's pictures, which are built at
            // Iteration 2.
            if (Iteration == 2)
            {
                bitmap = new Bitmap(400, 30);
                g = Graphics.FromImage(bitmap);
                g.DrawString(Resources.StraightMove, font, Brushes.Black, 50, 10);
                g.Dispose();
                bitmaps.Add(bitmap);
            }

            // A heading picture comes before the first backward step's pictures, which are built
            // at Iteration DataCount+2.
            if (Iteration == DataCount + 2)
            {
                bitmap = new Bitmap(400, 30);
                g = Graphics.FromImage(bitmap);
                g.DrawString(Resources.InverseMove, font, Brushes.Black, 50, 10);
                g.Dispose();
                bitmaps.Add(bitmap);
            }

            // In the forward pass, only the owner of the pivot equation and higher cores took
            // part: the owner sends and the others zero coefficients.
            if ((Iteration - 1 <= DataCount) && (core >= GetCoreForEquation(Iteration - 2)))
            {
                bitmap = new Bitmap(400, 70);
                g = Graphics.FromImage(bitmap);

                g.DrawRectangle(pen, 20, 10, k * DataCount, k * DataCount);

                for (int row = GetFirstEquation(core); row < GetFirstEquation(core) + GetNumEquationsForCore(core); row++)
                    for (int col = 0; col < DataCount; col++)
                    {
                        if (matrixState[row, col] == true)
                            g.FillRectangle(lightBrush, 20 + col * k, 10 + row * k, k, k);
                        else
                            g.FillRectangle(darkBrush, 20 + col * k, 10 + row * k, k, k);
                    }

                // Equation numbers in the labels are shown one-based.
                if (core == GetCoreForEquation(Iteration - 2))
                    g.DrawString(Resources.SendingCoefficients + " " + (Iteration - 1), font, Brushes.Black, 80, 25);
                else
                    g.DrawString(Resources.ZeroingCoefficients + " " + (Iteration - 1), font, Brushes.Black, 80, 25);

                g.Dispose();
                bitmaps.Add(bitmap);
            }

            // In the backward pass, the owner of the just-solved equation and all lower cores took
            // part. The equation index matches the previous iteration's 2·DataCount - Iteration.
            if ((Iteration - 1 > DataCount) && (core <= GetCoreForEquation(2 * DataCount - Iteration + 1)))
            {
                bitmap = new Bitmap(400, 70);
                g = Graphics.FromImage(bitmap);

                int currentEquation = 2 * DataCount - Iteration + 1;

                g.DrawRectangle(pen, 20, 10, k * DataCount, k * DataCount);

                for (int row = GetFirstEquation(core); row < GetFirstEquation(core) + GetNumEquationsForCore(core); row++)
                    for (int col = 0; col < DataCount; col++)
                    {
                        if (matrixState[row, col] == true)
                            g.FillRectangle(lightBrush, 20 + col * k, 10 + row * k, k, k);
                        else
                            g.FillRectangle(darkBrush, 20 + col * k, 10 + row * k, k, k);
                    }

                // The owner computes the variable, and lower cores zero its coefficient in their
                // rows.
                if (core == GetCoreForEquation(currentEquation))
                    g.DrawString(Resources.CalculatingVariable + " " + (currentEquation + 1), font, Brushes.Black, 80, 25);
                else
                    g.DrawString(Resources.ZeroingCoefficients + " " + (currentEquation + 1), font, Brushes.Black, 80, 25);

                g.Dispose();
                bitmaps.Add(bitmap);
            }

            pen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); font.Dispose();
            return bitmaps;
        }

        #endregion


        #region Serialization

        public override void RestoreAfterDeserialization()
        {
            // Adds nothing beyond the base restore.
            base.RestoreAfterDeserialization();
        }

        #endregion


        #region Characteristics

        /// <summary>
        /// Sums 2i² + 3i for i from 2 to n, divides it by the core count, and scales it by core 0's
        /// power. For n = 2 the sum is 8 + 6 = 14.
        /// </summary>
        public override double GetParallelCalcTime(Topology topology)
        {
            double time = 0;
            for (int i = 2; i <= DataCount; i++)
                time += 3 * i + 2 * i * i;

            return time / topology.NumCores * (0.001 / topology.GetCore(0).Power);
        }


        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts NetworkBandwidth by multiplying by 1024·1024 and dividing by 1e6.
            double bandwidthBT = topology[0].NetworkBandwidth * 1024 * 1024 / 1e6;
            // (DataCount-1) rounds, each costing log2(NumCores) times three latencies plus the
            // transfer of DataCount+2 units of UnitDataSize.
            return (DataCount - 1) * Math.Log(topology.NumCores, 2) * (3 * topology[0].NetworkLatency + UnitDataSize * (DataCount + 2) / bandwidthBT);
        }

        #endregion
    }
}
