/*
 * Holds one core's serializable settings: a Power value that starts at 1.0.
 */
using System;
using System.Windows.Forms;

namespace ParaLab
{
    [Serializable]
    public class CoreFeatures
    {
        public double Power
        {
            get { return power; }
            set { power = value; }
        }

        private double power = 1.0;

        public CoreFeatures() {}
    }
}
