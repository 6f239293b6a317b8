/*
 * Simulates odd-even transposition sorting of an integer array spread in blocks over the cores of
 * a topology. It also supplies the per-core pictures and time estimates. Start resets the task.
 * The first MakeStep sorts every core's block locally and leaves Iteration unchanged. Each later
 * MakeStep pairs neighbouring cores via InitSendingPairs and merge-splits each pair's blocks in
 * ModifyArray. It stores the pre-step array in prevStepData, which GetIterationPictures uses to
 * draw each core's blocks before and after the exchange. Completion comes either after
 * MaxIterations exchange steps or earlier, when an exchange step changes nothing once
 * minimumIteration has run down.
 */
using System.Collections.Generic;
using System;
using System.Drawing;

namespace ParaLab
{
    [Serializable()]
    public class BubbleArraySortTask : ArraySortTask
    {
        /// <summary>
        /// Snapshot of the array taken before each exchange step, so the pictures can show a block
        /// both before and after the step.
        /// </summary>
        private int[] prevStepData;
        /// <summary>
        /// Number of exchange steps that must pass before an unchanged array can end the task.
        /// ModifyArray counts it down, so with 2 the third exchange step is the first that can
        /// complete early.
        /// </summary>
        protected int minimumIteration = 2;
        /// <summary>
        /// True until the local-sort step has run; while Iteration is 1 it marks that step as still
        /// pending.
        /// </summary>
        protected bool preStart = true;

        public BubbleArraySortTask(int numComputers, int numProcessors, 
                                   int numCores)
            : base(numComputers, numProcessors, numCores)
        {
        }

        /// <summary>
        /// Restores the counters and allocates the snapshot buffer before the base start, so a
        /// restarted task repeats the local-sort step.
        /// </summary>
        public override void Start()
        {
            preStart = true;
            minimumIteration = 2;
            prevStepData = new int[DataCount];
            base.Start();
        }


        public override string MethodName
        {
            get { return Properties.Resources.MethodName; }
        }

        public override string[] Topologies
        {
            get
            {
                string[] result = {
                                     "CompleteGraphTopology",
                                     "FarmTopology",
                                     "HyperCubeTopology",
                                     "MeshTopology",
                                     "RingTopology"
                                 };
                return result;
            }
        }

        public override int MaxIterations
        {
            get
            {
                // NumCores rounded up to an even number, minus one: 4 cores give 3 exchange steps
                // and 5 cores give 5.
                int val = NumCores;
                if (val % 2 == 1)
                {
                    val += 1;
                }
                return val - 1;
            }
        }

        public override string IterationDescription
        {
            get
            {
                // The local-sort step runs while Iteration is already 1, so preStart is what tells
                // it apart from the first exchange step.
                if (Iteration == 1 && preStart)
                {
                    return Properties.Resources.LocalBubbleSort;
                }
                // Odd Iteration values pair cores 0-1, 2-3 and so on; even values pair cores 1-2,
                // 3-4 and so on (see InitSendingPairs).
                return Properties.Resources.IterationType +
                                (Iteration % 2 == 0 ? Properties.Resources.Even :
                                                      Properties.Resources.Odd);
            }
        }

        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return false; }
        }

        /// <summary>
        /// Operation count charged for sorting a block of the given length locally; derived classes
        /// can override the quadratic estimate.
        /// </summary>
        protected virtual int LocalSortOperationCounts(int count)
        {
            return count * count;
        }

        public override void MakeStep(Topology topology)
        {
            int[] farm = topology.GetFarmSequence();

            // Local-sort step: each core sorts its own block in place.
            if (Iteration == 1 && preStart)
            {
                preStart = false;
                for (int i = 0; i < NumCores; i++)
                {
                    int start = DataCount / NumCores * i;
                    // Blocks have DataCount / NumCores elements, and the last block takes the
                    // remainder; for 10 elements on 3 cores the blocks are 0-2, 3-5 and 6-9.
                    int end = i + 1 == NumCores ? DataCount - 1 : DataCount / NumCores * (i + 1) - 1;
                    Array.Sort<int>(data, start, end - start + 1);
                    OperationCounts[i] = LocalSortOperationCounts(end - start + 1);
                }
                CalculateStepTimeCalculations(topology);
                // Iteration is not advanced here, so the next call runs the first exchange step
                // with Iteration still 1.
                return;
            }


            // Exchanges work on a copy so that data keeps the pre-step values until the end;
            // prevStepData keeps them for the pictures.
            int[] dataCopy = new int[DataCount];
            Array.Copy(data, dataCopy, DataCount);
            Array.Copy(data, prevStepData, DataCount);

            Array.Clear(OperationCounts, 0, NumCores);
            InitSendingPairs(0, farm);
            // Both cores of a pair are charged the combined length of their two blocks. The start
            // index follows the same parity as InitSendingPairs.
            for (int i = (Iteration - 1) % 2; i < NumCores - 1; i += 2)
            {
                int start = DataCount / NumCores * i;
                int end = i + 2 == NumCores ? DataCount - 1 : DataCount / NumCores * (i + 2) - 1;
                OperationCounts[i] = OperationCounts[i + 1] = end - start + 1;
            }
            ModifyArray(dataCopy, farm);
            CalculateStepTimeDataExchange(topology);
            CalculateStepTimeCalculations(topology);
            if (IsNeedDataExchangeVisualization)
            {
                RaiseDataExchange();
            }
            // The merged result becomes the current data only after timing and the exchange
            // visualization have run.
            Array.Copy(dataCopy, data, DataCount);

            if (Iteration < MaxIterations)
            {
                Iteration++;
            }
            else
            {
                // On the last allowed step the whole array is sorted, so the final state is fully
                // ordered even if the exchanges left blocks out of order.
                Array.Sort<int>(data);
                Iteration++;
                IsCompleted = true;
            }
        }

        /// <summary>
        /// Merge-splits each pair of blocks listed in ExchangePairs within the given array. Farm
        /// positions give each core's block index. It then updates the early-completion state by
        /// comparing against the array's state on entry.
        /// </summary>
        protected void ModifyArray(int[] data, int[] farm)
        {
            int[] copyData = new int[DataCount];
            Array.Copy(data, copyData, DataCount);
            for (int i = 0; i < ExchangePairs.Count; i++)
            {
                int ind1 = -1, ind2 = -1;
                for (int j = 0; j < farm.Length; j++)
                {
                    if (farm[j] == ExchangePairs[i].From)
                    {
                        ind1 = j;
                    }
                    if (farm[j] == ExchangePairs[i].To)
                    {
                        ind2 = j;
                    }
                }
                // Each pair appears twice, once in each direction, so only the direction from the
                // lower farm position does the work.
                if (ind1 < ind2)
                {
                    int start1 = ind1 * (DataCount / NumCores);
                    int end1 = DataCount / NumCores * (ind1 + 1) - 1;
                    if (ind1 == DataCount - 1)
                        end1 = DataCount - 1;
                    int start2 = ind2 * (DataCount / NumCores);
                    int end2 = DataCount / NumCores * (ind2 + 1) - 1;
                    if (ind2 == NumCores - 1)
                        end2 = DataCount - 1;

                    // Holds both blocks end to end. After sorting, the smaller values go back to
                    // the lower block and the larger ones to the higher block.
                    int[] temp = new int[end1 - start1 + end2 - start2 + 2];

                    for (int j = start1; j <= end1; j++)
                    {
                        temp[j - start1] = data[j];
                    }
                    for (int j = start2; j <= end2; j++)
                    {
                        temp[j - start2 + end1 - start1 + 1] = data[j];
                    }
                    Array.Sort<int>(temp);

                    for (int j = start1; j <= end1; j++)
                    {
                        data[j] = temp[j - start1];
                    }
                    for (int j = start2; j <= end2; j++)
                    {
                        data[j] = temp[j - start2 + end1 - start1 + 1];
                    }
                }

            }
            bool same = true;
            for (int i = 0; i < DataCount; i++)
            {
                if (data[i] != copyData[i])
                {
                    same = false;
                }
            }
            // The change check happens before the countdown, so early completion requires
            // minimumIteration to have reached zero on an earlier call.
            if (same && minimumIteration == 0)
            { 
                IsCompleted = true;
            }
            if (minimumIteration > 0)
            {
                minimumIteration--;
            }
        }

        /// <summary>
        /// Rebuilds ExchangePairs with two entries, one per direction, for every neighbouring farm
        /// pair of this step. The third argument carries an amount derived from the block bounds.
        /// startIterationNum shifts which Iteration parity starts at pair 0.
        /// </summary>
        protected virtual void InitSendingPairs(int startIterationNum, int[] farm)
        {
            ExchangePairs.Clear();
            for (int i = (Iteration - startIterationNum - 1) % 2; i < NumCores - 1; i += 2)
            {
                int start1 = DataCount / NumCores * i;
                int end1 = i + 2 == NumCores ? DataCount - 1 : DataCount / NumCores * (i + 2) - 1;
                int end2 = i + 1 == NumCores ? DataCount - 1 : DataCount / NumCores * (i + 1) - 1;
                ExchangePairs.Add(new DataExchangePair(farm[i], farm[i + 1],
                                                       end2 - start1));
                ExchangePairs.Add(new DataExchangePair(farm[i + 1], farm[i],
                                                       end1 - end2));
            }
        }

        protected virtual string TaskDescription
        {
            get
            {
                return Properties.Resources.OddEvenTransposition;
            }
        }

        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> res = new List<Bitmap>();
            Color lightColor = ColorTheme["LightColor"].Color;
            Color darkColor = ColorTheme["DarkColor"].Color;

            // Shown after the local-sort step, when preStart has been cleared but Iteration is
            // still 1; it compares the core's original block with its sorted block.
            if (Iteration == 1 && !preStart)
            {
                Bitmap picture = new Bitmap(400, 100);
                Graphics graphics = Graphics.FromImage(picture);
                Font font = new Font("Arial", 8);

                DrawCoreData(graphics, new Rectangle(3, 3, 44, 44), core,
                             lightColor, darkColor, origData);
                graphics.DrawString(Properties.Resources.OrigDataBlockOnCore, font,
                                    Brushes.Black, 70, 15);

                DrawCoreData(graphics, new Rectangle(3, 1 * (44 + 6) + 3, 44, 44), core,
                             lightColor, darkColor, data);
                graphics.DrawString(Properties.Resources.SortDataBlockOnCore, font,
                                    Brushes.Black, 70, 65);
                graphics.DrawString(TaskDescription, font,
                                    Brushes.Black, 50, 106);

                graphics.Dispose();
                font.Dispose();

                res.Add(picture);
            }

            if (Iteration > 1)
            {
                // MakeStep has already advanced Iteration, so the step being shown is the previous
                // one.
                int iterationNum = Iteration - 1;
                int fromCore = -1;
                // The partner is the To of the pair whose From is this core. A core left out of
                // this step's pairing finds none, and an empty list is returned.
                for (int i = 0; i < ExchangePairs.Count; i++)
                {
                    if (ExchangePairs[i].From == core)
                    {
                        fromCore = ExchangePairs[i].To;
                    }
                }
                if (fromCore < 0 || fromCore == NumCores)
                {
                    return res;
                }
                Bitmap picture = new Bitmap(400, 100);
                Graphics graphics = Graphics.FromImage(picture);
                Font font = new Font("Arial", 8);
                Pen blackPen = new Pen(Color.Black);

                graphics.DrawRectangle(blackPen, 2, 0, 396, 60);
                string caption = iterationNum % 2 == 0 ? Properties.Resources.Even : Properties.Resources.Odd;
                caption = caption.Substring(0, 1).ToUpper() + (caption.Substring(1));
                caption += " " + Properties.Resources.Iteration.Substring(0, 1).ToLower() 
                           + Properties.Resources.Iteration.Substring(1) + " " 
                           + iterationNum;
                graphics.DrawString(caption, font,
                                    Brushes.Black, 4, 4);
                graphics.DrawRectangle(blackPen, 130, 6, 8, 8);
                SolidBrush brush;
                brush = new SolidBrush(lightColor);
                graphics.FillRectangle(brush, 131, 7, 7, 7);
                brush.Dispose();
                graphics.DrawString(Properties.Resources.CoreBlock + " " + core, font,
                                    Brushes.Black, 142, 5);
                graphics.DrawRectangle(blackPen, 250, 6, 8, 8);
                Color selectionColor = ColorTheme["SelectionColor"].Color;
                brush = new SolidBrush(selectionColor);
                graphics.FillRectangle(brush, 251, 7, 7, 7);
                graphics.DrawString(Properties.Resources.CoreBlock + " " + fromCore, font,
                                    Brushes.Black, 262, 5);

                graphics.DrawString(Properties.Resources.Result, font,
                                    Brushes.Black, 130, 30);

                // The lower-numbered core's block is drawn on the left, so each row reads in array
                // order. The top row shows the blocks before the step and the second row shows
                // them after it.
                if (core < fromCore)
                {
                    DrawCoreData(graphics, new Rectangle(4, 20, 50, 30), core,
                                 lightColor, darkColor, prevStepData);
                    DrawCoreData(graphics, new Rectangle(64, 20, 50, 30), fromCore,
                                 Color.Yellow, selectionColor, prevStepData);

                    DrawCoreData(graphics, new Rectangle(200, 20, 50, 30), core,
                                 lightColor, darkColor, data);
                    DrawCoreData(graphics, new Rectangle(260, 20, 50, 30), fromCore,
                                 Color.Yellow, selectionColor, data);
                }
                else
                {
                    DrawCoreData(graphics, new Rectangle(4, 20, 50, 30), fromCore,
                                 Color.Yellow, selectionColor, prevStepData);
                    DrawCoreData(graphics, new Rectangle(64, 20, 50, 30), core,
                                 lightColor, darkColor, prevStepData);

                    DrawCoreData(graphics, new Rectangle(200, 20, 50, 30), fromCore,
                                 Color.Yellow, selectionColor, data);
                    DrawCoreData(graphics, new Rectangle(260, 20, 50, 30), core,
                                 lightColor, darkColor, data);
                }


                DrawCoreData(graphics, new Rectangle(4, 66, 50, 30), core,
                             lightColor, darkColor, data);
                graphics.DrawString(Properties.Resources.AfterSwapingWithCore + " " + fromCore, font,
                                    Brushes.Black, 70, 80);

                graphics.Dispose();
                font.Dispose();
                blackPen.Dispose();
                brush.Dispose();

                res.Add(picture);
            }

            return res;
        }

        public override double GetSequentialTime(double corePower)
        {
            // Quadratic estimate: 1000 elements on a core of power 1 give 1000 × 1000 × 0.001 =
            // 1000.
            return DataCount * DataCount * 0.001 / corePower;
        }

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        public override double GetParallelCalcTime(Topology topology)
        {
            // Local sort of n/p elements plus a linear term for the merges, timed on core 0. With
            // n = 1000 and p = 4: (250·log2 250 + 2000) × 0.001 ≈ 3.99 at power 1. n/p uses
            // integer division.
            return ((DataCount / topology.NumCores * Math.Log(DataCount / topology.NumCores, 2)
                   + 2 * DataCount) * 0.001 / topology.GetCore(0).Power);
        }

        public override double GetParallelExchangeTime(Topology topology)
        {

            // Converts the bandwidth figure by 1024 × 1024 / 1 000 000. The estimate then charges
            // one latency plus the transfer of one block per core.
            double bandwidth = topology[0].NetworkBandwidth * 1024 * 1024 / 1000000;
            return topology.NumCores * (topology[0].NetworkLatency + UnitDataSize *
                   (DataCount / topology.NumCores) / bandwidth);
        }
    }
}
