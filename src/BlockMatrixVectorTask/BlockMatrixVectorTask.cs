/*
 * Models a block-partitioned matrix-vector product on a square mesh of Side by Side cores and
 * draws its state. The first MakeStep charges every core with multiplying one matrix block by one
 * vector block. The next step charges row-wise exchanges: partial sums are first passed left to
 * column 0, and the collected block is then passed back right across each row. The Iteration
 * counter shared with the base class picks which step runs and which picture the drawing methods
 * produce. GetParallelCalcTime and GetParallelExchangeTime give closed-form time estimates from
 * the topology alone.
 */
using System;
using System.Collections.Generic;
using ParaLab;
using System.Drawing;
using PlotComponents;

namespace ParaLab
{
    //3.1.1 умножение матрицы на вектор -  blocks
    [Serializable]
    public class BlockMatrixVectorTask : MatrixVectorMultTask
    {

        /// <summary>
        /// Number of block rows and block columns; cores are addressed by mesh row and column
        /// 0..Side-1, and each block edge covers DataCount / Side elements.
        /// </summary>
        protected int Side;

        override public string MethodName {
            get { return Properties.Resources.MethodName; }
        }
        /// <summary>
        /// Only the mesh topology is offered, since every step addresses cores by mesh row and
        /// column.
        /// </summary>
        override public string[] Topologies {
            get { return new string[] { "MeshTopology" }; }
        }

        /// <summary>
        /// Iteration 3 is reached after the exchange step, so from then on the solved message
        /// replaces the base description.
        /// </summary>
        override public string IterationDescription {
            get {
                if (base.Iteration == 3)
                    return Properties.Resources.TaskSolved;
                return base.IterationDescription;
            }
        }

        public BlockMatrixVectorTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            // Side is fixed here from the computer and core counts; MakeStep and all drawing code
            // depend on it.
            Side = MeshTopology.GetSide(numComputers, numCores);
        }

        override public void MakeStep(Topology topology)
        {

            // Iteration 1 is the local compute step; any other iteration value runs the exchange
            // branch.
            if (base.Iteration == 1)
            {

                // Each core multiplies an (n/Side)-square block by a vector piece: n/Side rows,
                // each costing 2·n/Side − 1 operations. For DataCount 100 and Side 2 this gives 50
                // × 99 = 4950 operations per core.
                for (int core = 0; core < this.NumCores; core++)
                    this.OperationCounts[core] = (double)this.DataCount / Side * (2 * (double)this.DataCount / Side - 1);
                // The counts must be filled before this call, which turns them into step time.
                base.CalculateStepTimeCalculations(topology);

            } else {

                //  СТЕК                
                for (int i = Side - 1; i > 0; i--)
                {
                    // Each pass i sends DataCount / Side values from column i to column i−1 in all
                    // Side rows at once, running from the last column down to column 1 so partial
                    // sums gather in column 0. With Side 3 there are two passes, 2→1 then 1→0.
                    // Clearing first keeps only this pass's pairs.
                    this.ExchangePairs.Clear();
                    for (int j = 0; j < Side; j++)
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn(j, i, NumComputers, NumCores),
                                                                    MeshTopology.GetCoreByRowColumn(j, i - 1, NumComputers, NumCores),
                                                                    this.DataCount / Side));
                    // Each pass is timed as its own exchange, so this phase adds Side − 1
                    // sequential rounds.
                    base.CalculateStepTimeDataExchange(topology);

                    // The visualization event fires once per pass, after that pass's time has been
                    // counted.
                    if (base.IsNeedDataExchangeVisualization)
                        base.RaiseDataExchange();
                }

                //  ВСЕМ
                for (int i = 0; i < Side - 1; i++)
                {
                    // Mirrors the first phase: passes go 0→1, 1→2, up to Side−2→Side−1, carrying
                    // the collected block back across each row. The whole exchange step therefore
                    // costs 2 × (Side − 1) rounds, e.g. four for Side 3.
                    this.ExchangePairs.Clear();
                    for (int j = 0; j < Side; j++)
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn(j, i, NumComputers, NumCores),
                                                                    MeshTopology.GetCoreByRowColumn(j, i + 1, NumComputers, NumCores),
                                                                    this.DataCount / Side));
                    base.CalculateStepTimeDataExchange(topology);

                    if (base.IsNeedDataExchangeVisualization)
                        base.RaiseDataExchange();
                }

            }

            // Iteration advances after either branch; IsCompleted then compares it with
            // MaxIterations from the base class.
            base.Iteration++;
            base.IsCompleted = base.Iteration > this.MaxIterations;
        }

        //рисование состояния данных
        override public void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (!base.IsNeedDataVisualization) return;

            // Draws a single column of Side result-vector cells. The cell size is the smaller of
            // Width / (2·Side − 1) and Height / Side, both integer divisions done before
            // conversion to float.
            float cellSide = Math.Min(rect.Width / (2 * Side - 1), rect.Height / Side);
            // Centers the one-cell-wide column horizontally and the stack of Side cells
            // vertically.
            int startX = rect.X + (rect.Width - (int)cellSide) / 2;
            int startY = rect.Y + (rect.Height - (int)(cellSide * Side)) / 2;

            Pen drawPen = new Pen(ColorTheme["DarkColor"].Color);
            SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);
            // Gray marks a block that holds only partial sums.
            SolidBrush grayBrush = new SolidBrush(Tools.GetColorByValue(0.5, 0, 1, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));

            for (int r = 0; r < Side; r++)
            {
                g.FillRectangle(lightBrush, startX, startY + r * cellSide, cellSide, cellSide);
                g.DrawRectangle(drawPen, startX, startY + r * cellSide, cellSide, cellSide);
            }

            // A negative selectedCore, or one outside the mesh, leaves all cells light; otherwise
            // the cell at the selected core's row is shaded.
            if (selectedCore >= 0 && MeshTopology.IsCoreInMesh(selectedCore, NumComputers, NumCores))
            {
                // After the compute step the core's row block is gray; after the exchange it is
                // dark; at iteration 1 nothing is shaded.
                if (Iteration == 2)
                {
                    g.FillRectangle(grayBrush, startX, startY + cellSide * MeshTopology.GetRowByCore(selectedCore, NumComputers, NumCores), cellSide, cellSide);
                    g.DrawRectangle(drawPen, startX, startY + cellSide * MeshTopology.GetRowByCore(selectedCore, NumComputers, NumCores), cellSide, cellSide);
                }
                else
                    if (Iteration == 3)
                    {
                        g.FillRectangle(darkBrush, startX, startY + cellSide * MeshTopology.GetRowByCore(selectedCore, NumComputers, NumCores), cellSide, cellSide);
                    }
            }
            // The pens and brushes are created on every call and released here.
            drawPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); grayBrush.Dispose();
        }

        //отрисовка данных процессорного ядра
        override public void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (!base.IsNeedDataVisualization) return;
            // Cores outside the mesh have no block and draw nothing.
            if (!MeshTopology.IsCoreInMesh(core, NumComputers, NumCores)) return;

            int squareSide = Math.Min(rect.Width, rect.Height);
            // Side + 2 cells span the square: Side for the matrix grid, one as a gap, and one for
            // the vector column at offset Side + 1. With a 120-pixel square and Side 4, each cell
            // is 20 pixels and the vector column sits 100 pixels in.
            float cellSide = (float)squareSide / (Side + 2);
            int startX = rect.X + (rect.Width - squareSide) / 2;
            int startY = rect.Y + (rect.Height - (int)(cellSide * Side)) / 2;

            Pen drawPen = new Pen(ColorTheme["DarkColor"].Color);
            SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

            for (int r = 0; r < Side; r++)
                for (int c = 0; c < Side; c++)
                {
                    g.FillRectangle(lightBrush, startX + r * cellSide, startY + c * cellSide, cellSide, cellSide);
                    g.DrawRectangle(drawPen, startX + r * cellSide, startY + c * cellSide, cellSide, cellSide);
                }

            // The core's own matrix block is darkened, placed by its mesh column on x and its row
            // on y.
            g.FillRectangle(darkBrush, startX + cellSide * (MeshTopology.GetColumnByCore(core, NumComputers, NumCores)),
                                        startY + cellSide * (MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                                        cellSide, cellSide);


            for (int r = 0; r < Side; r++)
            {
                g.FillRectangle(lightBrush, startX + cellSide * (Side + 1), startY + r * cellSide, cellSide, cellSide);
                g.DrawRectangle(drawPen, startX + cellSide * (Side + 1), startY + r * cellSide, cellSide, cellSide);
            }

            // The vector block a core multiplies matches its matrix block's column, so the dark
            // vector cell is picked by the column index, not the row.
            g.FillRectangle(darkBrush, startX + cellSide * (Side + 1), startY + cellSide * (MeshTopology.GetColumnByCore(core, NumComputers, NumCores)), cellSide, cellSide);
            drawPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();

        }

        // рисование частичных результатов шагов алгоритма
        override public List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> res = new List<Bitmap>();

            // Cores outside the mesh get an empty list.
            if (!MeshTopology.IsCoreInMesh(core, NumComputers, NumCores))
                return res;

            // Fixed 400×70 canvas; cellSize = 50 / Side keeps the grid and the columns 50 pixels
            // tall, e.g. 25 pixels per cell for Side 2.
            Bitmap iterPicture = new Bitmap(400, 70);
            Graphics g = Graphics.FromImage(iterPicture);

            Pen drawPen = new Pen(ColorTheme["DarkColor"].Color);
            SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);
            SolidBrush grayBrush = new SolidBrush(Tools.GetColorByValue(0.5, 0, 1, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));

            Font font = new Font("Arial", 8);
            float cellSize = (float)50 / Side;

            // Iteration 2 shows block × vector piece = partial result; any other iteration shows
            // only the collected result block.
            if (Iteration == 2)
            {

                for (int r = 0; r < Side; r++)
                    for (int c = 0; c < Side; c++)
                    {
                        g.FillRectangle(lightBrush, 20 + r * cellSize, 5 + c * cellSize, cellSize, cellSize);
                        g.DrawRectangle(drawPen, 20 + r * cellSize, 5 + c * cellSize, cellSize, cellSize);
                    }

                // Same column-on-x, row-on-y placement as in DrawCoreData.
                g.FillRectangle(darkBrush, 20 + cellSize * (MeshTopology.GetColumnByCore(core, NumComputers, NumCores)),
                                          5 + cellSize * (MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                                          cellSize, cellSize);

                g.DrawString("x", font, Brushes.Black, 75, 25);

                for (int r = 0; r < Side; r++)
                {
                    g.FillRectangle(lightBrush, 90, 5 + r * cellSize, cellSize, cellSize);
                    g.DrawRectangle(drawPen, 90, 5 + r * cellSize, cellSize, cellSize);
                }

                g.FillRectangle(darkBrush, 90, 5 + cellSize * (MeshTopology.GetColumnByCore(core, NumComputers, NumCores)),
                                          cellSize, cellSize);

                g.DrawString("=", font, Brushes.Black, 125, 25);

                // Result column at x 140; the core's row block is gray because it holds only this
                // core's partial sum.
                for (int r = 0; r < Side; r++)
                    for (int c = 0; c < Side; c++)
                    {
                        g.FillRectangle(lightBrush, 140, 5 + r * cellSize, cellSize, cellSize);
                        g.DrawRectangle(drawPen, 140, 5 + r * cellSize, cellSize, cellSize);
                    }

                g.FillRectangle(grayBrush, 140, 5 + cellSize * (MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                                          cellSize, cellSize);
                g.DrawRectangle(drawPen, 140, 5 + cellSize * (MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                                          cellSize, cellSize);

                // The caption's second line fills the template with the core's row index.
                g.DrawString(Properties.Resources.PartialSumCalculated_1 + "\n" +
                             Tools.MakeStringByTemplate(Properties.Resources.PartialSumCalculated_2, MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                             font, Brushes.Black, 170, 20);

            }
            else
            {

                // Result column with the core's row block dark, captioned with that row and the
                // core number.
                for (int r = 0; r < Side; r++)
                {
                    g.FillRectangle(lightBrush, 20, 5 + r * cellSize, cellSize, cellSize);
                    g.DrawRectangle(drawPen, 20, 5 + r * cellSize, cellSize, cellSize);
                }

                g.FillRectangle(darkBrush, 20, 5 + cellSize * (MeshTopology.GetRowByCore(core, NumComputers, NumCores)),
                                          cellSize, cellSize);

                g.DrawString(Tools.MakeStringByTemplate(Properties.Resources.VectorBlockCollected, MeshTopology.GetRowByCore(core, NumComputers, NumCores), core),
                             font, Brushes.Black, 50, 25);

            }

            // The Graphics and drawing tools are released, but the bitmap is not: it goes to the
            // caller inside the list.
            g.Dispose();
            drawPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); grayBrush.Dispose(); font.Dispose();
            res.Add(iterPicture);

            return res;
        }

        /// <summary>
        /// Nothing is rebuilt beyond what the base class restores; Side is a plain field of the
        /// serializable class.
        /// </summary>
        override public void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // Takes the square root of the topology's core count as the mesh side, and core 0's
            // Power for every core. For DataCount 1000 on 4 cores: 500 × 999 × 0.001 = 499.5,
            // divided by Power.
            double sqrt = Math.Sqrt(topology.NumCores);
            return (this.DataCount / sqrt) * (2 * this.DataCount / sqrt - 1) * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts NetworkBandwidth by the factor 1024·1024 / 1 000 000 before data volume is
            // divided by it.
            double bandWidth = topology[0].NetworkBandwidth * 1024 * 1024 / 1000000.0;

            double sqrt = Math.Sqrt(topology.NumCores);

            // Charges log2 of the mesh side rounds, each costing latency plus one block of
            // DataCount / sqrt values of UnitDataSize. With 16 cores: 2 × (latency + UnitDataSize
            // × DataCount / 4 / bandWidth).
            return Math.Log(sqrt, 2) * (topology[0].NetworkLatency + UnitDataSize * (DataCount / sqrt) / bandWidth);
        }
    }
}
