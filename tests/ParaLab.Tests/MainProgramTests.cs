/*
 * Checks the topology chooser and the saving of experiments. The chooser must hand back the same
 * topology object it was given until another list entry is picked, and after that a new object of
 * the picked type. The file test writes an experiment and its results list to one stream, reads
 * them back through the program's serialization binder, and expects a stream holding another class
 * to be refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace ParaLab.Tests
{
    public class MainProgramTests
    {
        [Fact]
        public void FormTopologyReturnsATopologyOfTheChosenType()
        {
            using (FormTopology form = new FormTopology())
            {
                RingTopology ring = new RingTopology();
                form.Topology = ring;
                ListBox list = (ListBox)form.Controls["listBoxTopologies"];
                // While the selection is unchanged, the form returns the very instance it was
                // given.
                Assert.Same(ring, form.Topology);

                // List entries are topology names, so the mesh entry is found by the TopologyName
                // of a fresh instance.
                list.SelectedIndex = list.Items.IndexOf(new MeshTopology().TopologyName);
                Assert.IsType<MeshTopology>(form.Topology);
            }
        }

        [Fact]
        public void ExperimentWithResultsComesBackFromItsFile()
        {
            Experiment experiment = new Experiment();
            experiment.Name = "Saved";
            experiment.Topology = new RingTopology();
            experiment.Task = new GaussSeidelTask(experiment.Topology.NumComputers,
                experiment.Topology.NumProcessors, experiment.Topology.NumCores);
            experiment.Task.GenerateInitData();
            List<Experiment> results = new List<Experiment> { (Experiment)experiment.Clone() };

            // Written and read as File > Save and File > Open do.
            MemoryStream stream = new MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // The experiment and then the results list share one stream, so they must be read back
            // in the same order.
            binaryFormatter.Serialize(stream, experiment);
            binaryFormatter.Serialize(stream, results);
            stream.Position = 0;
            // The binder is set only for reading, on the same formatter that wrote the stream.
            binaryFormatter.Binder = new ParaLabSerializationBinder();
            Experiment opened = (Experiment)binaryFormatter.Deserialize(stream);
            // The opened experiment is restored before any of its fields are checked, as the
            // comment on File > Open describes.
            opened.RestoreAfterDeserialization();
            List<Experiment> openedResults = (List<Experiment>)binaryFormatter.Deserialize(stream);

            Assert.Equal("Saved", opened.Name);
            Assert.IsType<RingTopology>(opened.Topology);
            Assert.Equal(experiment.Topology.NumCores, opened.Topology.NumCores);
            Assert.IsType<GaussSeidelTask>(opened.Task);
            Assert.Equal(experiment.Task.DataCount, opened.Task.DataCount);
            Assert.Single(openedResults);
            Assert.Equal("Saved", openedResults[0].Name);

            // A file that holds objects of another class is refused.
            stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new System.Collections.ArrayList { experiment });
            stream.Position = 0;
            // The ArrayList was written without a binder; reading it through
            // ParaLabSerializationBinder must throw SerializationException.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => binaryFormatter.Deserialize(stream));
        }
    }
}
