using System;

namespace ParaLab
{
    /// <summary>
    /// Represents the Prim's algorithm for finding minimum spanning tree of a graph.
    /// </summary>
    [Serializable]
    public class PrimGraphTask : GraphProcessingTask
    {
        /// <summary>
        /// Gets the method name.
        /// </summary>
        /// <value>Name of the method.</value>
        public override string MethodName
        {
            get
            {
                return Properties.Resources.MethodName;
            }
        }

        /// <summary>
        /// Gets the list of topologies, which are supported by the algorithm.
        /// </summary>
        public override string[] Topologies
        {
            get
            {
                return new string[] { "CompleteGraphTopology", "StarTopology" };
            }
        }

        /// <summary>
        /// Gets the number of iterations in the method task.
        /// </summary>
        /// <value>Number of iterations in the method task.</value>
        public override int MaxIterations
        {
            get
            {
                return DataCount - 1;
            }
        }

        /// <summary>
        /// Gets the description of one iteration step.
        /// </summary>
        /// <value>The iteration description.</value>
        public override string IterationDescription
        {
            get
            {
                return Properties.Resources.IterationDescription;
            }
        }

        /// <summary>
        /// Gets the offset of the zero coreID in the ways array.
        /// </summary>
        /// <remarks>
        /// ParaLab assumes that way.ExecutorID = way.SourceID + way.ExecutorOffset
        /// </remarks>
        public override int MaxWayOffset
        {
            get
            {
                return 0;
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimGraphTask"/> class.
        /// </summary>
        /// <param name="numComputers">The number of computers.</param>
        /// <param name="numProcessors">The number of processors in one computers.</param>
        /// <param name="numCores">The number of cores in one processor.</param>
        public PrimGraphTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
        }

        #endregion

        /// <summary>
        /// Performs the initialization of the object, executes it right after creating.
        /// </summary>
        public override void Start()
        {
            base.Start();
            // Vertex 0 is the root of the tree; MakeStep needs at least one selected vertex before
            // it can find a crossing edge.
            Graph.SelectVertex(0);
        }

        /// <summary>
        /// Performs next iteration step.
        /// </summary>
        /// <param name="topology">The topology.</param>
        public override void MakeStep(Topology topology)
        {
            // d starts at int.MaxValue so the first existing edge from a selected vertex to an
            // unselected one always wins; if no such edge exists, both endpoints stay 0.
            int d = int.MaxValue;
            CurrentStartVertex = 0;
            CurrentEndVertex = 0;

            // Scans every unselected vertex i against every selected vertex j, so one step costs
            // DataCount * DataCount checks; ties keep the first pair found, because the test is
            // strict less-than.
            for (int i = 0; i < DataCount; i++)
            {
                if (!Graph.IsVertexSelected(i))
                {
                    for (int j = 0; j < DataCount; j++)
                    {
                        if (Graph.IsVertexSelected(j))
                        {
                            if (Graph.IsExistingEdge(j, i))
                            {
                                if (Graph[j, i] < d)
                                {
                                    CurrentStartVertex = j;
                                    CurrentEndVertex = i;
                                    d = Graph[j, i];
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < NumCores; i++)
            {
                // Each core is charged two operations per vertex it holds; for example, 100
                // vertices on 4 cores gives 50 operations per core.
                this.OperationCounts[i] = 2.0 * DataCount / NumCores;
            }
            CalculateStepTimeCalculations(topology);

            
                // The first exchange phase sends each non-empty core's local candidate from core i
                // to core 0, with 3 * (NumCores - 1) units per message.
                this.ExchangePairs.Clear();
                for (int i = 1; i < NumCores; i++ )
                {
                    // Cores holding no vertices take no part in either exchange phase.
                    if (GetNumVerticesForCore(i) > 0)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(i, 0, 3 * (NumCores - 1)));
                    }
                }
                // Transfer time is computed before visualization is raised, so the drawn exchange
                // matches the pairs that were just timed.
                CalculateStepTimeDataExchange(topology);
                if (IsNeedDataExchangeVisualization)
                {
                    base.RaiseDataExchange();
                }

                // The second phase sends the chosen edge back from core 0 to every non-empty core,
                // so the pair list must be cleared first or the gather pairs would be timed again.
                this.ExchangePairs.Clear();
                for (int i = 1; i < NumCores; i++)
                {
                    if (GetNumVerticesForCore(i) > 0)
                    {
                        this.ExchangePairs.Add(new DataExchangePair(0, i, 3 * (NumCores - 1)));
                    }
                }
                CalculateStepTimeDataExchange(topology);
                if (IsNeedDataExchangeVisualization)
                {
                    base.RaiseDataExchange();
                }

            // The tree is only extended after both exchange phases have been modeled, which
            // mirrors the order of the gather, the choice and the broadcast.
            Graph.SelectVertex(CurrentEndVertex);
            Graph.SelectEdge(CurrentStartVertex, CurrentEndVertex);

            Iteration++;
            // MaxIterations is DataCount - 1, the number of edges in a spanning tree, so the task
            // completes once that many edges have been added.
            IsCompleted = Iteration > MaxIterations;
        }

        /// <summary>
        /// Predicts the sequantial processing time.
        /// </summary>
        /// <param name="corePower">The core power.</param>
        /// <returns>
        /// Sequential processing time
        /// </returns>
        public override double GetSequentialTime(double corePower)
        {
            // Sequential cost grows with the square of the vertex count; for example, 1000
            // vertices on power 1 gives 1000 time units.
            return DataCount * DataCount * 0.001 / corePower;
        }

        /// <summary>
        /// Draws the data state.
        /// </summary>
        /// <param name="g">The graphics object.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="plotBuilder">The plot builder.</param>
        /// <param name="selectedCore">The currently selected core.</param>
        public override void DrawDataState(System.Drawing.Graphics g, System.Drawing.Rectangle rect, PlotComponents.PlotBuilder plotBuilder, int selectedCore)
        {
            if (base.IsNeedDataVisualization)
            {
                Graph.DrawSubGraph(g, rect, this.ColorTheme, 0, DataCount - 1, false, false, false, true);
            }
        }

        /// <summary>
        /// Draws the data of the specified core.
        /// </summary>
        /// <param name="g">The graphics object to draw to.</param>
        /// <param name="rect">The bounds of the drawing rectangle.</param>
        /// <param name="core">The core for which the data must be drawn.</param>
        /// <param name="selectedCore">The currently selected core.</param>
        public override void DrawCoreData(System.Drawing.Graphics g, System.Drawing.Rectangle rect, int core, int selectedCore)
        {
            if (base.IsNeedDataVisualization)
            {
                Graph.DrawSubGraph(g, rect, this.ColorTheme, GetFirstVertex(core),
                    GetFirstVertex(core) + GetNumVerticesForCore(core) - 1, false, true, false, true);
            }
        }

        /// <summary>
        /// Restores the object state after the deserialization process.
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        /// <summary>
        /// Predicts the parallel calculation time.
        /// </summary>
        /// <param name="topology">The topology for processing.</param>
        /// <returns>Parallel calculation time</returns>
        public override double GetParallelCalcTime(Topology topology)
        {
            // This is twice the sequential estimate divided by the core count, and it uses the
            // power of core 0 for all cores.
            return 2.0 * DataCount * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        /// <summary>
        /// Predicts the parallel communication overhead.
        /// </summary>
        /// <param name="topology">The topology for processing.</param>
        /// <returns>Parallel communication overhead</returns>
        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts the bandwidth from binary megabytes to decimal units before dividing by it,
            // by a factor of about 1.049.
            double bandwidth = topology[0].NetworkBandwidth * 1024.0 * 1024.0 / (1000 * 1000);
            // For each of DataCount steps, the cost is the tree-depth latency, log2 of NumCores,
            // plus the gather volume of 3 * (NumCores - 1) units, plus log2(NumCores) broadcast
            // hops of one unit each.
            return DataCount * (topology[0].NetworkLatency * Math.Log(topology.NumCores, 2) + 3.0 * UnitDataSize * (topology.NumCores - 1) /
                bandwidth + Math.Log(topology.NumCores, 2) * (topology[0].NetworkLatency + UnitDataSize / bandwidth));
        }
    }
}
