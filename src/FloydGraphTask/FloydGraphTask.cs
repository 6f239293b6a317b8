/*
 * Simulates Floyd's all-pairs shortest-path algorithm on a square mesh of cores and models how
 * long each step takes. GenerateInitData fills the shared Distances and Ways matrices, and it must
 * run before any step. Each MakeStep then relaxes every pair through one intermediate vertex, sets
 * per-core operation counts, and builds row and column broadcast schedules over Side cycles to
 * time the data exchange. The drawing methods read Ways to show either the paths from vertex 0 or
 * the pair that a core handles at the current WayOffset.
 */
using System;
using System.Collections.Generic;

using PlotComponents;
using System.Drawing;
using ParaLab;

namespace ParaLab
{
    [Serializable]
    public class FloydGraphTask : GraphProcessingTask
    {
        /// <summary>
        /// Ways[i, j] lists the vertices of the best known path from i to j, without j itself. The
        /// drawing code adds the final edge into j on its own.
        /// </summary>
        protected List<int>[,] Ways;
        /// <summary>
        /// Holds 0 on the diagonal, the edge weight where an edge exists, and positive infinity
        /// otherwise. MakeStep relaxes these values in place.
        /// </summary>
        protected double[,] Distances;

        /// <summary>
        /// Number of mesh rows and columns. The DataCount * DataCount vertex pairs are split among
        /// Side * Side cores.
        /// </summary>
        protected int Side;

        public override String MethodName
        {
            get
            {
                return Properties.Resources.MethodName;
            }
        }

        public override String[] Topologies
        {
            get
            {
                return new String[] {"MeshTopology"};
            }
        }

        /// <summary>
        /// There is one iteration per vertex, because each step uses one vertex as the
        /// intermediate.
        /// </summary>
        public override Int32 MaxIterations
        {
            get
            {
                return this.DataCount;
            }
        }

        public override String IterationDescription
        {
            get
            {
                return Properties.Resources.IterationDescription;
            }
        }

        public override Int32 MaxWayOffset
        {
            get
            {
                // Returns the ceiling of pairs per core, minus one. For example, with DataCount 5
                // and Side 2, 25 / 4 = 6 with remainder 1, so the ceiling is 7 and the method
                // returns 6. WayOffset therefore runs from 0 to 6.
                int maxOffset = DataCount * DataCount / (Side * Side);
                if ((DataCount * DataCount % (Side * Side)) != 0)
                {
                    maxOffset++;
                }
                return maxOffset - 1;
            }
        }

        public FloydGraphTask(Int32 numComputers, Int32 numProcessors, Int32 numCores) : base(numComputers, numProcessors, numCores)
        {
            Side = ParaLab.MeshTopology.GetSide(numComputers, numCores);
        }

        /// <summary>
        /// Gives a flat pair index: the pair counts of all earlier in-mesh cores are summed, then
        /// WayOffset is added. Callers split the index into i = offset / DataCount and j = offset %
        /// DataCount.
        /// </summary>
        protected int GetPairForCore(int core)
        {
            int pairOffset = 0;
            for (int i = 0; i < core; i++)
            {
                if (ParaLab.MeshTopology.IsCoreInMesh(i, this.NumComputers, this.NumCores))
                {
                    pairOffset += GetNumPairsForCore(i);
                }
            }
            pairOffset += WayOffset;
            return pairOffset;
        }

        protected int GetNumPairsForCore(int core)
        {
            int pairsNum = DataCount * DataCount / (Side * Side);
            // Cores whose ordinal is below the remainder each get one extra pair, so the counts
            // add up to every pair. With 25 pairs on 4 cores, ordinal 0 gets 7 and the rest get 6
            // each.
            if (ParaLab.MeshTopology.GetOrdinalByCore(core, this.NumComputers, this.NumCores) < (DataCount * DataCount % (Side * Side)))
            {
                pairsNum++;
            }
            return pairsNum;
        }

        public override void GenerateInitData()
        {
            base.GenerateInitData();

            Distances = new double[DataCount, DataCount];
            // Initing known distances.
            for (int i = 0; i < DataCount; i++)
            {
                for (int j = 0; j < DataCount; j++)
                {
                    if (i == j)
                    {
                        Distances[i, j] = 0.0;
                    }
                    else if (Graph.IsExistingEdge(i, j))
                    {
                        Distances[i, j] = Graph[i, j];
                    }
                    else
                    {
                        // An infinite entry stays infinite when added to, so a relaxation can
                        // never replace a distance with a route through an unreachable vertex.
                        Distances[i, j] = Double.PositiveInfinity;
                    }
                }
            }

            // Initing ways
            Ways = new List<int>[DataCount, DataCount];
            for (int i = 0; i < DataCount; i++)
            {
                for (int j = 0; j < DataCount; j++)
                {
                    Ways[i, j] = new List<int>();
                    // Each path starts as its source vertex alone, which stands for a direct edge
                    // to j.
                    Ways[i, j].Add(i);
                }
            }
        }

        public override void MakeStep(Topology topology)
        {
            for (int i = 0; i < DataCount; i++)
            {
                for (int j = 0; j < DataCount; j++)
                {
                    // Vertex k = Iteration - 1 is the intermediate. For example, if Distances[i,
                    // j] is 10, Distances[i, k] is 3 and Distances[k, j] is 4, the sum 7 replaces
                    // 10. Iteration must be at least 1 here.
                    if (Distances[i, j] > Distances[i, Iteration - 1] + Distances[Iteration - 1, j])
                    {
                        // The new path is Ways[i, k] followed by Ways[k, j]. The first list ends
                        // before k and the second starts at k, so k appears exactly once.
                        Ways[i, j].Clear();
                        foreach (int k in Ways[i, Iteration - 1])
                        {
                            Ways[i, j].Add(k);
                        }
                        foreach (int k in Ways[Iteration - 1, j])
                        {
                            Ways[i, j].Add(k);
                        }

                        Distances[i, j] = Distances[i, Iteration - 1] + Distances[Iteration - 1, j];
                    }
                }
            }

            // Forming OperationCounts
            for (int core = 0; core < NumCores; core++)
            {
                if (MeshTopology.IsCoreInMesh(core, NumComputers, NumCores))
                {
                    // Each in-mesh core gets the integer share of pairs. The remainder handled in
                    // GetNumPairsForCore is not counted here.
                    this.OperationCounts[core] = DataCount * DataCount / (Side * Side);
                }
                else
                {
                    this.OperationCounts[core] = 0.0;
                }
            }

            // Calculate computations time
            this.CalculateStepTimeCalculations(topology);

            // Form data exchange scheme

            for (int cycle = 0; cycle < Side; cycle++)
            {
                this.ExchangePairs.Clear();

                // Exchange by rows
                for (int number = 0; number < Side; number++)
                {
                    // Within mesh row number, cycle c sends data from column row - c to the column
                    // before it, and from column row + c to the column after it. With Side 3 and
                    // row 1, cycle 0 adds the transfers 1→0 and 1→2, and cycle 1 adds none. Each
                    // transfer carries DataCount units.
                    int row = (Iteration - 1) % Side;

                    if (row > cycle)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn(number, (row + Side - cycle) % Side, NumComputers, NumCores),
                            MeshTopology.GetCoreByRowColumn(number, (row + Side - cycle - 1) % Side, NumComputers, NumCores), this.DataCount));
                    }
                    if (row < Side - cycle - 1)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn(number, (row + Side + cycle) % Side, NumComputers, NumCores),
                            MeshTopology.GetCoreByRowColumn(number, (row + Side + cycle + 1) % Side, NumComputers, NumCores), this.DataCount));
                    }
                }

                // Same outward pattern as the row pass, but along each mesh column, centred on
                // mesh row (Iteration - 1) % Side.
                for (int number = 0; number < Side; number++)
                {
                    int column = (Iteration - 1) % Side;

                    if (column > cycle)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn((column + Side - cycle) % Side, number, NumComputers, NumCores),
                            MeshTopology.GetCoreByRowColumn((column + Side - cycle - 1) % Side, number, NumComputers, NumCores), this.DataCount));
                    }
                    if (column < Side - cycle - 1)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn((column + Side + cycle) % Side, number, NumComputers, NumCores),
                            MeshTopology.GetCoreByRowColumn((column + Side + cycle + 1) % Side, number, NumComputers, NumCores), this.DataCount));
                    }
                }

                // Calculate data exchange time
                this.CalculateStepTimeDataExchange(topology);

                if (this.IsNeedDataExchangeVisualization)
                {
                    this.RaiseDataExchange();
                }
            }

            Iteration++;
            // The task completes once Iteration passes DataCount, that is, after the last vertex
            // has served as intermediate.
            IsCompleted = Iteration > MaxIterations;
        }

        public override double GetSequentialTime(double corePower)
        {
            // Models DataCount cubed basic operations at 0.001 time units each, divided by the
            // core's power.
            return DataCount * DataCount * DataCount * 0.001 / corePower;
        }

        public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
        {
            // Draws the path tree from vertex 0. All paths are selected first so that DrawSubGraph
            // can highlight them, and arrows are then drawn over the result.
            if (IsNeedDataVisualization)
            {
                List<int> currentWay = null;
                for (int j = 1; j < DataCount; j++)
                {
                    currentWay = Ways[0, j];
                    for (int i = 0; i < currentWay.Count - 1; i++)
                    {
                        Graph.SelectVertex(currentWay[i]);
                        Graph.SelectEdge(currentWay[i], currentWay[i + 1]);
                    }
                    Graph.SelectVertex(currentWay[currentWay.Count - 1]);
                    Graph.SelectEdge(currentWay[currentWay.Count - 1], j);
                    Graph.SelectVertex(j);
                }


                Graph.DrawSubGraph(g, rect, ColorTheme, 0, DataCount - 1, false, false, false, true);
                
                Point v1 = new Point();
                Point v2 = new Point();

                for (int j = 1; j < DataCount; j++)
                {
                    currentWay = Ways[0, j];
                    for (int i = 0; i < currentWay.Count - 1; i++)
                    {
                        // Arrows are drawn only along edges that exist in the graph, so a pair
                        // with no path gets no arrow.
                        if (Graph.IsExistingEdge(currentWay[i], currentWay[i + 1]))
                        {
                            v1 = Graph.GetVertexLocation(currentWay[i]);
                            v2 = Graph.GetVertexLocation(currentWay[i + 1]);

                            Graph.DrawArrow(g, rect, ColorTheme, Graph.GridToWindow(v1.X, v1.Y, rect).X, Graph.GridToWindow(v1.X, v1.Y, rect).Y,
                                Graph.GridToWindow(v2.X, v2.Y, rect).X, Graph.GridToWindow(v2.X, v2.Y, rect).Y);
                        }
                    }

                    if (Graph.IsExistingEdge(currentWay[currentWay.Count - 1], j))
                    {
                        v1 = Graph.GetVertexLocation(currentWay[currentWay.Count - 1]);
                        v2 = Graph.GetVertexLocation(j);
                        Graph.DrawArrow(g, rect, ColorTheme, Graph.GridToWindow(v1.X, v1.Y, rect).X, Graph.GridToWindow(v1.X, v1.Y, rect).Y,
                            Graph.GridToWindow(v2.X, v2.Y, rect).X, Graph.GridToWindow(v2.X, v2.Y, rect).Y);
                    }

                }

                // Clears the selection so the highlights do not carry over into the next drawing.
                Graph.ClearSelection();
            }
        }

        public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
        {
            if (IsNeedDataVisualization && MeshTopology.IsCoreInMesh(core, NumComputers, NumCores))
            {
                // Example: with DataCount 5, offset 7 gives i = 1 and j = 2.
                int offset = GetPairForCore(core);
                int i = offset / DataCount;
                int j = offset % DataCount;

                List<int> currentWay = null;
                // A core with fewer pairs than the current WayOffset has nothing to show at this
                // offset, so nothing is highlighted for it.
                if (WayOffset < GetNumPairsForCore(core))
                {
                    currentWay = Ways[i, j];
                    for (int w = 0; w < currentWay.Count - 1; w++)
                    {
                        Graph.SelectVertex(currentWay[w]);
                        Graph.SelectEdge(currentWay[w], currentWay[w + 1]);
                    }
                    Graph.SelectVertex(currentWay[currentWay.Count - 1]);
                    Graph.SelectEdge(currentWay[currentWay.Count - 1], j);
                    Graph.SelectVertex(j);
                }

                Graph.DrawSubGraph(g, rect, ColorTheme, 0, DataCount - 1, false, false, true, true);
                Graph.ClearSelection();
            }
        }

        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> pics = new List<Bitmap>();

            // The picture is produced only when Iteration equals 2, and only for cores inside the
            // mesh.
            if ((MeshTopology.IsCoreInMesh(core, NumComputers, NumCores)) && (Iteration == 2))
            {
                Bitmap pic = new Bitmap(400, 100);
                Graphics gr = Graphics.FromImage(pic);

                // Getting value
                String sValue = "";
                // Subtracting WayOffset leaves the index of the core's first pair, so the loop can
                // list every pair the core owns.
                int offsetBeginning = GetPairForCore(core) - WayOffset;
                if (GetNumPairsForCore(core) != 0)
                {
                    sValue = Properties.Resources.SearchingForWays + ":\n";
                    for (int i = 0; i < GetNumPairsForCore(core); i++)
                    {
                        // Each pair is written as "row-column", decoded from its flat index.
                        sValue += (offsetBeginning + i) / DataCount + "-" + (offsetBeginning + i) % DataCount + ", ";
                    }
                    // Removes the trailing ", " left after the last pair.
                    sValue = sValue.Remove(sValue.Length - 2);
                }
                using (Font font = new Font("Arial", 8))
                    gr.DrawString(sValue, font, Brushes.Black, 10, 10);
                gr.Dispose();
                pics.Add(pic);
            }

            return pics;
        }

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // The cubic operation count is spread evenly over all cores. The power of core 0 is
            // used for every core.
            return DataCount * DataCount * DataCount /
                (double)topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            // Multiplies NetworkBandwidth by 1024 * 1024 and divides by 1,000,000 to get the rate
            // used below.
            double bandwidth = ((topology[0].NetworkBandwidth * 1024.0) * 1024.0) / 1000000.0;
            // Models DataCount iterations, each broadcasting along log2(NumCores) hops. Each hop
            // pays the latency plus the time to send DataCount units of UnitDataSize.
            return DataCount * Math.Log(topology.NumCores, 2.0) *
                (topology[0].NetworkLatency + (UnitDataSize * DataCount) / bandwidth);
        }
    }
}
