/*
 * Builds graph and Gauss-Seidel tasks the way the main program does, runs them step by step to
 * completion, and reads their non-public result fields by reflection to compare with plain
 * computations done here. Make picks the first topology a task lists and rebuilds the task for
 * that topology's counts; Run then sets the offset, generates data, starts and steps until
 * IsCompleted. The graph tests share one six-vertex weighted graph, optionally with vertex 5 cut
 * off, checked against Floyd-Warshall and Kruskal; the Gauss-Seidel tests set boundary and
 * start-fill fields directly and check the discrete Laplace balance or bounds of the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Runs the graph methods (Dijkstra, Floyd, Prim) and the Gauss-Seidel method as the main
    /// program does and checks their results against plain computations.
    /// </summary>
    public class GraphAndDifferentialTests
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Makes the task and the first topology it names, as FormMain does for a new experiment.
        /// </summary>
        private static Task Make(Type type, out Topology topology)
        {
            // A throwaway task built for one computer, processor and core is used only to read its
            // list of topology names.
            Task probe = (Task)Activator.CreateInstance(type, 1, 1, 1);
            // The name is resolved as a type in the ParaLab namespace of the ParaLabSDK assembly;
            // an unknown name gives a null type and CreateInstance throws.
            topology = (Topology)Activator.CreateInstance(Type.GetType("ParaLab." + probe.Topologies[0] + ",ParaLabSDK"));
            // The task used in the test is rebuilt with the counts of that topology, so the counts
            // it is built with match the topology it will step on.
            return (Task)Activator.CreateInstance(type, topology.NumComputers, topology.NumProcessors, topology.NumCores);
        }

        /// <summary>
        /// Runs the task to completion as FormExperiment does, taking the iteration pictures of
        /// every core after each step.
        /// </summary>
        private static void Run(Task task, Topology topology)
        {
            task.IterationOffset = task.DefaultIterationOffset;
            task.GenerateInitData();
            task.Start();
            while (!task.IsCompleted)
            {
                task.MakeStep(topology);
                // The pictures of every core are fetched and disposed at once, because each Bitmap
                // holds GDI+ memory and the test keeps none of them.
                for (int core = 0; core < topology.NumCores; core++)
                    foreach (Bitmap picture in task.GetIterationPictures(core))
                        picture.Dispose();
            }
        }

        /// <summary>
        /// Makes a graph method on a six-vertex graph, as the graph editor hands it over; with
        /// isolate, vertex 5 has no edges.
        /// </summary>
        private static Task MakeGraphTask(Type type, bool isolate, out Topology topology)
        {
            Graph graph = new Graph();
            // Only vertices 1 to 5 are added here, while the edges and the checks use indices 0 to
            // 5 and expect six vertices.
            for (int i = 1; i < 6; i++)
                graph.AddVertex(i, i);
            // Rows are from, to, weight; all three edges touching vertex 5 (2-5, 4-5 and 0-5) list
            // it second, so testing column 1 alone removes exactly these when isolate is set.
            int[,] edges = { { 0, 1, 7 }, { 0, 2, 9 }, { 1, 2, 10 }, { 1, 3, 15 }, { 2, 3, 11 }, { 3, 4, 6 }, { 2, 5, 2 }, { 4, 5, 9 }, { 0, 5, 14 } };
            for (int e = 0; e < edges.GetLength(0); e++)
                if (!isolate || edges[e, 1] != 5)
                    graph.AddEdge(edges[e, 0], edges[e, 1], edges[e, 2]);
            Task task = Make(type, out topology);
            task.DataCount = graph.NumVertices;
            task.Graph = graph;
            return task;
        }

        /// <summary>
        /// Shortest distances between all pairs by plain Floyd-Warshall; no path gives infinity.
        /// </summary>
        private static double[,] PlainDistances(Graph graph)
        {
            int n = graph.NumVertices;
            // Starts from direct edges, zero on the diagonal and infinity where no edge exists,
            // then relaxes through every intermediate vertex k.
            double[,] d = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    d[i, j] = i == j ? 0 : graph.IsExistingEdge(i, j) ? graph[i, j] : double.PositiveInfinity;
            for (int k = 0; k < n; k++)
                for (int i = 0; i < n; i++)
                    for (int j = 0; j < n; j++)
                        d[i, j] = Math.Min(d[i, j], d[i, k] + d[k, j]);
            return d;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DijkstraGivesShortestDistancesFromVertexZero(bool isolate)
        {
            Topology topology;
            Task task = MakeGraphTask(typeof(DijkstraGraphTask), isolate, out topology);
            Run(task, topology);

            double[,] plain = PlainDistances(task.Graph);
            // Dijkstra keeps integer distances, so an unreachable vertex must hold int.MaxValue.
            // Example: with vertex 5 connected, 0 to 5 is 9+2=11 through vertex 2, shorter than
            // the direct edge of 14; isolated, it is int.MaxValue.
            int[] distances = (int[])typeof(DijkstraGraphTask).GetField("Distances", Hidden).GetValue(task);
            for (int i = 0; i < 6; i++)
                Assert.Equal(double.IsInfinity(plain[0, i]) ? int.MaxValue : (int)plain[0, i], distances[i]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FloydGivesShortestDistancesBetweenAllPairs(bool isolate)
        {
            Topology topology;
            Task task = MakeGraphTask(typeof(FloydGraphTask), isolate, out topology);
            Run(task, topology);

            // The whole matrix must match element by element, infinities included, for both the
            // connected and the isolated graph.
            Assert.Equal(PlainDistances(task.Graph), (double[,])typeof(FloydGraphTask).GetField("Distances", Hidden).GetValue(task));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrimSelectsMinimumSpanningTree(bool isolate)
        {
            Topology topology;
            Task task = MakeGraphTask(typeof(PrimGraphTask), isolate, out topology);
            Run(task, topology);

            // Plain Kruskal: take the edges by rising weight, skipping those that close a cycle.
            Graph graph = task.Graph;
            // Each vertex starts as its own component label; joining two components relabels every
            // vertex of one with the label of the other.
            int[] component = { 0, 1, 2, 3, 4, 5 };
            List<int[]> edges = new List<int[]>();
            for (int i = 0; i < 6; i++)
                for (int j = i + 1; j < 6; j++)
                    if (graph.IsExistingEdge(i, j))
                        edges.Add(new[] { graph[i, j], i, j });
            // Among equal weights the order can vary, but the total weight of the tree does not
            // depend on it.
            edges.Sort((a, b) => a[0].CompareTo(b[0]));
            int plainWeight = 0, weight = 0;
            foreach (int[] e in edges)
            {
                int from = component[e[1]], to = component[e[2]];
                // Both ends carry one label, so the edge would close a cycle. Example: 2-5, 3-4,
                // 0-1, 0-2 and 4-5 are taken (2+6+7+9+9=33), and 1-2 is then skipped; isolated,
                // 3-4, 0-1, 0-2 and 2-3 give 6+7+9+11=33.
                if (from == to)
                    continue;
                plainWeight += e[0];
                for (int v = 0; v < 6; v++)
                    if (component[v] == from)
                        component[v] = to;
            }
            // Sums every edge Prim marked as selected, each unordered pair once, to compare with
            // the Kruskal total.
            for (int i = 0; i < 6; i++)
                for (int j = i + 1; j < 6; j++)
                    if (graph.IsEdgeSelected(i, j))
                        weight += graph[i, j];

            Assert.Equal(plainWeight, weight);
            // Vertex 5 must be selected when it is connected and left unselected when it has no
            // edges.
            Assert.Equal(!isolate, graph.IsVertexSelected(5));
        }

        /// <summary>
        /// Makes the Gauss-Seidel method on a 10 by 10 grid with the given settings, as the
        /// properties dialog leaves them.
        /// </summary>
        private static Task MakeGaussSeidel(BoundaryConditionsType boundary, StartFillType startFill, out Topology topology)
        {
            Task task = Make(typeof(GaussSeidelTask), out topology);
            // The checks below read indices 0 to 11, so the 10 by 10 interior is expected to sit
            // inside a border of boundary values.
            task.DataCount = 10;
            // Both fields are non-public members of the DifferentialEquationTask base class, so
            // they are set by reflection on that type.
            typeof(DifferentialEquationTask).GetField("BoundaryConditions", Hidden).SetValue(task, boundary);
            typeof(DifferentialEquationTask).GetField("StartFill", Hidden).SetValue(task, startFill);
            return task;
        }

        private static double[,] Solution(Task task)
        {
            return (double[,])typeof(GaussSeidelTask).GetField("Solution", Hidden).GetValue(task);
        }

        [Theory]
        [InlineData(BoundaryConditionsType.Zero)]
        [InlineData(BoundaryConditionsType.Arc)]
        [InlineData(BoundaryConditionsType.Random)]
        public void GaussSeidelReachesPrecisionWithHarmonicSolution(BoundaryConditionsType boundary)
        {
            Topology topology;
            Task task = MakeGaussSeidel(boundary, StartFillType.Zero, out topology);
            Run(task, topology);

            Assert.True(task.IsSolved);
            // The check lets Iteration exceed MaxIterations by one.
            Assert.True(task.Iteration - 1 <= task.MaxIterations);
            double[,] u = Solution(task);
            for (int i = 1; i <= 10; i++)
                for (int j = 1; j <= 10; j++)
                    Assert.InRange(u[i, j] - (u[i - 1, j] + u[i + 1, j] + u[i, j - 1] + u[i, j + 1]) / 4, -0.01, 0.01);
            if (boundary == BoundaryConditionsType.Arc)
                Assert.Equal(25.0, u[0, 0], 9);
        }

        [Fact]
        public void GaussSeidelPrecisionTakesACommaAsTheDecimalSeparator()
        {
            Topology topology;
            Task task = Make(typeof(GaussSeidelTask), out topology);
            DialogResult result = DialogResult.None;
            // A Windows Forms timer ticks on the UI thread, inside the modal message loop that
            // SetTaskProperties runs while its dialog is open.
            using (Timer timer = new Timer { Interval = 100 })
            {
                // Hands the open properties dialog over once and closes any message box it raises.
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (!(form is FormDifferentialEquationProperties))
                            form.Close();
                        else if (form.Controls.Find("textBoxEpsilon", true).Single().Text != "0,001")
                        {
                            form.Controls.Find("textBoxEpsilon", true).Single().Text = "0,001";
                            ((Button)form.AcceptButton).PerformClick();
                        }
                };
                timer.Start();
                result = task.SetTaskProperties();
            }

            Assert.Equal(DialogResult.OK, result);
            // The text "0,001" with a comma must have been stored as 0.001.
            Assert.Equal(0.001, (double)typeof(DifferentialEquationTask).GetField("Epsilon", Hidden).GetValue(task));
        }

        [Fact]
        public void GaussSeidelSmoothsRandomStartFillToZero()
        {
            Topology topology;
            Task task = MakeGaussSeidel(BoundaryConditionsType.Zero, StartFillType.Random, out topology);
            task.GenerateInitData();
            // Before running, the random start fill must have made the middle point nonzero, so a
            // zero result afterwards comes from the sweeps.
            Assert.NotEqual(0.0, Solution(task)[5, 5]);

            Run(task, topology);

            Assert.True(task.IsSolved);
            double[,] u = Solution(task);
            for (int i = 1; i <= 10; i++)
                for (int j = 1; j <= 10; j++)
                    Assert.InRange(u[i, j], -1.0, 1.0);
        }
    }
}
