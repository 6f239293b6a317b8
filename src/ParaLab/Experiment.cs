/*
 * Describes one experiment by its type, task, topology, name and time, and can show its settings
 * in a modal summary dialog. The class is serializable so that Clone can deep-copy it by
 * round-tripping through BinaryFormatter in memory. After deserialization,
 * RestoreAfterDeserialization must run to hand control to Task.RestoreAfterDeserialization, and
 * Clone does this before returning the copy.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using ParaLab.Properties;

namespace ParaLab
{
    [Serializable]
    public class Experiment : ICloneable
    {
        #region Fields
        
        private ExperimentType type;
        private Task task;
        private Topology topology;
        private string name;
        private DateTime dateTime;

        protected int clusterExperimentID = -1;

        #endregion

        #region Properties

        public ExperimentType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Returns the localized name for the two known types; any other value gives an empty
        /// string.
        /// </summary>
        public string ExperimentTypeName
        {
            get
            {
                switch (Type)
                {
                    case ExperimentType.Emulation:
                        return Resources.Emulation;
                    case ExperimentType.Cluster:
                        return Resources.Cluster;
                    default:
                        return "";
                }
            }
        }

        public Task Task
        {
            get { return task; }
            set { task = value; }
        }

        public Topology Topology
        {
            get { return topology; }
            set { topology = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        #endregion

        /// <summary>
        /// Needs Topology and Task to be set. Core power comes from Topology[0][0][0], and latency
        /// and bandwidth come from Topology[0], so only those entries are reported. AddSpace leaves
        /// a blank row between the topology and task blocks, and the task's own Summary rows
        /// follow.
        /// </summary>
        public void ShowSummary()
        {
            FormSummary formSummary = new FormSummary();

            formSummary.AddElement(new SummaryElement(Resources.Topology, Topology.TopologyName));
            formSummary.AddElement(new SummaryElement(Resources.NumCores, Topology.NumCores.ToString()));
            formSummary.AddElement(new SummaryElement(Resources.CorePower, Topology[0][0][0].Power.ToString() + " " + Resources.GigaFlops));
            formSummary.AddElement(new SummaryElement(Resources.NetworkLatency, Topology[0].NetworkLatency.ToString() + " " + Resources.Microseconds));
            formSummary.AddElement(new SummaryElement(Resources.NetworkBandwidth, Topology[0].NetworkBandwidth.ToString() + " " + Resources.MegabitsPerSecond));
            formSummary.AddElement(new SummaryElement(Resources.DataExchangeType, Topology.ExchangeTypeName));
            formSummary.AddSpace();
            formSummary.AddElement(new SummaryElement(Resources.Task, Task.TaskName));
            formSummary.AddElement(new SummaryElement(Resources.Method, Task.MethodName));

            foreach (SummaryElement element in Task.Summary)
                formSummary.AddElement(element);

            formSummary.ShowDialog();
        }

        public bool StartCluster()
        {
            return false;
        }

        public int[] MakeClusterStep()
        {
            return new int[2];
        }

        public double[] GetClusterResult()
        {
            return new double[2];
        }

        /// <summary>
        /// Virtual so that subclasses can restore their own state. The base version forwards to the
        /// task and throws if Task is null.
        /// </summary>
        public virtual void RestoreAfterDeserialization()
        {
            this.Task.RestoreAfterDeserialization();
        }

        #region ICloneable Members

        public object Clone()
        {
            // Every object reachable from this experiment must be serializable, otherwise
            // Serialize throws. The resulting copy shares no references with the original.
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binFormatter = new BinaryFormatter();

            binFormatter.Serialize(memStream, this);

            // Rewinds the stream so that Deserialize reads from the start of what was just
            // written.
            memStream.Position = 0;

            Experiment result = (Experiment)binFormatter.Deserialize(memStream);
            result.RestoreAfterDeserialization();

            return result;
        }

        #endregion
    }
}
