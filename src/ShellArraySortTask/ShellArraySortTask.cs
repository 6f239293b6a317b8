/*
 * Models a parallel Shell sort on a hypercube by reusing the bubble-sort task's exchange
 * machinery. The first log2(NumCores) iterations pair cores across hypercube dimensions, and later
 * iterations fall back to the base class's odd-even exchange. MaxIterations, InitSendingPairs and
 * IterationDescription all compare Iteration with the same degree, so they must stay in step.
 */
using System;

namespace ParaLab
{
    [Serializable]
    public class ShellArraySortTask : BubbleArraySortTask
    {
        public ShellArraySortTask(int numComputers, int numProcessors, int numCores) : base(numComputers, numProcessors, numCores) {     }

        public override string MethodName
        {
            get { return Properties.Resources.MethodName; }
        }

        public override string[] Topologies
        {
            get
            {
                return new string[] { "HyperCubeTopology" };
            }
        }

        public override int MaxIterations
        {
            get {
                // Sums the hypercube steps, NumCores odd-even rounds (one fewer when NumCores is
                // even) and one more; for 8 cores the degree is 3, giving 7 + 1 + 3 = 11.
                int degree = Convert.ToInt32(Math.Log(NumCores, 2));
                int numIter = NumCores;
                if (NumCores % 2 == 0)
                    numIter--;
                numIter += 1 + degree;
                return numIter;
            }
        }

        protected override int LocalSortOperationCounts(int count)
        {
            return Convert.ToInt32(count * Math.Log(count, 2));
        }

        public override double GetSequentialTime(double corePower)
        {
            return DataCount * Math.Log(DataCount, 2) * 0.001 / corePower;
        }

        protected override void InitSendingPairs(int start, int[] farm)
        {
            int degree = Convert.ToInt32(Math.Log(NumCores, 2));
            if (Iteration - 1 < degree)
            {
                ExchangePairs.Clear();
                // The mask halves each iteration: with 8 cores, iteration 1 uses mask 4, so core 1
                // pairs with core 5, and iteration 3 uses mask 1.
                int mask = NumCores >> Iteration;
                for (int i = 0; i < NumCores; i++)
                {
                    int partner = -1;
                    if ((i & mask) == 0)
                        partner = i + mask;
                    else
                        partner = i - mask;
                    ExchangePairs.Add(new DataExchangePair(i, partner, DataCount / NumCores));
                }
                minimumIteration = 2;
            }
            else
                base.InitSendingPairs(degree - 1, farm);
        }

        protected override string TaskDescription
        {
            get { return Properties.Resources.HyperCubeExchange; }
        }

        public override string IterationDescription
        {
            get
            {
                int degree = Convert.ToInt32(Math.Log(NumCores, 2));
                // Before the first exchange, the step shown is the local sort.
                if (Iteration == 1 && preStart)
                    return Properties.Resources.LocalQuickSort;
                if (Iteration - 1 < degree)
                    return Tools.MakeStringByTemplate(Properties.Resources.ShellNumberDiff, degree - Iteration);
                else
                    return base.IterationDescription;
            }
        }

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }
        public override double GetParallelCalcTime(Topology topology)
        {
            return (DataCount / topology.NumCores) * Math.Log(DataCount / topology.NumCores, 2) * 0.001 / topology.GetCore(0).Power;
        }

        public override double GetParallelExchangeTime(Topology topology)
        {
            double bandwidth = topology[0].NetworkBandwidth * 1024.0 * 1024 / 1000000; // MB/s
            // One step costs comparing two blocks, plus latency, plus sending one block; the
            // multiplier counts log2(p) hypercube steps, p/2 odd-even steps and one more.
            return (2.0 * DataCount / topology.NumCores * 0.001 / topology.GetCore(0).Power
                + topology[0].NetworkLatency
                + UnitDataSize * (DataCount / topology.NumCores) / bandwidth) * 
                (Math.Log(topology.NumCores, 2) + topology.NumCores / 2 + 1);
        }
    }
}
