/*
 * Simulates striped matrix multiplication on a ring of cores and draws its progress.
 * GenerateInitData allocates a NumCores-by-NumCores grid of flags, one per result block. Each
 * MakeStep call marks one block per core, sets that step's operation counts and queues a ring
 * shift of the strips labelled B, from core i to core i - 1. It then adds the compute and exchange
 * time for the given topology. The drawing methods read the same grid and the Iteration counter to
 * show finished blocks, the data each core holds, and package labels. GetParallelCalcTime and
 * GetParallelExchangeTime give closed-form estimates for a whole run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ParaLab.Properties;
using PlotComponents;

namespace ParaLab
{
    [Serializable]
    public class TapeMatrixMultTask : MatrixMultTask
    { 
        /// <summary>
        /// Result block flags, indexed [core, column] and set true once MakeStep marks that block.
        /// Only GenerateInitData allocates this array, so it must run before MakeStep or
        /// DrawDataState index into it.
        /// </summary>
        private bool[,] matrixResult;

        public TapeMatrixMultTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        { }

        /// <summary>
        /// Gets method (algorithm) name
        /// </summary>
        public override string MethodName
        {
            get { return Resources.MethodName; }
        }

        /// <summary>
        /// Gets array of topologies which are most appropriate for the algorithm.
        /// Array is ordered in descreasing appropriateness. 
        /// Output data example:
        /// "{RingTopology (most appropriate), CompleteGraphTopology (less appropriate)}"
        /// </summary>
        public override string[] Topologies
        {
            get
            {
                // Ring comes first because MakeStep only ever sends from core i to core i - 1,
                // with core 0 wrapping to the last core, which is exactly a ring's neighbour link.
                return new string[] { "RingTopology", "CompleteGraphTopology" };
            }
        }

        public override int MaxIterations
        {
            // One step per core: a strip has to pass through every core before each core has
            // marked every column of its row in matrixResult.
            get { return NumCores; }
        }

        /// <summary>
        /// Gets description for iteration
        /// </summary>
        public override string IterationDescription
        {
            get { return Resources.IterationDescription; }
        }


        /// <summary>
        /// Makes initialization of additional data structures (if it is needed)
        /// </summary>
        public override void GenerateInitData()
        {
            // The grid is square in the core count, not the matrix size, because each cell stands
            // for a whole block that one core computes in one step.
            matrixResult = new bool[NumCores, NumCores];

            for (int i = 0; i < NumCores; i++)
            {
                for (int j = 0; j < NumCores; j++)
                {
                    matrixResult[i, j] = false;
                }
            }
        }


        /// <summary>
        /// Calculates common number of elementary operations for one iteration (one core)
        /// </summary>
        private double CalcOperationsOneIteration(int numCores)
        {
            // Rows in one strip, rounded up so uneven splits are not undercounted. For DataCount
            // 10 and 4 cores, ceil(2.5) is 3, giving 3 * 3 * (2 * 10 - 1) = 171 operations, since
            // each result element takes 10 multiplications and 9 additions.
            double numOpLines = Math.Ceiling(Convert.ToDouble(this.DataCount) / numCores);
            return numOpLines * numOpLines * (2 * this.DataCount - 1);
        }

        /// <summary>
        /// Makes one step of the algorithm
        /// </summary>
        public override void MakeStep(Topology topology)
        {
            // Elements each core sends per step, using integer division. For DataCount 10 and 4
            // cores this is 100 / 4 = 25; any remainder is dropped.
            int stripDataCount = this.DataCount * this.DataCount / NumCores;

            // Pairs from the previous step are removed so the exchange time and visualization
            // below see only this step's ring shift.
            ExchangePairs.Clear();
            for (int i = 0; i < NumCores; i++)
            {
                // operations
                this.OperationCounts[i] = CalcOperationsOneIteration(NumCores);
                
                // At step k (starting at 1) core i holds strip (i + k - 1) mod NumCores, as strips
                // move to core i - 1 each step, and completes that column; with 4 cores at step 2,
                // core 0 marks column 1. After NumCores steps every cell of the grid is set.
                matrixResult[i, (i + this.Iteration - 1) % NumCores] = true;

                // data exchange
                if (i == 0)
                {
                    // Core 0 has no lower neighbour, so its strip wraps to the last core and
                    // closes the ring.
                    ExchangePairs.Add(new DataExchangePair(0, NumCores - 1, stripDataCount));
                }
                else
                {
                    ExchangePairs.Add(new DataExchangePair(i, i - 1, stripDataCount));
                }
            }

            // Both calculations read the OperationCounts and ExchangePairs filled in the loop
            // above, so they must come after it.
            this.CalculateStepTimeCalculations(topology);
            CalculateStepTimeDataExchange(topology);

            if (this.IsNeedDataExchangeVisualization)
                this.RaiseDataExchange();

            // Completion is tested before the increment. The step that runs with Iteration equal
            // to MaxIterations is therefore the last one, and Iteration ends one past it.
            this.IsCompleted = this.Iteration == this.MaxIterations;
            this.Iteration++;
        }


        public override Bitmap GetPackageImage(DataExchangePair exchangePair, int coreLength)
        {
            // With more than 10 cores a strip index can have two digits, so the package is drawn
            // wider to fit its label.
            int width = this.NumCores > 10 ? 40 : 30;
            Bitmap res = new Bitmap(width, 15);
            Graphics g = Graphics.FromImage(res);
            using (Brush fillBrush = new SolidBrush(Color.FromArgb(255, 255, 0)))
                g.FillRectangle(fillBrush, 0, 0, width, 15);
            g.DrawRectangle(Pens.Black, 0, 0, width - 1, 14);
            g.DrawLine(Pens.Black, 0, 0, width / 2 - 7, 4);
            g.DrawLine(Pens.Black, width, 0, width / 2 + 7, 4);

            // The label is the index of the strip the sending core holds, computed with the same
            // (core + Iteration - 1) mod NumCores formula that MakeStep uses to mark columns.
            string msg = "B" + ((exchangePair.From + this.Iteration - 1) % this.NumCores).ToString();
            using (Font font = new Font("Arial", 10))
                g.DrawString(msg, font, Brushes.Black, width / 2 - 9, 0);
            g.Dispose();

            return res;
        }

        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (this.IsNeedDataVisualization == false)
                return;

            // The grid fills 80% of the shorter side and is centred in rect. Cell size uses
            // integer division, so a few pixels can stay unused at the right and bottom.
            int mAreaSize = (int)(Math.Min(rect.Width, rect.Height) * 0.8);
            int mX = rect.X + (rect.Width - mAreaSize) / 2;
            int mY = rect.Y + (rect.Height - mAreaSize) / 2;
            int cellSize = mAreaSize / NumCores;

            Pen lightPen = new Pen(this.ColorTheme["LightColor"].Color);
            Pen darkPen = new Pen(this.ColorTheme["DarkColor"].Color);
            Brush lightBrush = new SolidBrush(this.ColorTheme["LightColor"].Color);
            Brush darkBrush = new SolidBrush(this.ColorTheme["DarkColor"].Color);
           
            // draw final products
            for (int i = 0; i < NumCores; i++)
            {
                for (int j = 0; j < NumCores; j++)
                {
                    // Computed blocks are dark with light outlines; pending blocks use the reverse
                    // colours. The first index runs horizontally here.
                    if (matrixResult[i, j] == true)
                    {
                        g.FillRectangle(darkBrush, mX + cellSize * i, mY + cellSize * j, cellSize, cellSize);
                        g.DrawRectangle(lightPen, mX + cellSize * i, mY + cellSize * j, cellSize, cellSize);
                    }
                    else
                    {
                        g.FillRectangle(lightBrush, mX + cellSize * i, mY + cellSize * j, cellSize, cellSize);
                        g.DrawRectangle(darkPen, mX + cellSize * i, mY + cellSize * j, cellSize, cellSize);
                    }
                }
            }
            lightPen.Dispose(); darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();
        }

        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (this.IsNeedDataVisualization == false)
                return;

            int size = Math.Min(rect.Width, rect.Height);
            float unitSize = (float)size / NumCores;
            // With Iteration k > 0 the offset is k - 1, so core 1 with 4 cores and Iteration 3
            // highlights column (1 + 2) mod 4 = 3. After completion it is reduced by one more.
            int opDataBlock = (this.Iteration == 0) ? 0 : this.Iteration - 1;
            if (this.IsCompleted)
                opDataBlock--;

            Pen darkPen = new Pen(this.ColorTheme["DarkColor"].Color);
            Brush lightBrush = new SolidBrush(this.ColorTheme["LightColor"].Color);
            Brush darkBrush = new SolidBrush(this.ColorTheme["DarkColor"].Color);
            Brush selBrush = new SolidBrush(this.ColorTheme["SelectionColor"].Color);
            Brush moveBrush = new SolidBrush(Color.White);

            // init color
            for (int i = 0; i < NumCores; i++)
            {
                for (int j = 0; j < NumCores; j++)
                {
                    g.FillRectangle(lightBrush, rect.X + unitSize * i, rect.Y + unitSize * j, unitSize, unitSize);
                    g.DrawRectangle(darkPen, rect.X + unitSize * i, rect.Y + unitSize * j, unitSize, unitSize);
                }
            }

            // core color
            for (int i = 0; i < NumCores; i++)
            {
                // The core's own row is filled dark across all columns.
                g.FillRectangle(darkBrush, rect.X + unitSize * i, rect.Y + unitSize * core, unitSize, unitSize);
            }
            
            // selection color
            for (int j = 0; j < NumCores; j++)
            {
                // Column (core + opDataBlock) mod NumCores gets the selection colour. Next, the
                // cell where that column crosses the core's row is overdrawn in white.
                g.FillRectangle(selBrush, rect.X + unitSize * ((core + opDataBlock) % NumCores), rect.Y + unitSize * j, unitSize, unitSize);
            }
            
            // move color
            g.FillRectangle(moveBrush, rect.X + unitSize * ((core + opDataBlock) % NumCores), rect.Y + unitSize * core, unitSize, unitSize);
            darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); selBrush.Dispose(); moveBrush.Dispose();
        }


        public override List<Bitmap> GetIterationPictures(int core)
        { 
            List<Bitmap> res = new List<Bitmap>();

            // Integer division keeps each of the three grids about 40 px wide. With 8 cores, for
            // example, cells are 5 px and the grids start at x = 20, 90 and 160, leaving gaps for
            // the "x" and "=" symbols.
            int unitSize = 40 / this.NumCores;

            Graphics g = null;
            Bitmap bmp = null;

            {
                Pen darkPen = new Pen(this.ColorTheme["DarkColor"].Color);
                Brush lightBrush = new SolidBrush(this.ColorTheme["LightColor"].Color);
                Brush darkBrush = new SolidBrush(this.ColorTheme["DarkColor"].Color);
                Font symbolFont = new Font("Arial", 8);

                bmp = new Bitmap(400, 50);
                g = Graphics.FromImage(bmp);

                // step i - 1 - 1
                for (int i = 0; i < this.NumCores; i++)
                {
                    for (int j = 0; j < this.NumCores; j++)
                    {
                        g.FillRectangle(lightBrush, 20 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                        g.DrawRectangle(darkPen, 20 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                    }
                }
                // core color
                for (int i = 0; i < this.NumCores; i++)
                {
                    g.FillRectangle(darkBrush, 20 + unitSize * i, 5 + unitSize * core, unitSize, unitSize);
                }
                g.DrawString("x", symbolFont, Brushes.Black, 72, 17);

                // step i - 1 - 2
                for (int i = 0; i < this.NumCores; i++)
                {
                    for (int j = 0; j < this.NumCores; j++)
                    {
                        g.FillRectangle(lightBrush, 90 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                        g.DrawRectangle(darkPen, 90 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                    }
                }
                for (int i = 0; i < this.NumCores; i++)
                {
                    // After MakeStep has run with value k, Iteration is k + 1, so (Iteration +
                    // core - 2) equals core + k - 1. That is the column MakeStep just marked, so
                    // this picture shows the step already done.
                    g.FillRectangle(darkBrush, 90 + unitSize * ((this.Iteration + core - 2) % this.NumCores), 5 + unitSize * i, unitSize, unitSize);
                }
                g.DrawString("=", symbolFont, Brushes.Black, 142, 17);

                // step i
                for (int i = 0; i < this.NumCores; i++)
                {
                    for (int j = 0; j < this.NumCores; j++)
                    {
                        g.FillRectangle(lightBrush, 160 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                        g.DrawRectangle(darkPen, 160 + unitSize * i, 5 + unitSize * j, unitSize, unitSize);
                    }
                }
                // The result grid shows only the single block at the core's row and that same
                // column.
                g.FillRectangle(darkBrush, 160 + unitSize * ((this.Iteration + core - 2) % this.NumCores), 5 + unitSize * core, unitSize, unitSize);

                // The caption shows Iteration - 1, matching the completed step the grids depict.
                g.DrawString(Resources.Iteration + " " + (this.Iteration - 1), symbolFont, Brushes.Black, 212, 17);
                    
                res.Add(bmp);
                g.Dispose();
                darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); symbolFont.Dispose();
            }

            return res;
        }
        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // Each of DataCount² result elements takes 2 * DataCount - 1 operations, split evenly
            // over the cores without the rounding used in CalcOperationsOneIteration. The total is
            // scaled by 0.001 and divided by core 0's power, so all cores are taken as equal.
            return (2.0 * DataCount - 1.0) * DataCount * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            // Multiplying NetworkBandwidth by 1024 * 1024 and dividing by 10⁶ turns megabytes per
            // second into bytes per microsecond.
            double bytesPerMicrosec = topology[0].NetworkBandwidth * 1024.0 * 1024.0 / 1000000;
            // There are NumCores - 1 shifts, each costing one latency plus the transfer of a
            // DataCount by DataCount / NumCores strip of UnitDataSize units. Only core 0's link
            // parameters are used.
            return (topology.NumCores - 1) * (topology[0].NetworkLatency + UnitDataSize * DataCount * (DataCount / topology.NumCores) / bytesPerMicrosec);
        }
    }
}
