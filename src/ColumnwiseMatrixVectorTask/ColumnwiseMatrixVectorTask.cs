/*
 * Models column-wise matrix-vector multiplication on a set of cores, step by step, and draws its
 * state. MakeStep sets per-core operation counts for each iteration and has the base class turn
 * them into compute time. From iteration 2 on, it also fills ExchangePairs for the chosen topology
 * and has the base class price the exchange. The drawing methods read the same Iteration counter
 * to decide how to shade cells. GetParallelCalcTime and GetParallelExchangeTime give closed-form
 * time estimates for the same scheme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PlotComponents;

namespace ParaLab
{
    [Serializable]
    public class ColumnwiseMatrixVectorTask : MatrixVectorMultTask
    {
        public override string MethodName => Properties.Resources.MethodName;

        /// <summary>
        /// Names of the two topologies this method supports; MakeStep and GetParallelExchangeTime
        /// branch on these same two types.
        /// </summary>
        public override string[] Topologies => new string[]
        {
            "CompleteGraphTopology", "HyperCubeTopology"
        };

        /// <summary>
        /// Once Iteration reaches 3, the description reports the task as solved instead of the base
        /// text.
        /// </summary>
        public override string IterationDescription => Iteration==3 ? Properties.Resources.TaskSolved : base.IterationDescription;

        public ColumnwiseMatrixVectorTask(int numComputers, int numProcessors, int numCores) : base(numComputers, numProcessors, numCores)
        {
        }

        public override void MakeStep(Topology topology)
        {
            // Iteration 1 is pure computation: each core multiplies its columns and forms partial
            // sums, with no data exchange.
            if (Iteration == 1)
            {
                for (int i = 0; i < NumCores; i++)
                {
                    // The double cast keeps 2*DataCount/NumCores from being truncated; e.g.
                    // DataCount 8, NumCores 4 gives (4-1)*8 = 24 operations per core.
                    OperationCounts[i] = (2 * (double)DataCount / NumCores - 1) * DataCount;
                }
                CalculateStepTimeCalculations(topology);
            }
            else
            {
                // Later iterations charge each core DataCount operations for combining the
                // partial-sum vectors it receives.
                for (int i = 0; i < NumCores; i++)
                {
                    OperationCounts[i] = DataCount;
                }
                CalculateStepTimeCalculations(topology);

                if (topology is CompleteGraphTopology)
                {
                    ExchangePairs.Clear();
                    // Builds every ordered pair, including i==j, so 4 cores yield 16 pairs, each
                    // carrying DataCount / NumCores elements.
                    for (int i = 0; i < NumCores; i++)
                    {
                        for (int j = 0; j < NumCores; j++)
                        {
                            ExchangePairs.Add(new DataExchangePair(i, j, DataCount / NumCores));
                        }
                    }

                    CalculateStepTimeDataExchange(topology);
                    // The exchange is priced before visualization is raised, so handlers see the
                    // pairs of this step.
                    if (IsNeedDataExchangeVisualization) RaiseDataExchange();
                }

                if (topology is HyperCubeTopology)
                {
                    // One round per hypercube dimension; 8 cores give 3 rounds.
                    int numRounds = (int)Math.Log(NumCores, 2);
                    for (int n = 0; n < numRounds; ++n)
                    {
                        // Partner distance halves each round: with 8 cores it is 4, then 2, then
                        // 1.
                        int distance = topology.NumCores >> (n + 1);
                        // Pairs are cleared per round so each CalculateStepTimeDataExchange call
                        // prices only that round's exchanges.
                        ExchangePairs.Clear();
                        for (int i = 0; i < NumCores; i++)
                        {
                            // A core whose distance bit is clear pairs upward and one whose bit is
                            // set pairs downward, so both ends of each link appear, each sending
                            // half the vector.
                            if ((i & distance) == 0)
                            {
                                ExchangePairs.Add(new DataExchangePair(i, i + distance, DataCount / 2));
                            }
                            else
                            {
                                ExchangePairs.Add(new DataExchangePair(i, i - distance, DataCount / 2));
                            }
                        }

                        CalculateStepTimeDataExchange(topology);
                        if (IsNeedDataExchangeVisualization) RaiseDataExchange();
                    }
                }
            }

            Iteration++;
            // The task completes only after the increment pushes Iteration past MaxIterations.
            IsCompleted = Iteration > MaxIterations;
        }

        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                int intDim = Math.Min(rect.Width, rect.Height);
                // Dividing by NumCores + 2 leaves one cell of margin on each side; e.g. a 300x200
                // area with 4 cores gives cells of about 33.3 px.
                float dCellSize = (float)intDim / (NumCores + 2);
                // The column is never narrower than 15 px, even when many cores make cells very
                // short.
                float dCellWidth = dCellSize < 15 ? 15 : dCellSize;

                // Centers the single column of core cells horizontally and the whole stack
                // vertically.
                int intX0 = rect.X + (rect.Width - (int)dCellWidth) / 2;
                int intY0 = rect.Y + (rect.Height - (int)(dCellSize * NumCores)) / 2;

                Pen pen = new Pen(ColorTheme["DarkColor"].Color);
                SolidBrush brush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush brushDark = new SolidBrush(ColorTheme["DarkColor"].Color);
                SolidBrush brushMid = new SolidBrush(Tools.GetColorByValue(0.5, 0, 1, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));

                for (int i = 0; i < NumCores; ++i)
                {
                    g.FillRectangle(brush, intX0, intY0 + i * dCellSize, dCellWidth, dCellSize);
                    g.DrawRectangle(pen, intX0, intY0 + i * dCellSize, dCellWidth, dCellSize);
                }

                // Only the selected core's cell changes shade: mid tone after iteration 1 (partial
                // sums), dark after the exchange (result collected).
                if (selectedCore >= 0)
                {
                    if (Iteration == 2)
                    {
                        g.FillRectangle(brushMid, intX0, intY0 + selectedCore * dCellSize, dCellWidth, dCellSize);
                        g.DrawRectangle(pen, intX0, intY0 + selectedCore * dCellSize, dCellWidth, dCellSize);
                    }

                    if (Iteration == 3)
                    {
                        g.FillRectangle(brushDark, intX0, intY0 + selectedCore * dCellSize, dCellWidth, dCellSize);
                    }
                }
                // Pens and brushes hold GDI handles, so they are released at the end of each draw.
                pen.Dispose(); brush.Dispose(); brushDark.Dispose(); brushMid.Dispose();
            }
        }

        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                int intDim = Math.Min(rect.Width, rect.Height);
                float dCellSize = (float)intDim / (NumCores + 2);

                // Centers a square of side intDim; the matrix grid and the vector both fit inside
                // it.
                int intX0 = rect.X + (rect.Width - intDim) / 2;
                int intY0 = rect.Y + (rect.Height - (int)(dCellSize * NumCores)) / 2;

                Pen pen = new Pen(ColorTheme["DarkColor"].Color);
                SolidBrush brush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush brushDark = new SolidBrush(ColorTheme["DarkColor"].Color);

                // Draws the NumCores x NumCores matrix grid in the light color.
                for (int i = 0; i < NumCores; ++i)
                {
                    for (int j = 0; j < NumCores; ++j)
                    {
                        g.FillRectangle(brush, intX0 + i * dCellSize, intY0 + j * dCellSize, dCellSize, dCellSize);
                        g.DrawRectangle(pen, intX0 + i * dCellSize, intY0 + j * dCellSize, dCellSize, dCellSize);
                    }
                }

                // Darkens column core, the matrix column this core holds.
                for (int i = 0; i < NumCores; ++i)
                {
                    g.FillRectangle(brushDark, intX0 + core * dCellSize, intY0 + i * dCellSize, dCellSize, dCellSize);
                }

                // The vector sits at column NumCores + 1, leaving an empty column between it and
                // the matrix.
                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(brush, intX0 + dCellSize * (NumCores + 1), intY0 + i * dCellSize, dCellSize, dCellSize);
                    g.DrawRectangle(pen, intX0 + dCellSize * (NumCores + 1), intY0 + i * dCellSize, dCellSize, dCellSize);
                }

                // Highlights vector element core, the one element that multiplies this core's
                // column.
                g.FillRectangle(brushDark, intX0 + dCellSize * (NumCores + 1), intY0 + core * dCellSize, dCellSize, dCellSize);
                pen.Dispose(); brush.Dispose(); brushDark.Dispose();
            }
        }

        /// <summary>
        /// Always returns a list with one 400x70 bitmap, whose content depends on Iteration.
        /// </summary>
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> pictures = new List<Bitmap>();

            Bitmap bmp = new Bitmap(400, 70);
            Graphics g = Graphics.FromImage(bmp);
            Pen pen = new Pen(ColorTheme["DarkColor"].Color);
            SolidBrush brush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush brushDark = new SolidBrush(ColorTheme["DarkColor"].Color);
            SolidBrush brushMid = new SolidBrush(Tools.GetColorByValue(0.5, 0, 1, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));
            Font f = new Font("Arial", 8);
            // The matrix and vectors span 50 px vertically whatever the core count; 4 cores give
            // 12.5 px cells.
            float dCellSize = 50f / NumCores;

            // Iteration 2 shows the local product of matrix column and vector element giving a
            // mid-shaded partial-sum vector; otherwise a fully dark vector labelled with the core.
            if (Iteration == 2)
            {
                for (int i = 0; i < NumCores; ++i)
                {
                    for (int j = 0; j < NumCores; ++j)
                    {
                        g.FillRectangle(brush, 20 + i * dCellSize, 5 + j * dCellSize, dCellSize, dCellSize);
                        g.DrawRectangle(pen, 20 + i * dCellSize, 5 + j * dCellSize, dCellSize, dCellSize);
                    }
                }
                for (int i = 0; i < NumCores; ++i)
                {
                    g.FillRectangle(brushDark, 20 + core * dCellSize, 5 + i * dCellSize, dCellSize, dCellSize);
                }
                // Fixed x offsets (20, 75, 90, 125, 140, 170) lay out matrix, operator, vector,
                // operator, result and caption across the bitmap.
                g.DrawString("x", f, Brushes.Black, 75, 25);

                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(brush, 90, 5 + i * dCellSize, dCellSize, dCellSize);
                    g.DrawRectangle(pen, 90, 5 + i * dCellSize, dCellSize, dCellSize);
                }
                g.FillRectangle(brushDark, 90, 5 + core * dCellSize, dCellSize, dCellSize);
                g.DrawString("=", f, Brushes.Black, 125, 25);

                for (int i = 0; i < NumCores; ++i)
                {
                    for (int j = 0; j < NumCores; ++j)
                    {
                        g.FillRectangle(brushMid, 140, 5 + i * dCellSize, dCellSize, dCellSize);
                        g.DrawRectangle(pen, 140, 5 + i * dCellSize, dCellSize, dCellSize);
                    }
                }

                g.DrawString(Properties.Resources.PartialSumsCalculated_1 + "\n" + Properties.Resources.PartialSumsCalculated_2, f, Brushes.Black, 170, 20);
            }
            else
            {
                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(brushDark, 20, 5 + i * dCellSize, dCellSize, dCellSize);
                }
                g.DrawString(Tools.MakeStringByTemplate(Properties.Resources.VectorCollected, core), f, Brushes.Black, 50, 25);
            }

            g.Dispose();
            pen.Dispose(); brush.Dispose(); brushDark.Dispose(); brushMid.Dispose(); f.Dispose();
            pictures.Add(bmp);
            return pictures;
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // Estimates as 2*N^2/p operations scaled by 0.001 and divided by core power; N 1000, p
            // 4 gives 500 / Power.
            return 2d * DataCount * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts the bandwidth setting with a 1024*1024/1000000 factor before dividing data
            // sizes by it.
            double bandwidth = topology[0].NetworkBandwidth * 1024d * 1024d / 1000000;
            if (topology is CompleteGraphTopology)
            {
                // Complete graph: p-1 transfers, each of latency plus DataCount/NumCores elements.
                return (topology.NumCores - 1) * (topology[0].NetworkLatency + UnitDataSize * (DataCount / topology.NumCores) / bandwidth);
            }
            else
            {
                // Hypercube: log2 p rounds, each moving half the vector; 8 cores give 3 rounds.
                return Math.Log(topology.NumCores, 2) * (topology[0].NetworkLatency + UnitDataSize * (DataCount / 2d) / bandwidth);
            }
        }
    }
}
