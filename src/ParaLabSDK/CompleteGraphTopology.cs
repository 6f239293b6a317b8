/*
 * Models a complete graph of 2 to 16 computers, where every computer is linked with every other;
 * the computers are placed and sized on a circle as the ring places them.
 */
using System;
using System.Drawing;

namespace ParaLab
{
    /// <summary>
    /// Takes the ring's placement and sizing unchanged and overrides only the counts, pictures and
    /// links.
    /// </summary>
    [Serializable]
    public class CompleteGraphTopology : RingTopology
    {
        public override string TopologyName
        {
            get { return Properties.Resources.CompleteGraphTopologyName; }
        }

        public override string TopologyDescription
        {
            get { return Properties.Resources.CompleteGraphTopologyDescription; }
        }

        public override bool IsArbitraryNumComputers
        {
            get { return true; }
        }

        public override int DefaultNumComputers
        {
            get { return 4; }
        }

        public override int MinNumComputers
        {
            get { return 2; }
        }

        public override int MaxNumComputers
        {
            get { return 16; }
        }

        public override Bitmap TopologyPicture
        {
            get { return Properties.Resources.CompleteGraphTopologyImage; }
        }

        public override Bitmap[] TopologyNumComputersButtons
        {
            get
            {
                // Two images for each of four buttons, the plain one at an even index and its
                // selected form right after it, so button k uses entries 2k and 2k + 1.
                Bitmap[] result = new Bitmap[8];
                result[0] = Properties.Resources.CompleteGraphTopologyButton1Image;
                result[1] = Properties.Resources.CompleteGraphTopologyButton1SelectedImage;
                result[2] = Properties.Resources.CompleteGraphTopologyButton2Image;
                result[3] = Properties.Resources.CompleteGraphTopologyButton2SelectedImage;
                result[4] = Properties.Resources.CompleteGraphTopologyButton3Image;
                result[5] = Properties.Resources.CompleteGraphTopologyButton3SelectedImage;
                result[6] = Properties.Resources.CompleteGraphTopologyButton4Image;
                result[7] = Properties.Resources.CompleteGraphTopologyButton4SelectedImage;
                return result;
            }
        }

        public CompleteGraphTopology() : base()
        {
            // Empties whatever the ring constructor put in the list, so the standard counts are
            // exactly 2, 4, 8 and 16.
            StandardNumComputers.Clear();
            StandardNumComputers.Add(2);
            StandardNumComputers.Add(4);
            StandardNumComputers.Add(8);
            StandardNumComputers.Add(16);
            // Runs after the list is rebuilt, replacing the ring constructor's count with this
            // default of 4.
            base.NumComputers = DefaultNumComputers;
        }

        /// <summary>
        /// Any two different numbers count as linked, with no range check, so 4 computers give each
        /// one 3 links and 4 × 3 / 2 = 6 links in all.
        /// </summary>
        public override bool AreComputersLinked(int computer1, int computer2)
        {
            return computer1 != computer2;
        }
    }
}
