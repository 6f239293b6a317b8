using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Tests of the matrix multiplication methods (Fox, striped) and the linear system methods
    /// (Gauss, conjugate gradients), each made and run as the main program does.
    /// </summary>
    public class MatrixAndLinearTests
    {
        /// <summary>
        /// Makes a method as FormMain does: the topology by name from ParaLabSDK with the given
        /// system, the task from the topology's totals, then its data and the start of the run.
        /// </summary>
        private static Task Start(string method, string topologyName, int numComputers, int numProcessors,
            int numCores, out Topology topology, int dataCount = 0)
        {
            topology = (Topology)Activator.CreateInstance(Type.GetType("ParaLab." + topologyName + ",ParaLabSDK"));
            topology.SetNumComputers(numComputers, numProcessors, numCores);
            Task task = (Task)Activator.CreateInstance(Type.GetType("ParaLab." + method + "," + method),
                topology.NumComputers, topology.NumProcessors, topology.NumCores);
            Assert.Contains(topologyName, task.Topologies);
            if (dataCount > 0)
                task.DataCount = dataCount;
            task.GenerateInitData();
            task.Start();
            return task;
        }

        private static void Run(Task task, Topology topology)
        {
            for (int step = 0; !task.IsCompleted; step++)
            {
                Assert.True(step < task.MaxIterations);
                task.MakeStep(topology);
            }
        }

        /// <summary>
        /// Draws into a white 200 x 200 picture.
        /// </summary>
        private static Bitmap Draw(Action<Graphics, Rectangle> draw)
        {
            Bitmap picture = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                draw(g, new Rectangle(0, 0, 200, 200));
            }
            return picture;
        }

        private static bool IsDark(Task task, Bitmap picture, int x, int y)
        {
            return picture.GetPixel(x, y).ToArgb() == task.ColorTheme["DarkColor"].Color.ToArgb();
        }

        [Theory]
        [InlineData(9, 1)] // a 3 x 3 mesh of computers with one core each
        [InlineData(4, 2)] // the second core of each computer lies outside the 2 x 2 mesh
        public void FoxProductOfTheBlocksItSendsEqualsAB(int numComputers, int numCores)
        {
            Topology topology;
            Task task = Start("FoxMatrixMultTask", "MeshTopology", numComputers, 1, numCores, out topology);
            int n = topology.NumCores, side = MeshTopology.GetSide(numComputers, n);
            Func<int, int> row = core => MeshTopology.GetRowByCore(core, numComputers, n);
            var random = new Random(1);
            double[,] a = new double[side, side], b = new double[side, side];
            double[] ownA = new double[n], heldB = new double[n], c = new double[n];
            double?[] receivedA = new double?[n];
            for (int i = 0; i < side; i++)
                for (int j = 0; j < side; j++)
                {
                    int core = MeshTopology.GetCoreByRowColumn(i, j, numComputers, n);
                    ownA[core] = a[i, j] = random.NextDouble();
                    heldB[core] = b[i, j] = random.NextDouble();
                }
            // Each core multiplies the A block broadcast in its row (its own if it is the source)
            // by the B block it holds.
            Action multiply = () =>
            {
                for (int core = 0; core < n; core++)
                    c[core] += (receivedA[core] ?? ownA[core]) * heldB[core];
                receivedA = new double?[n];
            };
            // Follows the data: a pair in one row passes A on, a pair in one column shifts B.
            task.NeedDataExchange += (sender, e) =>
            {
                var pairs = task.ExchangePairs.ToList();
                Assert.All(pairs, p => Assert.True(MeshTopology.IsCoreInMesh(p.From, numComputers, n)
                    && MeshTopology.IsCoreInMesh(p.To, numComputers, n)));
                if (pairs.All(p => row(p.From) == row(p.To)))
                {
                    var sent = pairs.Select(p => receivedA[p.From] ?? ownA[p.From]).ToList();
                    for (int p = 0; p < pairs.Count; p++)
                        receivedA[pairs[p].To] = sent[p];
                }
                else
                {
                    multiply();
                    var sent = pairs.Select(p => heldB[p.From]).ToList();
                    for (int p = 0; p < pairs.Count; p++)
                        heldB[pairs[p].To] = sent[p];
                }
            };

            Run(task, topology);
            multiply(); // the last iteration has no shift of B

            Assert.Equal(side + 1, task.Iteration);
            for (int i = 0; i < side; i++)
                for (int j = 0; j < side; j++)
                {
                    double expected = 0;
                    for (int k = 0; k < side; k++)
                        expected += a[i, k] * b[k, j];
                    Assert.Equal(expected, c[MeshTopology.GetCoreByRowColumn(i, j, numComputers, n)], 12);
                }
        }

        [Fact]
        public void StripedMethodComputesTheBlockOfTheStripEachCoreHolds()
        {
            Topology topology;
            Task task = Start("TapeMatrixMultTask", "RingTopology", 5, 1, 1, out topology);
            int n = topology.NumCores;
            int cell = 160 / n; // the data state grid takes 80% of the picture, centred
            int[] strip = Enumerable.Range(0, n).ToArray(); // core i starts with strip i of B
            bool[,] computed = new bool[n, n];
            while (!task.IsCompleted)
            {
                task.MakeStep(topology);
                using (Bitmap picture = Draw((g, rect) => task.DrawDataState(g, rect, null, -1)))
                    for (int i = 0; i < n; i++)
                        for (int j = 0; j < n; j++)
                        {
                            bool dark = IsDark(task, picture, 20 + cell * i + cell / 2, 20 + cell * j + cell / 2);
                            Assert.Equal(computed[i, j] || j == strip[i], dark);
                            computed[i, j] = dark;
                        }
                // The receiver of a pair holds next the strip its sender held.
                int[] next = new int[n];
                foreach (DataExchangePair pair in task.ExchangePairs)
                    next[pair.To] = strip[pair.From];
                strip = next;
            }
            Assert.True(computed.Cast<bool>().All(done => done));
        }

        [Fact]
        public void GaussLeavesOnlyTheDiagonalOfTheSystem()
        {
            Topology topology;
            Task task = Start("GaussLinearTask", "CompleteGraphTopology", 4, 1, 1, out topology, 20);
            Run(task, topology);

            // A processed coefficient is drawn in the light colour, one left in the dark colour;
            // each of the 20 x 20 cells is 10 pixels wide.
            using (Bitmap picture = Draw((g, rect) => task.DrawDataState(g, rect, null, -1)))
                for (int row = 0; row < 20; row++)
                    for (int column = 0; column < 20; column++)
                        Assert.Equal(row == column, IsDark(task, picture, column * 10 + 5, row * 10 + 5));
        }

        [Fact]
        public void GaussSendsEachPivotRowFromItsCoreToTheLaterCores()
        {
            // 10 equations on 3 cores: rows 0-3 on core 0, 4-6 on core 1, 7-9 on core 2.
            Topology topology;
            Task task = Start("GaussLinearTask", "CompleteGraphTopology", 3, 1, 1, out topology, 10);
            int[] owner = { 0, 0, 0, 0, 1, 1, 1, 2, 2, 2 };
            for (int row = 0; row < 10; row++)
            {
                task.MakeStep(topology);
                Assert.Equal(Enumerable.Range(owner[row] + 1, 2 - owner[row]).Select(core => new DataExchangePair(owner[row], core, 11)),
                    task.ExchangePairs);
            }
        }

        [Fact]
        public void GaussChargesTheBackwardStepOfRowOneOnItsOwnComputer()
        {
            // 10 equations on 10 computers of one core: row 1 lives on core 1, which sends the
            // value it computes to core 0 on another computer at iteration 19.
            Topology topology;
            Task task = Start("GaussLinearTask", "CompleteGraphTopology", 10, 1, 1, out topology, 10);
            while (task.Iteration < 19)
                task.MakeStep(topology);
            double before = task.TimeDataExchange;
            task.MakeStep(topology);
            Assert.Equal(new[] { new DataExchangePair(1, 0, 1) }, task.ExchangePairs);
            Assert.True(task.TimeDataExchange > before);
        }

        [Theory]
        [InlineData("CompleteGraphTopology", 4)]
        [InlineData("HyperCubeTopology", 8)]
        public void GradientsSolutionSatisfiesTheSystem(string topologyName, int numComputers)
        {
            Topology topology;
            Task task = Start("GradientsLinearTask", topologyName, numComputers, 1, 1, out topology, 10);
            Run(task, topology);

            Func<string, object> field = name => task.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);
            double[,] a = (double[,])field("A");
            double[] b = (double[])field("B"), x = (double[])field("XApprox");
            double residual = 0, norm = 0;
            for (int i = 0; i < 10; i++)
            {
                double sum = -b[i];
                for (int j = 0; j < 10; j++)
                    sum += a[i, j] * x[j];
                residual += sum * sum;
                norm += b[i] * b[i];
            }
            Assert.True(Math.Sqrt(residual) <= 1e-6 * Math.Sqrt(norm), "residual " + Math.Sqrt(residual));
        }

        [Fact]
        public void GradientsDrawsItsDataByTheDataVisualizationSetting()
        {
            Topology topology;
            Task task = Start("GradientsLinearTask", "CompleteGraphTopology", 4, 1, 1, out topology);
            task.MakeStep(topology);
            Func<bool> drawsSomething = () =>
            {
                using (Bitmap state = Draw((g, rect) => task.DrawDataState(g, rect, null, -1)))
                using (Bitmap core = Draw((g, rect) => task.DrawCoreData(g, rect, 0, -1)))
                {
                    Assert.Equal(IsBlank(state), IsBlank(core));
                    return !IsBlank(state);
                }
            };

            // FormExperiment turns the exchange drawing off for the silent iterations.
            task.IsNeedDataExchangeVisualization = false;
            Assert.True(drawsSomething());

            task.IsNeedDataVisualization = false;
            task.IsNeedDataExchangeVisualization = true;
            Assert.False(drawsSomething());
        }

        private static bool IsBlank(Bitmap picture)
        {
            for (int x = 0; x < picture.Width; x += 2)
                for (int y = 0; y < picture.Height; y += 2)
                    if (picture.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        return false;
            return true;
        }
    }
}
