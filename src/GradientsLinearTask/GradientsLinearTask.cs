using System;
using System.Collections.Generic;
using System.Drawing;
using PlotComponents;

namespace ParaLab
{
    [Serializable]
    public class GradientsLinearTask : LinearSystemTask
    {
        #region Properties

        public override string MethodName
        {
            get { return Properties.Resources.MethodName; }
        }

        public override string[] Topologies
        {
            get
            {
                return new string[] { "CompleteGraphTopology", "HyperCubeTopology" };
            }
        }

        public override int MaxIterations
        {
            get { return DataCount; }
        }

        public override string IterationDescription
        {
            get { return ""; }
        }
        
        #endregion

        protected double[,] A; // шукана матриця
        protected double[] B; // права частина
        protected double[] XPrecise; // вірний розв'язок (правильна відповідь)
        protected double[] XApprox; // поточне наближення
        protected double[] D; // напрям шуканої точки
        protected double[] G; // градієнт поточного наближення

        public GradientsLinearTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
        }

        /// <summary>
        /// генерує початкові дані системи для розв’язання
        /// </summary>
        public override void GenerateInitData()
        {
            A = new double[DataCount, DataCount];
            for (int i = 0; i < DataCount; i++)
                A[i, i] = random.NextDouble() * 10;
            
            XPrecise = new double[DataCount];
            for (int i = 0; i < DataCount; i++)
                XPrecise[i] = random.NextDouble() * 4;

            B = new double[DataCount];
            for (int i = 0; i < DataCount; i++)
                for (int j = 0; j < DataCount; j++)
                    B[i] += A[i, j] * XPrecise[j];

            G = new double[DataCount];
            for (int i = 0; i < DataCount; i++)
                G[i] = -B[i];

            XApprox = new double[DataCount]; // початково - нульовий вектор
            D = new double[DataCount];
            Iteration = 0;
        }

        /// <summary>
        /// здійснити крок виконання паралельного алгоритму до розв'язку
        /// </summary>
        /// <param name="topology">топологія (для розрахунку часу виконання)</param>
        public override void MakeStep(Topology topology)
        {
            // зберігаємо попередній градієнт
            double[] g0 = new double[DataCount];
            for (int i = 0; i < DataCount; i++)
                g0[i] = G[i];

            // новий градієнт (1.42)
            for (int i = 0; i < DataCount; i++)
            {
                G[i] = 0;
                for (int j = 0; j < DataCount; j++)
                    G[i] += A[i, j] * XApprox[j];
                // Subtracting B makes G = A·X − B, the residual with its sign flipped, so G is
                // zero exactly when XApprox solves the system.
                G[i] -= B[i];
            }

            // коефіціент при новому напрямку (1.43)
            double m1 = 0;
            double m2 = 0;
            // On the first step g0 is the initial G (−B) and D is all zeros, so the ratio m2/m1
            // only matters from the second step on; if B is all zeros, m1 is zero and m2/m1 gives
            // NaN.
            for (int i = 0; i < DataCount; i++)
                m1 += g0[i] * g0[i];
            for (int i = 0; i < DataCount; i++)
                m2 += G[i] * G[i];

            // новий напрямок (1.41)
            for (int i = 0; i < DataCount; i++)
                D[i] = (m2 / m1) * D[i] - G[i];

            // формувуємо коефіцієнти
            double c1 = 0;
            double c2 = 0;
            // Along a descent direction c1 is negative, so alpha comes out negative and the
            // subtraction below actually moves XApprox forward along D.
            for (int i = 0; i < DataCount; i++)
                c1 += D[i] * G[i];
            // Only the diagonal of A is ever nonzero, but the full double loop is kept; the cost
            // model below counts it as a full matrix-vector product.
            for (int i = 0; i < DataCount; i++)
                for (int j = 0; j < DataCount; j++)
                    c2 += D[i] * A[i, j] * D[j];

            // новий крок (1.40)
            double alpha = c1 / c2;

            // формуємо нове наближення (1.39)
            for (int i = 0; i < DataCount; i++)
                XApprox[i] -= alpha * D[i];

            // вказуємо обчислювальні зусилля для паралельного алгоритму
            for (int i = 0; i < NumCores; i++)
                OperationCounts[i] =
                    (2.0 * (2 * DataCount - 1) * DataCount / NumCores) // обчислення - множення матриці на вектор
                                                                       // (+ білінійна форма векторів)
                    + 13.0 * DataCount; // обчислення - решта

            // Computation time has to be recorded before the exchange phases, because each
            // exchange call below adds its own time for this step.
            CalculateStepTimeCalculations(topology);
            if (topology is CompleteGraphTopology)
            {
                // в нашому випадку - обмін напрямком
                ExchangePairs.Clear();
                // Every ordered pair is added, i == j included, and each sends its
                // (NumCores−1)/NumCores share of the vector; for example, 100 values on 4 cores
                // gives 75 values per pair.
                for (int i = 0; i < NumCores; i++)
                    for (int j = 0; j < NumCores; j++)
                        ExchangePairs.Add(new DataExchangePair(i, j, (NumCores - 1) * DataCount / NumCores));

                CalculateStepTimeDataExchange(topology);
                if (IsNeedDataExchangeVisualization)
                    RaiseDataExchange();
            }
            if (topology is HyperCubeTopology)
            {
                // в нашому випадку - різні частини (1, 2, 4 float64)
                // spread-phase
                int numDims = (int)Math.Log(NumCores, 2);
                for (int dim = 0; dim < numDims; dim++)
                {
                    // The volume doubles with each phase, e.g. 8 cores and 64 values gives 16, 32,
                    // 64.
                    int phaseDataCount = (int)(Math.Pow(2, dim + 1) * DataCount / NumCores);
                    // The partner mask starts at the highest bit and moves down, so with 8 cores
                    // the phases pair cores by bits 4, 2, 1.
                    int neighbour = topology.NumCores >> (dim + 1);
                    ExchangePairs.Clear();
                    for (int i = 0; i < NumCores; i++)
                    {
                        if ((i & neighbour) == 0)
                            ExchangePairs.Add(new DataExchangePair(i, i + neighbour, phaseDataCount));
                        else
                            ExchangePairs.Add(new DataExchangePair(i, i - neighbour, phaseDataCount));
                    }
                    CalculateStepTimeDataExchange(topology);
                    if (IsNeedDataExchangeVisualization)
                        RaiseDataExchange();
                }
            }

            Iteration++;
            // Iteration starts at 1, so the task completes after DataCount steps, the last one
            // run with Iteration equal to DataCount.
            IsCompleted = Iteration > MaxIterations;
        }

        /// <summary>
        /// розрахувати час послідовного розв’язку задачі з вказаною точністю
        /// </summary>
        /// <param name="corePower">обчислювальна потужність ядра</param>
        /// <returns>час у мілісекундах</returns>
        public override double GetSequentialTime(double corePower)
        {
            // This is per-step cost times DataCount steps: 2n³ for n products of size n², plus
            // 13n² for vector work; with n = 10 that is 3300 operations.
            return (2.0 * DataCount * DataCount * DataCount + // множення матриці на вектор
                13.0 * DataCount * DataCount) // решта (сума 4-х векторів)
                * 0.001 / corePower;
        }

        /// <summary>
        /// малювати поточний загальний стан даних
        /// </summary>
        /// <param name="g">графічний контекст для малювання</param>
        /// <param name="rect">прямокутник, в який проводиться виведення</param>
        /// <param name="plotBuilder">Об’єкт розбудови графіку</param>
        /// <param name="selectedCore">Обраний оператором ядро, -1 якщо не обрано жодне ядро</param>
        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            if (this.IsNeedDataVisualization)
            {
                // calculate the longest square element size
                int width = rect.Width;
                int height = rect.Height;

                // calculate maximum square element size
                float squareSize = ((float)width) / DataCount;
                // Because width equals rect.Width, the centering term is always zero and this is
                // simply rect.X.
                int diagramWidth = rect.X + (rect.Width - width) / 2;

                Pen lightPen = new Pen(ColorTheme["LightColor"].Color, 2);
                Pen darkPen = new Pen(ColorTheme["DarkColor"].Color, 4);
                Brush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                Brush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);
                Brush grayBrush = new SolidBrush(Color.LightGray);
                Font font = new Font("Arial", 8);

                // draw data
                for (int curValue = 0; curValue < DataCount; curValue++)
                {
                    // Maps values in the range 0..4 onto 0.9·height down to 0.1·height, so a
                    // larger value is drawn higher up.
                    int yLeft = (int)((-0.2 * XPrecise[curValue] + 0.9) * height);
                    
                    int yRight = (int)((-0.2 * XApprox[curValue] + 0.9) * height);
                    // An approximation above 4.5 would map off the top of the area, so the exact
                    // value's height is used instead; in that case the gray bar has zero height.
                    if (yRight < 0)
                        yRight = (int)((-0.2 * XPrecise[curValue] + 0.9) * height);

                    // When the approximate bar lies below the exact one, the height is positive;
                    // otherwise it is negative and GDI+ draws nothing, so only undershoot shows.
                    g.FillRectangle(grayBrush,
                        diagramWidth + (curValue) * squareSize, yLeft,
                        squareSize, yRight - yLeft);

                    g.DrawLine(darkPen, diagramWidth + (curValue) * squareSize, yLeft, diagramWidth + (curValue + 1) * squareSize, yLeft);
                    g.DrawLine(lightPen, diagramWidth + (curValue) * squareSize, yRight, diagramWidth + (curValue + 1) * squareSize, yRight);
                }

                g.DrawString(Properties.Resources.Legend1, font, Brushes.Black, diagramWidth, height - 20);
                g.FillRectangle(darkBrush, diagramWidth, height - 3, 20, 8);
                g.DrawString(Properties.Resources.Legend2, font, Brushes.Black, diagramWidth + 20, height - 5);
                g.FillRectangle(lightBrush, diagramWidth + 120, height - 3, 20, 8);
                g.DrawString(Properties.Resources.Legend3, font, Brushes.Black, diagramWidth + 140, height - 5);
                lightPen.Dispose(); darkPen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); grayBrush.Dispose(); font.Dispose();
            }
        }

        /// <summary>
        /// малювати частину даних на вказаному ядрі
        /// </summary>
        /// <param name="g">графічний контекст для малювання</param>
        /// <param name="rect">прямокутник, в який проводиться виведення</param>
        /// <param name="core">фізичний номер ядра</param>
        /// <param name="selectedCore">Обране оператором ядро, -1 якщо не обрано жодного</param>
        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (this.IsNeedDataVisualization)
            {
                int width = rect.Width;
                int height = (int)(rect.Height * 0.5);

                int diagramWidth = rect.X + (rect.Width - width) / 2;
                int diagramHeight = rect.Y + (rect.Height - height) / 2;

                Pen darkPen = new Pen(ColorTheme["DarkColor"].Color);
                Brush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
                Font font = new Font("Arial", 8);
                
                // draw data
                int dataPartSize = DataCount / NumCores;
                int start = dataPartSize * core;
                int end = Math.Min(dataPartSize * (core + 1), DataCount);
                // If DataCount < NumCores, start equals end, the loop does not run, and the label
                // shows double.MinValue.
                double max = double.MinValue;
                for (int curValue = start; curValue < end; curValue++)
                {
                    double diff = (Math.Abs(XPrecise[curValue] - XApprox[curValue]));
                    if (diff > max) max = diff;
                }
                string label = max.ToString("F3");
                SizeF labelSize = g.MeasureString(label, font);

                g.DrawRectangle(darkPen, diagramWidth, diagramHeight, width, height);
                g.DrawString(label, font, Brushes.Black, diagramWidth + (width - labelSize.Width) / 2, diagramHeight + (height - labelSize.Height) / 2);
                darkPen.Dispose(); lightBrush.Dispose(); font.Dispose();
            }
        }

        /// <summary>
        /// отримати зображення, які характеризують поточну ітерацію
        /// </summary>
        /// <param name="core">фізичний номер ядра (для отримання зображень, зв’язаних з цим ядром)</param>
        /// <returns>набір зображень</returns>
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> result = new List<Bitmap>();

            // visualization of just first worker iteration
            if (Iteration == 2)
            {
                Bitmap bitmap = new Bitmap(400, 50);
                Graphics g = Graphics.FromImage(bitmap);
                Font font = new Font("Arial", 8);
                g.DrawString(
                    Properties.Resources.MatrixVectorMultiplication + "\n" +
                    "(" + Properties.Resources.RowwiseDecomposition + ")",
                    font,
                    Brushes.Black, 10, 15);
                g.Dispose();
                font.Dispose();

                result.Add(bitmap);
            }

            return result;
        }

        /// <summary>
        /// Відновити приватні поля, які не входять до графу серіалізації
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        /// <summary>
        /// отримати час обчислень при паралельному розв'язанні задачі
        /// </summary>
        /// <returns>
        /// час обчислень (мс)
        /// </returns>
        public override double GetParallelCalcTime(Topology topology)
        {
            // This has the same form as GetSequentialTime, with the matrix part divided across
            // cores, and it uses core 0's power for every core.
            return DataCount * (2.0 * DataCount / topology.NumCores * (2.0 * DataCount - 1) + // множення матриці на вектор
                                 13.0 * DataCount) // решта (сума 4-х векторів)
                * 0.001 / topology.GetCore(0).Power;
        }

        /// <summary>
        /// отримати час обміну даними між усіма ядрами
        /// </summary>
        /// <returns>
        /// час обміну даними (мс)
        /// </returns>
        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts bandwidth to the units used by UnitDataSize over milliseconds; the
            // 1024·1024/10⁶ factor turns a binary mega prefix into a decimal one.
            double bw = topology[0].NetworkBandwidth * 1024 * 1024 / 1000000;
            return DataCount *
            (
                (topology[0].NetworkLatency * Math.Log(topology.NumCores, 2) + UnitDataSize * (DataCount / topology.NumCores) * (topology.NumCores - 1) / (bw)) + // напрямок
                (topology[0].NetworkLatency * Math.Log(topology.NumCores, 2) + UnitDataSize * (DataCount / topology.NumCores) * (topology.NumCores - 1) / (bw)) // градієнт
            );
        }

        /// <summary>
        /// A static shared generator, so repeated GenerateInitData calls in one process give
        /// different systems instead of reseeding from the clock each time.
        /// </summary>
        protected static Random random = new Random();
    }
}
