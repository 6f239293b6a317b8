/*
 * Simulates a parallel quicksort over NumCores contiguous blocks of the shared data array, with
 * each block's bounds kept in firstElem and lastElem. Start splits the array into blocks. Each
 * MakeStep call then runs an exchange step while Iteration is below MaxIterations: it picks one
 * pivot per core group, partitions every block around it, and merges each pair of partner blocks
 * so the lower-numbered core keeps the smaller values. The final step sorts each block locally.
 * Blocks change size after every exchange, so the bounds arrays are rebuilt each step; the other
 * members estimate times and draw per-core pictures.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using ParaLab.Properties;

namespace ParaLab
{
    [Serializable]
    public class QuickArraySortTask : ArraySortTask
    {
        /// <summary>
        /// Copy of data taken at the start of every MakeStep; GetIterationPictures draws a block
        /// from it as it was before the first exchange.
        /// </summary>
        private int[] prevStepData;

        /// <summary>
        /// Inclusive bounds of each core's block in data; a block is empty when its last index is
        /// its first index minus one.
        /// </summary>
        private int[] firstElem;
        private int[] lastElem;

        /// <summary>
        /// Per-core pivot; partner cores always get the same value, which MakeDataExchanging
        /// depends on to split values between them.
        /// </summary>
        private int[] pivotElements;

        public QuickArraySortTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
        }

        public override void Start()
        {
            firstElem = new int[NumCores];
            lastElem = new int[NumCores];

            pivotElements = new int[NumCores];

            // The last block takes the remainder: DataCount 10 and 4 cores give blocks 0-1, 2-3,
            // 4-5 and 6-9.
            int blockSize = DataCount / NumCores;
            for (int i = 0; i < NumCores; i++)
            {
                firstElem[i] = i * blockSize;
                lastElem[i] = (i + 1) * blockSize - 1;
            }
            lastElem[NumCores - 1] = DataCount - 1;

            // Allocated here because MakeStep copies into it before any other work.
            prevStepData = new int[DataCount];

            base.Start();
        }

        #region Task members

        public override string MethodName
        {
            get { return Resources.MethodName; }
        }

        public override string[] Topologies
        {
            get { return new string[] { "HyperCubeTopology" }; }
        }

        public override int MaxIterations
        {
            // One exchange step per hypercube dimension plus one local-sort step, so 8 cores give
            // 4.
            get { return Convert.ToInt32(Math.Log(this.NumCores, 2)) + 1; }
        }

        public override double GetSequentialTime(double corePower)
        {
            return 1.4 * DataCount * Math.Log(this.DataCount, 2) * 1e-3 / corePower;
        }

        public override string IterationDescription
        {
            get
            {
                // diff turns negative once Iteration reaches MaxIterations, which selects the
                // final-sort text.
                int diff = MaxIterations - Iteration - 1;
                if (diff >= 0)
                {
                    return Tools.MakeStringByTemplate(Resources.NumberDiff, diff);
                }
                else
                {
                    return Resources.QuickFinalSort;
                }
            }
        }

        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return false; }
        }

        public override void MakeStep(Topology topology)
        {
            Array.Copy(data, prevStepData, DataCount);

            ExchangePairs.Clear();

            // Iteration below MaxIterations runs an exchange step; the step after the last
            // exchange sorts locally and marks the task completed.
            if (this.Iteration < this.MaxIterations)
            {
                GetPivotElements(topology);

                InitSendingPairs();
                DistribData();

                if (IsNeedDataExchangeVisualization)
                    RaiseDataExchange();

                MakeDataExchanging();
            }
            else
            {
                // ExchangePairs stays empty on this step, so the pictures find no partner for any
                // core.
                IsCompleted = true;
                SortInComputers();
            }

            ++Iteration;

            CalculateStepTimeDataExchange(topology);
            CalculateStepTimeCalculations(topology);
        }

        private void SortInComputers()
        {
            for (int i = 0; i < NumCores; ++i)
                if (lastElem[i] > firstElem[i])
                {
                    Array.Sort<int>(data, firstElem[i], lastElem[i] - firstElem[i] + 1);
                    // Counts n·log2 n comparisons, truncated to an int: a block of 8 gives 24;
                    // blocks of 0 or 1 items count 0.
                    OperationCounts[i] = Convert.ToInt32((lastElem[i] - firstElem[i] + 1) *
                        Math.Log(lastElem[i] - firstElem[i] + 1, 2));
                }
                else
                    OperationCounts[i] = 0.0;
        }

        private void GetPivotElements(Topology topology)
        {
            // Group size halves each step: with 8 cores, Iteration 1 gives 8 (every core uses
            // block 0), Iteration 2 gives 4, Iteration 3 gives 2.
            int step = NumCores >> (Iteration - 1);

            ExchangePairs.Clear();

            for (int i = 0; i < this.NumCores; ++i)
            {
                // First core of the group; the pivot is the truncated integer mean of that core's
                // block.
                int baseIndex = i / step * step;

                long sum = 0;
                for (int j = firstElem[baseIndex]; j <= lastElem[baseIndex]; ++j)
                    sum += data[j];

                // An empty block at baseIndex (lastElem = firstElem - 1) is divided by one and gives
                // the pivot 0.
                pivotElements[i] = (int)(sum / Math.Max(1, lastElem[baseIndex] - firstElem[baseIndex] + 1));
            }
            // Collective MPI operation
            int iterNum = Convert.ToInt32(Math.Log(this.NumCores, 2));

            // The loop models the pivot broadcast inside each group as a doubling tree, log2(step)
            // rounds, each round charged through CalculateStepTimeDataExchange; InitSendingPairs
            // clears these pairs afterwards. With 4 cores at Iteration 1 the rounds are (0,1),
            // then (0,2) and (1,3).
            int l = 1;
            for (int i = 0; i < iterNum - Iteration + 1; ++i)
            {
                ExchangePairs.Clear();
                int offset = 0;
                for (int j = 0; j < (1 << i); ++j)
                {
                    for (int k = 0; k < NumCores; k += step)
                        ExchangePairs.Add(new DataExchangePair(k + offset, k + offset + l, 1));

                    offset += 1;
                }
                l = l << 1;

                CalculateStepTimeDataExchange(topology);
            }
            // end collective mpi operation
        }

        private void InitSendingPairs()
        {
            ExchangePairs.Clear();

            // l is half the group size, and the partner is i XOR l, a hypercube neighbour in the
            // same group, so both share one pivot. With 4 cores, Iteration 1 pairs 0-2 and 1-3,
            // Iteration 2 pairs 0-1 and 2-3.
            int l = NumCores >> Iteration;

            for (int i = 0; i < NumCores; ++i)
            {
                int partner = -1;
                if ((i & l) == 0)
                    partner = i + l;
                else
                    partner = i - l;

                // The volume is always half of an initial block, whatever the current block sizes
                // are.
                ExchangePairs.Add(new DataExchangePair(i, partner, DataCount / (2 * NumCores)));
            }
        }

        private void DistribData()
        {
            for (int comp_num = 0; comp_num < NumCores; ++comp_num)
            {
                // Values below the pivot fill the front in order and the rest fill from the back,
                // so the upper part ends up reversed; order inside a part does not matter because
                // the final step sorts.
                int[] temp_array = new int[lastElem[comp_num] - firstElem[comp_num] + 1];
                int start_temp_array = 0, end_temp_array = lastElem[comp_num] - firstElem[comp_num];
                for (int i = firstElem[comp_num]; i <= lastElem[comp_num]; ++i)
                    if (data[i] < pivotElements[comp_num])
                        temp_array[start_temp_array++] = data[i];
                    else
                        temp_array[end_temp_array--] = data[i];

                for (int i = 0; i < temp_array.Length; ++i)
                    data[firstElem[comp_num] + i] = temp_array[i];

                // One comparison per element.
                OperationCounts[comp_num] = lastElem[comp_num] - firstElem[comp_num] + 1;
            }
        }

        private void MakeDataExchanging()
        {
            int[] newData = new int[DataCount];
            int[] newSection = new int[NumCores];
            int[] newSectionEnd = new int[NumCores];
            int count = 0;
            for (int i = 0; i < NumCores; ++i)
            {
                int to = -1;
                // Takes the last matching pair; InitSendingPairs adds exactly one pair per core.
                for (int j = 0; j < ExchangePairs.Count; ++j)
                    if (ExchangePairs[j].From == i)
                    {
                        to = ExchangePairs[j].To;
                    }

                // Each new block starts where the previous core's ended, so blocks stay contiguous
                // and in core order.
                newSection[i] = count;

                int k = firstElem[i];

                // The lower core of a pair collects the below-pivot parts of both blocks and the
                // higher core the rest; with a shared pivot every value lands in exactly one of
                // the two new blocks.
                if (i < to)
                {
                    while (k <= lastElem[i] && data[k] < pivotElements[i])
                    {
                        newData[count++] = data[k];
                        k++;
                    }
                    while (k <= lastElem[i])
                        k++;
                }
                else
                {
                    while (k <= lastElem[i] && data[k] < pivotElements[i])
                        k++;
                    while (k <= lastElem[i])
                    {
                        newData[count++] = data[k];
                        k++;
                    }

                }

                k = firstElem[to];
                if (i < to)
                {
                    while (k <= lastElem[to] && data[k] < pivotElements[to])
                    {
                        newData[count++] = data[k];
                        k++;
                    }
                    while (k <= lastElem[to])
                        k++;
                }
                else
                {
                    while (k <= lastElem[to] && data[k] < pivotElements[to])
                        k++;
                    while (k <= lastElem[to])
                    {
                        newData[count++] = data[k];
                        k++;
                    }
                }
                // If nothing was gathered the end is start minus one, the empty-block form the
                // other methods expect.
                newSectionEnd[i] = count - 1;
            }
            this.data = newData;
            firstElem = newSection;
            lastElem = newSectionEnd;
        }

        public override List<Bitmap> GetIterationPictures(int core)
        {
            Color LightColor = ColorTheme["LightColor"].Color;
            Color DarkColor = ColorTheme["DarkColor"].Color;
            Font f = new Font("Arial", 8);

            List<Bitmap> bitmaps = new List<Bitmap>();
            Bitmap b = null;
            Graphics g = null;
            int additionalHeight = 0;

            // Iteration has already been advanced, so this is the picture after the first exchange
            // step; it adds the block as it was before that step and its pivot line above the
            // current block.
            if (Iteration - 1 == 1 && MaxIterations != 1)
            {
                b = new Bitmap(400, 100);
                g = Graphics.FromImage(b);
                DrawCoreData(g, new Rectangle(4, 4, 50, 25), core, LightColor, DarkColor, prevStepData);
                // The line height scales the pivot to 25 pixels against MaxDataItem using integer
                // division.
                g.DrawLine(Pens.Red, 58, 29, 58, 29 - 25 * pivotElements[core] / MaxDataItem);
                g.DrawString(Resources.OrigDataBlockOnComputer, f, Brushes.Black, 70, 15);
                additionalHeight = 50;
            }
            else
            {
                b = new Bitmap(400, 50);
                g = Graphics.FromImage(b);
            }

            DrawCoreData(g, new Rectangle(4, 4 + additionalHeight, 50, 25), core, -1);

            int pairTo = -1;

            // After the final step ExchangePairs is empty, so pairTo stays -1.
            if (MaxIterations > 1)
            {
                for (int i = 0; i < ExchangePairs.Count; ++i)
                    if (ExchangePairs[i].From == core)
                        pairTo = ExchangePairs[i].To;
            }

            if (Iteration <= MaxIterations)
            {
                g.DrawLine(Pens.Red, 58, 29 + additionalHeight, 58, 29 + additionalHeight - 25 * pivotElements[core] / MaxDataItem);
                g.DrawString(Tools.MakeStringByTemplate(Resources.AfterSwapingWithComp, pairTo), f, Brushes.Black, 70, 15 + additionalHeight);
            }
            else
                g.DrawString(Tools.MakeStringByTemplate(Resources.QuickFinalSort, pairTo), f, Brushes.Black, 70, 15 + additionalHeight);

            if (g != null)
                g.Dispose();
            f.Dispose();

            bitmaps.Add(b);

            return bitmaps;
        }

        #endregion
        #region Serialization

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        #endregion

        public override double GetParallelCalcTime(Topology topology)
        {
            // Models log2 p merge passes plus a local sort of n/p items: n 1024 and p 4 give 256·2
            // + 256·8 = 2560, times 1e-3, divided by core power.
            return (DataCount / topology.NumCores * Math.Log(topology.NumCores, 2) +
                DataCount / topology.NumCores * Math.Log(DataCount / topology.NumCores, 2)) * 1e-3 / topology.GetCore(0).Power;
        }

        /// <summary>
        /// The first term charges log2 p pivot broadcasts of log2 p one-item messages each; the
        /// second charges log2 p exchanges of half a block.
        /// </summary>
        public override double GetParallelExchangeTime(Topology topology)
        {
            // Converts NetworkBandwidth from binary megabytes to bytes per microsecond-scale units
            // used with NetworkLatency.
            double bandwidth = topology[0].NetworkBandwidth * 1024 * 1024 / 1e6; // mb/sec

            // 1st operation
            return Math.Log(topology.NumCores, 2) * Math.Log(topology.NumCores, 2) *
                (topology[0].NetworkLatency + UnitDataSize / bandwidth) +
            // 2nd operation
                Math.Log(topology.NumCores, 2) * (topology[0].NetworkLatency + UnitDataSize * (DataCount / topology.NumCores / 2.0) / bandwidth);
        }
    }
}
