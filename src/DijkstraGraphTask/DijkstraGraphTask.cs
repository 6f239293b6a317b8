/*
 * Runs Dijkstra's shortest-path search from vertex 0, adding one vertex to the tree per step, and
 * estimates how long a parallel run would take. GenerateInitData fills the distance, predecessor
 * and edge-record arrays. Start marks vertex 0. Each MakeStep relaxes edges, picks the nearest
 * unselected vertex, charges computation and two exchange rounds, then selects that vertex and its
 * edge. The drawing methods read the recorded edges. MakeStep writes at Iteration - 1, so
 * Iteration must be at least 1 when it runs.
 */
using System;
using System.Drawing;
using PlotComponents;


namespace ParaLab
{
        [Serializable]
    public class DijkstraGraphTask : GraphProcessingTask{
        /// <summary>
        /// Best distance from vertex 0 found so far for each vertex; int.MaxValue means not yet
        /// reached.
        /// </summary>
        protected int[] Distances;
        /// <summary>
        /// Predecessor of each vertex on its best path; -1 means none yet.
        /// </summary>
        protected int[] CurrentVertices;
        /// <summary>
        /// Tree edge added at each step, with EndVertices below; a tree over DataCount vertices has
        /// DataCount - 1 edges, and -1 marks steps not yet run.
        /// </summary>
        protected int[] StartVertices;
        protected int[] EndVertices;

        public override string MethodName
        {
            get
            {
                return ParaLab.Properties.Resources.MethodName;
            }
        }

        public override string[] Topologies
        {
            get
            {
                return new string[] { "CompleteGraphTopology", "StarTopology" };
            }
        }



        /// <summary>
        /// Vertex 0 is selected before the first step and each step adds one vertex, so DataCount -
        /// 1 steps cover the graph.
        /// </summary>
        public override int MaxIterations
        {
            get
            {
                return DataCount - 1;
            }
        }

        public override string IterationDescription
        {
            get
            {
                return ParaLab.Properties.Resources.IterationDescription;
            }
        }

        public override int MaxWayOffset
        {
            get
            {
                return 0;
            }
        }


        public DijkstraGraphTask(int numComputers, int numProcessors, int numCores):base(numComputers, numProcessors, numCores)
        {
        }

        public override void GenerateInitData()
        {
            base.GenerateInitData();

            Distances = new int[DataCount];
            Distances[0] = 0;
            for( int i=1; i<DataCount; i++ )
                Distances[i] = int.MaxValue;

            CurrentVertices = new int[DataCount];
            CurrentVertices[0] = 0;
            for (int i = 1; i < DataCount; i++)
                CurrentVertices[i] = -1;

            StartVertices = new int[DataCount - 1];
            for (int i = 0; i < DataCount - 1; i++)
                StartVertices[i] = -1;

            EndVertices = new int[DataCount-1];
            for (int i = 0; i < DataCount - 1; i++)
                EndVertices[i] = -1;
            
        }


        public override void Start()
        {
            base.Start();
            Graph.SelectVertex(0);
        }


        public override void MakeStep(Topology topology)
        {
            int minDistance = int.MaxValue;
            CurrentStartVertex = 0;
            CurrentEndVertex = 0;

            // Relaxes edges from every selected vertex into every unselected one. For example, if
            // Distances[j] is 4, the edge weight is 3 and Distances[i] is int.MaxValue, then i
            // gets 7 and predecessor j.
            for (int i = 0; i < DataCount; i++ )
                if(!Graph.IsVertexSelected(i) )
                    for(int j=0; j<DataCount; j++)
                        if(Graph.IsVertexSelected(j) && Graph.IsExistingEdge(j, i) && Distances[j] + Graph[j,i] < Distances[i] )
                        {
                            CurrentVertices[i] = j;
                            Distances[i] = Distances[j] + Graph[j,i];
                        }


            // The strict comparison makes the lowest-numbered vertex win a tie.
            for (int i = 0; i < DataCount; i++)
                if (!Graph.IsVertexSelected(i) && Distances[i] < minDistance)
                {
                    CurrentStartVertex = CurrentVertices[i];
                    CurrentEndVertex = i;
                    minDistance = Distances[i];
                }

            // Each core is charged an equal share: 100 vertices on 4 cores gives 50 operations
            // each.
            for (int i = 0; i < NumCores; i++)
                OperationCounts[i] = 2.0 * DataCount / NumCores;
            CalculateStepTimeCalculations(topology);

            ExchangePairs.Clear();
            // Every other core that holds vertices sends 3 * (NumCores - 1) units to core 0.
            for (int i = 1; i < NumCores; i++)
                if (GetNumVerticesForCore(i) > 0)
                    ExchangePairs.Add(new DataExchangePair(i, 0, 3 * (NumCores - 1)));
            CalculateStepTimeDataExchange(topology);
            if(IsNeedDataExchangeVisualization)
                RaiseDataExchange();

            ExchangePairs.Clear();
            // Core 0 then sends one unit back to each core that holds vertices.
            for (int i=1; i<NumCores; i++)
                if(GetNumVerticesForCore(i)>0)
                    ExchangePairs.Add(new DataExchangePair(0, i, 1));
            CalculateStepTimeDataExchange(topology);
            if(IsNeedDataExchangeVisualization)
                RaiseDataExchange();            

            Graph.SelectVertex(CurrentEndVertex);
            Graph.SelectEdge(CurrentStartVertex, CurrentEndVertex);
            // Records this step's edge so DrawDataState can draw it as an arrow.
            StartVertices[Iteration - 1] = CurrentStartVertex;
            EndVertices[Iteration - 1] = CurrentEndVertex;
            Iteration++;            
            IsCompleted = Iteration > MaxIterations;
        }

        public override double GetSequentialTime(double corePower)
        {
            // Quadratic in vertex count: 100 vertices on a core of power 1 gives 10.
            return DataCount * DataCount * 0.001 / corePower;
        }

        public override void DrawDataState(System.Drawing.Graphics g, System.Drawing.Rectangle rect, PlotComponents.PlotBuilder plotBuilder, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                // Draws the whole graph first, then draws the chosen tree edges over it.
                Graph.DrawSubGraph(g, rect, ColorTheme, 0, DataCount - 1, false, false, false, true);

                // Stops at the first unfilled record (-1), so only edges from completed steps are
                // drawn.
                for( int i=0; i<DataCount-1 && StartVertices[i] >= 0; i++ )
                {
                    Point startLoc = Graph.GetVertexLocation(StartVertices[i]);
                    Point endLoc = Graph.GetVertexLocation(EndVertices[i]);
                    ParaLab.Graph.DrawArrow(g, rect, ColorTheme, ParaLab.Graph.GridToWindow(startLoc.X, startLoc.Y, rect).X, ParaLab.Graph.GridToWindow(startLoc.X, startLoc.Y, rect).Y, ParaLab.Graph.GridToWindow(endLoc.X, endLoc.Y, rect).X, ParaLab.Graph.GridToWindow(endLoc.X, endLoc.Y, rect).Y); 
                }
            }

        }

        public override void DrawCoreData(System.Drawing.Graphics g, System.Drawing.Rectangle rect, int core, int selectedCore)
        {
            if (IsNeedDataVisualization)
                Graph.DrawSubGraph(g, rect, ColorTheme, GetFirstVertex(core), GetFirstVertex(core) + GetNumVerticesForCore(core) - 1, false, true, false, true);
        }

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // Twice the sequential work, split across the cores and scaled by core 0's power.
            return 2.0 * DataCount * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            // Multiplies the bandwidth by 1024 * 1024 and divides by 1,000,000 before it is used
            // as a divisor below.
            double bandwidthMBytesPerSec = topology[0].NetworkBandwidth * 1024.0 * 1024.0 / 1000000;
            // Per step: a latency term for log2(p) stages, transfer of 3 * (p - 1) units, and
            // log2(p) rounds of latency plus one unit, all times DataCount. With one core every
            // term is 0.
            return DataCount * (topology[0].NetworkLatency * Math.Log(topology.NumCores, 2) +
                3.0 * UnitDataSize * (topology.NumCores - 1) / bandwidthMBytesPerSec +
                Math.Log(topology.NumCores, 2) * (topology[0].NetworkLatency + UnitDataSize / bandwidthMBytesPerSec));
        }       
        
    }
}
