using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Tests of the array sorting and matrix-vector multiplication methods, each made and run the
    /// way the main program makes and runs a task.
    /// </summary>
    public class SortAndMatrixVectorTests
    {
        /// <summary>
        /// Makes a method by its type name on a topology, as FormMain does: the topology by name from
        /// ParaLabSDK (the method's first one unless named, with its default computers unless
        /// given), then the task with its computers, processors and cores; the initial data is
        /// generated and the run started.
        /// </summary>
        private static Task MakeTask(string method, out Topology topology, string topologyName = null, int numComputers = 0)
        {
            Type type = Type.GetType("ParaLab." + method + "," + method, true);
            if (topologyName == null)
                topologyName = ((Task)Activator.CreateInstance(type, 1, 1, 1)).Topologies[0];
            topology = (Topology)Activator.CreateInstance(Type.GetType("ParaLab." + topologyName + ",ParaLabSDK", true));
            if (numComputers > 0)
                topology.NumComputers = numComputers;
            Task task = (Task)Activator.CreateInstance(type, topology.NumComputers, topology.NumProcessors, topology.NumCores);
            Assert.Contains(topologyName, task.Topologies);
            task.GenerateInitData();
            task.Start();
            return task;
        }

        /// <summary>
        /// Makes steps until the task is completed, failing when it takes more than MaxIterations + 1.
        /// </summary>
        private static void Run(Task task, Topology topology)
        {
            for (int steps = 0; !task.IsCompleted; steps++)
            {
                Assert.True(steps <= task.MaxIterations + 1);
                task.MakeStep(topology);
            }
        }

        /// <summary>
        /// Runs a sorting method and checks that the array is sorted and a permutation of the input.
        /// </summary>
        private static void RunAndCheckSorted(Task task, Topology topology)
        {
            int[] origData = (int[])typeof(ArraySortTask).GetField("origData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);
            Run(task, topology);
            int[] data = (int[])typeof(ArraySortTask).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);
            Assert.Equal(origData.OrderBy(x => x), data);
        }

        [Theory]
        [InlineData("BubbleArraySortTask")]
        [InlineData("QuickArraySortTask")]
        [InlineData("ShellArraySortTask")]
        public void SortMethodSortsTheArray(string method)
        {
            Topology topology;
            Task task = MakeTask(method, out topology);
            RunAndCheckSorted(task, topology);
        }

        [Fact]
        public void QuickSortOfEqualItemsSortsTheArray()
        {
            // The first split sends every item to the upper half, so the next group's first block
            // is empty.
            Topology topology;
            Task task = MakeTask("QuickArraySortTask", out topology);
            foreach (string name in new[] { "data", "origData" })
            {
                int[] items = (int[])typeof(ArraySortTask).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);
                for (int i = 0; i < items.Length; i++)
                    items[i] = 7;
            }
            RunAndCheckSorted(task, topology);
        }

        [Fact]
        public void BubbleSortOnAnOddNumberOfCoresSortsTheArray()
        {
            // Three cores: an odd count of odd-even iterations, and 500 items do not divide by 3.
            Topology topology;
            Task task = MakeTask("BubbleArraySortTask", out topology, "RingTopology", 3);
            RunAndCheckSorted(task, topology);
        }

        [Fact]
        public void LocalBubbleSortCostsTheSquareOfTheBlock()
        {
            // Four cores of power 1 sort blocks of 125 items: 125 * 125 operations, 1e-3 each.
            Topology topology;
            Task task = MakeTask("BubbleArraySortTask", out topology, "CompleteGraphTopology");
            task.MakeStep(topology);
            Assert.Equal(125 * 125 * 1e-3, task.TimeCalculations, 9);
        }

        [Theory]
        [InlineData("BlockMatrixVectorTask")]
        [InlineData("ColumnwiseMatrixVectorTask")]
        [InlineData("RowwiseMatrixVectorTask")]
        public void MatrixVectorMethodTakesTheTimeItEstimates(string method)
        {
            Topology topology;
            Task task = MakeTask(method, out topology);
            Run(task, topology);
            Assert.Equal(task.MaxIterations + 1, task.Iteration);
            Assert.Equal(task.GetParallelCalcTime(topology), task.TimeCalculations, 9);
            Assert.True(task.TimeDataExchange > 0);
        }

        [Fact]
        public void BlockIterationPictureShowsTheVectorBlockOfTheCoresColumn()
        {
            // After the computation step a core's picture multiplies its matrix block by the
            // vector block of its column, as the core's own view shows; the vector blocks are
            // drawn at x 90 from y 5, 50 pixels in all.
            Topology topology;
            Task task = MakeTask("BlockMatrixVectorTask", out topology);
            task.MakeStep(topology);
            int n = topology.NumCores, side = MeshTopology.GetSide(topology.NumComputers, n);
            float cell = 50f / side;
            for (int core = 0; core < n; core++)
                using (Bitmap picture = task.GetIterationPictures(core)[0])
                    for (int block = 0; block < side; block++)
                        Assert.Equal(block == MeshTopology.GetColumnByCore(core, topology.NumComputers, n),
                            picture.GetPixel(90 + (int)(cell / 2), 5 + (int)(cell * block + cell / 2)).ToArgb()
                                == task.ColorTheme["DarkColor"].Color.ToArgb());
        }

        [Fact]
        public void RowwiseGatherOnHyperCubeBringsEveryCoreTheWholeVector()
        {
            // Eight cores: three rounds, in which each core gets the strips it lacks from a core
            // that differs from it in one bit.
            Topology topology;
            Task task = MakeTask("RowwiseMatrixVectorTask", out topology, "HyperCubeTopology");
            task.DataCount = 800;
            int[] received = new int[topology.NumCores];
            int rounds = 0;
            task.NeedDataExchange += delegate
            {
                rounds++;
                foreach (DataExchangePair pair in task.ExchangePairs)
                {
                    int bit = pair.From ^ pair.To;
                    Assert.True(bit != 0 && (bit & (bit - 1)) == 0);
                    received[pair.To] += pair.DataCount;
                }
            };
            task.IsNeedDataExchangeVisualization = true;
            Run(task, topology);
            Assert.Equal(3, rounds);
            for (int core = 0; core < topology.NumCores; core++)
                Assert.Equal(800 - 800 / 8, received[core]);
        }
    }
}
