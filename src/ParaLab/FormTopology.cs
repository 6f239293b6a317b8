using System;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Lets the user choose the topology of the simulated system among the topologies of ParaLabSDK.
    /// </summary>
    public partial class FormTopology : Form
    {
        /// <summary>
        /// One topology of each kind, in the order of the list.
        /// </summary>
        private Topology[] topologies;
        /// <summary>
        /// The topology given to the dialog.
        /// </summary>
        private Topology topology;

        public FormTopology()
        {
            InitializeComponent();

            topologies = new Topology[] { new RingTopology(), new StarTopology(), new FarmTopology(),
                new HyperCubeTopology(), new MeshTopology(), new CompleteGraphTopology() };
            foreach (Topology item in topologies)
                listBoxTopologies.Items.Add(item.TopologyName);
        }

        /// <summary>
        /// The given topology selects its kind in the list; the chosen kind is returned as the
        /// given topology when it is of that kind, otherwise as a new topology of that kind.
        /// </summary>
        public Topology Topology
        {
            get
            {
                Topology selected = topologies[listBoxTopologies.SelectedIndex];
                if (topology != null && topology.GetType() == selected.GetType())
                    return topology;
                return (Topology)Activator.CreateInstance(selected.GetType());
            }
            set
            {
                topology = value;
                listBoxTopologies.SelectedIndex = Array.FindIndex(topologies, item => item.GetType() == value.GetType());
            }
        }

        private void listBoxTopologies_SelectedIndexChanged(object sender, EventArgs e)
        {
            Topology selected = topologies[listBoxTopologies.SelectedIndex];
            pictureBoxTopology.Image = selected.TopologyPicture;
            labelDescription.Text = selected.TopologyDescription;
        }
    }
}
