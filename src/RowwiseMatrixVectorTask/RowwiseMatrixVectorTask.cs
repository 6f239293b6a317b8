/*
 * Models row-striped parallel multiplication of a DataCount-by-DataCount matrix by a vector: a
 * compute stage followed by an all-gather of the result blocks. MakeStep picks the stage from the
 * inherited Iteration counter. At 1 it fills per-core operation counts; at any other value it
 * builds ExchangePairs for a complete-graph or hypercube topology and has the base class time
 * them. The drawing methods read the same Iteration value to show the result stripes, one core's
 * share of the matrix and the step pictures. GetParallelCalcTime and GetParallelExchangeTime give
 * closed-form time estimates for the same scheme.
 */
namespace ParaLab
{
    using ParaLab.Properties;
    using PlotComponents;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Представляет класс, описывающий ленточный алгоритм умножения 
    /// матрицы на вектор
    /// </summary>
    [Serializable]
    public class RowwiseMatrixVectorTask : MatrixVectorMultTask
    {
        #region Overridden Properties

        /// <summary>
        /// Получает имя метода
        /// </summary>
        public override string MethodName
        {
            get { return Resources.MethodName; }
        }

        /// <summary>
        /// Получает поддерживаемые топологии
        /// </summary>
        public override string[] Topologies
        {
            get
            {
                // The two names match the topology types tested in MakeStep; for a topology of any
                // other type, neither exchange branch in MakeStep runs.
                string[] topologies = new string[2];
                topologies[0] = "CompleteGraphTopology";
                topologies[1] = "HyperCubeTopology";
                return topologies;
            }
        }

        /// <summary>
        /// Получает короткое описание шага
        /// </summary>
        public override string IterationDescription
        {
            get
            {
                // Iteration reaches 3 after the exchange step, so the solved text appears then;
                // other steps use the base description.
                if (Iteration == 3)
                {
                    return Resources.TaskSolved;
                }

                return base.IterationDescription;
            }
        }

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Инициализирует объект RowwiseMatrixVectorTask, 
        /// который описывает ленточный алгоритм умножения 
        /// матрицы на вектор
        /// </summary>
        /// <param name="numComputers">
        /// Количество вычислителей
        /// </param>
        /// <param name="numProcessors">
        /// Количество процессоров
        /// </param>
        /// <param name="numCores">
        /// Количество ядер
        /// </param>
        public RowwiseMatrixVectorTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Осуществляет шаг метода
        /// </summary>
        public override void MakeStep(Topology topology)
        {
            // Iteration 1 is the compute stage: each core gets an even share of the (2n − 1)·n
            // operation total, e.g. DataCount 1000 and 4 cores give 1999·1000/4 = 499750 per core.
            if (Iteration == 1)
            {
                for (int k = 0; k < NumCores; k++)
                {
                    OperationCounts[k] = (2.0 * DataCount - 1) * DataCount / NumCores;
                }

                CalculateStepTimeCalculations(topology);
            }
            else
            {
                // Any Iteration other than 1 is treated as the exchange stage; the two topology
                // tests are separate ifs, so a topology of neither type records no exchange.
                if (topology is CompleteGraphTopology)
                {
                    // Clearing first keeps pairs from an earlier step out of the timing; the
                    // double loop adds every ordered pair, including i equal to j, each carrying
                    // one block of DataCount / NumCores elements.
                    ExchangePairs.Clear();

                    for (int i = 0; i < NumCores; i++)
                    {
                        for (int j = 0; j < NumCores; j++)
                        {
                            ExchangePairs.Add(new DataExchangePair(i, j, DataCount / NumCores));
                        }
                    }

                    CalculateStepTimeDataExchange(topology);

                    if (IsNeedDataExchangeVisualization)
                    {
                        RaiseDataExchange();
                    }
                }

                if (topology is HyperCubeTopology)
                {
                    // Recursive doubling: with 8 cores n is 3, partners are i±4, then i±2, then
                    // i±1, and the amount sent grows from DataCount/8 to 2·DataCount/8 to
                    // 4·DataCount/8, so each core is charged 7/8 of the vector in total. The cast
                    // truncates the logarithm, so a core count that is not a power of two gets
                    // fewer rounds.
                    int n = (int)Math.Log(NumCores, 2);

                    for (int k = 0; k < n; k++)
                    {
                        int elementsCount = (int)(Math.Pow(2, k) * DataCount / NumCores);
                        int delta = topology.NumCores >> (k + 1);

                        // Each round is cleared and timed on its own, so
                        // CalculateStepTimeDataExchange runs n times in one step.
                        ExchangePairs.Clear();

                        for (int i = 0; i < NumCores; i++)
                        {
                            // The bit of i equal to delta picks the direction: when clear the
                            // partner is above, when set it is below, so both ends of each link
                            // are listed and each core sends once per round.
                            if ((i & delta) == 0)
                            {
                                ExchangePairs.Add(new DataExchangePair(i, i + delta, elementsCount));
                            }
                            else
                            {
                                ExchangePairs.Add(new DataExchangePair(i, i - delta, elementsCount));
                            }
                        }

                        CalculateStepTimeDataExchange(topology);

                        if (IsNeedDataExchangeVisualization)
                        {
                            RaiseDataExchange();
                        }
                    }
                }
            }

            // The counter advances after either stage; completion is judged against the base
            // MaxIterations.
            Iteration++;
            IsCompleted = Iteration > MaxIterations;
        }

        /// <summary>
        /// Визуализирует состояние данных
        /// </summary>
        /// <param name="g">
        /// Графический контекст
        /// </param>
        /// <param name="rect">
        /// Прямоугольник для визуализации
        /// </param>
        /// <param name="plotBuilder">
        /// Построитель графиков
        /// </param>
        /// <param name="selectedCore">
        /// Выбранное ядро
        /// </param>
        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                // size leaves room for NumCores stripes plus two spare units; e.g. a 300×200 rect
                // with 4 cores gives size 40, left = X + 130 and top = Y + 20.
                int minSize = Math.Min(rect.Width, rect.Height);
                float size = (float)minSize / (NumCores + 2);

                // Stripe width is clamped to at least 15 pixels, and left is centred on that
                // clamped width.
                int left = rect.X + (rect.Width - (size >= 15 ? (int)size : 15)) / 2;
                int top = rect.Y + (rect.Height - (int)(size * NumCores)) / 2;

                Pen lightPen = new Pen(ColorTheme["LightColor"].Color);
                Pen darkPen = new Pen(ColorTheme["DarkColor"].Color);

                SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

                // At Iteration 3, after the exchange, every stripe is filled dark with light
                // outlines; the early return still disposes the pens and brushes first.
                if (Iteration == 3)
                {
                    for (int k = 0; k < NumCores; k++)
                    {
                        g.FillRectangle(darkBrush, left, top + k * size, size >= 15 ? size : 15, size);
                        g.DrawRectangle(lightPen, left, top + k * size, size >= 15 ? size : 15, size);
                    }

                    lightPen.Dispose(); darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();
                    return;
                }

                for (int k = 0; k < NumCores; k++)
                {
                    g.FillRectangle(lightBrush, left, top + k * size, size >= 15 ? size : 15, size);
                    g.DrawRectangle(darkPen, left, top + k * size, size >= 15 ? size : 15, size);
                }

                // At Iteration 2, after the compute step, only the selected core's stripe is
                // filled dark; a negative selectedCore highlights none.
                if (Iteration == 2 && selectedCore >= 0)
                {
                    g.FillRectangle(darkBrush, left, top + selectedCore * size, size >= 15 ? size : 15, size);
                }
                lightPen.Dispose(); darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();
            }
        }

        /// <summary>
        /// Визуализирует состояние данных конкретного ядра
        /// </summary>
        /// <param name="g">
        /// Графический контекст
        /// </param>
        /// <param name="rect">
        /// Прямоугольник для визуализации
        /// </param>
        /// <param name="core">
        /// Идентификатор ядра
        /// </param>
        /// <param name="selectedCore">
        /// Идентификатор выбранного ядра
        /// </param>
        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                int minSize = Math.Min(rect.Width, rect.Height);

                // NumCores + 2 columns fit across the square: the block grid, one blank column and
                // the vector column, e.g. 4 cores give six columns of minSize / 6.
                float size = (float)minSize / (NumCores + 2);

                int left = rect.X + (rect.Width - minSize) / 2;
                int top = rect.Y + (rect.Height - (int)(size * NumCores)) / 2;

                Pen darkPen = new Pen(ColorTheme["DarkColor"].Color);

                SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

                for (int i = 0; i < NumCores; i++)
                {
                    for (int j = 0; j < NumCores; j++)
                    {
                        g.FillRectangle(lightBrush, left + i * size, top + j * size, size, size);
                        g.DrawRectangle(darkPen, left + i * size, top + j * size, size, size);
                    }
                }

                // The row numbered core is darkened across every column, marking the row stripe
                // that core owns.
                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(darkBrush, left + i * size, top + core * size, size, size);
                }

                // The vector column sits at index NumCores + 1, leaving column NumCores empty as a
                // gap.
                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(darkBrush, left + size * (NumCores + 1), top + i * size, size, size);
                }
                darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose();
            }
        }

        /// <summary>
        /// Получает список, содержащий битовые образы, 
        /// представляющие текущий шаг метода
        /// </summary>
        /// <param name="core">
        /// Идентификатор ядра
        /// </param>
        /// <returns>
        /// Список битовых образов
        /// </returns>
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> pictures = new List<Bitmap>();

            Bitmap bitmap = new Bitmap(400, 70);
            Graphics g = Graphics.FromImage(bitmap);

            Pen darkPen = new Pen(ColorTheme["DarkColor"].Color);

            SolidBrush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
            SolidBrush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

            Font font = new Font("Arial", 8);

            // Block stacks span 50 pixels vertically, from y 5 to 55, so they fit the 70-pixel
            // bitmap for any core count; x positions of the pieces are fixed.
            float size = 50.0f / NumCores;

            // Iteration 2 pictures this core's compute step: its row stripe times the full vector
            // yields its one result block; any other Iteration draws the gathered vector instead.
            if (Iteration == 2)
            {
                // Рисуем матрицу блоков

                for (int i = 0; i < NumCores; i++)
                {
                    for (int j = 0; j < NumCores; j++)
                    {
                        g.FillRectangle(lightBrush, 20 + i * size, 5 + j * size, size, size);
                        g.DrawRectangle(darkPen, 20 + i * size, 5 + j * size, size, size);
                    }
                }

                // Рисуем блок строки

                for (int j = 0; j < NumCores; j++)
                {
                    g.FillRectangle(darkBrush, 20 + j * size, 5 + core * size, size, size);
                }

                g.DrawString("x", font, Brushes.Black, 75, 25);

                // Рисуем блок вектора

                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(darkBrush, 90, 5 + i * size, size, size);
                }

                g.DrawString("=", font, Brushes.Black, 125, 25);

                // Рисуем блоки после умножения

                for (int j = 0; j < NumCores; j++)
                {
                    for (int i = 0; i < NumCores; i++)
                    {
                        g.FillRectangle(lightBrush, 140, 5 + j * size, size, size);
                        g.DrawRectangle(darkPen, 140, 5 + j * size, size, size);
                    }
                }
                
                // Only this core's result block is filled dark; the rest of the result column
                // stays light.
                g.FillRectangle(darkBrush, 140, 5 + core * size, size, size);

                g.DrawString(Tools.MakeStringByTemplate(Resources.BlockCalculated, core), font, Brushes.Black, 170, 25);
            }
            else
            {
                // Рисуем собранный вектор

                for (int i = 0; i < NumCores; i++)
                {
                    g.FillRectangle(darkBrush, 20, 5 + i * size, size, size);
                }

                g.DrawString(Tools.MakeStringByTemplate(Resources.VectorCollected, core), font, Brushes.Black, 50, 25);
            }

            // The Graphics is disposed before the bitmap is handed out; the caller receives one
            // bitmap in a one-element list.
            g.Dispose();
            darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); font.Dispose();

            pictures.Add(bitmap);

            return pictures;
        }

        /// <summary>
        /// Восстанавливает неперсистентные поля класса после десериализации
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            // No fields of this class need restoring, so only the base restore runs.
            base.RestoreAfterDeserialization();
        }

        /// <summary>
        /// Получает время вычислений в секундах
        /// </summary>
        /// <param name="topology">
        /// Описание телекоммуникационной сети
        /// </param>
        /// <returns>
        /// Время вычислений в секундах
        /// </returns>
        public override double GetParallelCalcTime(Topology topology)
        {
            // Uses core 0's Power for every core; e.g. DataCount 1000, 4 cores and Power 1 give
            // 499750 · 0.001 = 499.75.
            return (2.0 * DataCount - 1) * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        /// <summary>
        /// Получает время пересылки данных в секундах
        /// </summary>
        /// <param name="topology">
        /// Описание телекоммуникационной сети
        /// </param>
        /// <returns>
        /// Время пересылки данных в секундах
        /// </returns>
        public override double GetParallelExchangeTime(Topology topology)
        {
            // NetworkBandwidth is multiplied by 1024·1024 and divided by 10^6 before it is used as
            // a divisor.
            double bandwidth = topology[0].NetworkBandwidth * 1024 * 1024 / 1000000.0;

            // Latency is paid once per hypercube round, log2 of the core count, and the volume is
            // the (p − 1)/p share of the vector, matching the 7/8 total in MakeStep for 8 cores;
            // e.g. 4 cores, DataCount 1000 and UnitDataSize 8 give 2·latency + 6000 / bandwidth.
            return topology[0].NetworkLatency * Math.Log(topology.NumCores, 2) + UnitDataSize * DataCount / topology.NumCores * (topology.NumCores - 1) / bandwidth;
        }

        #endregion
    }
}
