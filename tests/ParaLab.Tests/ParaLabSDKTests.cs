/*
 * Checks the shared library. For several computer and core counts, MeshTopology's static maps are
 * walked from every grid cell to a core and back, and cores outside the mesh must report -1. Mesh
 * neighbours must share a computer or sit on linked computers. Link rules and the nearest valid
 * size are checked for the mesh and complete graph topologies. The Tools string and colour helpers
 * are checked on exact numbers. Finally, three theme colours must fit inside the colour group of
 * the visualization dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Tests of the shared library ParaLabSDK: the mesh of cores, topology links, Tools and the
    /// colour rows of the visualization dialog.
    /// </summary>
    public class ParaLabSDKTests
    {
        [Theory]
        [InlineData(4, 16)] // 2 x 2 computers of 4 cores: a 4 x 4 mesh
        [InlineData(9, 9)]  // 3 x 3 computers of 1 core
        [InlineData(4, 8)]  // 2 cores per computer: only the first is on the mesh
        [InlineData(1, 9)]  // one computer of 9 cores
        public void MeshCoresMapOneToOneAndBack(int numComputers, int numCores)
        {
            // Side of the square core mesh: 4 for (4, 16), 3 for (9, 9), and 2 for (4, 8), where
            // only the first core of each of the 4 computers counts.
            int side = MeshTopology.GetSide(numComputers, numCores);
            var cores = new HashSet<int>();
            for (int row = 0; row < side; row++)
                for (int column = 0; column < side; column++)
                {
                    // Each cell must give a distinct core in range, and the row and column lookups
                    // must lead back to that cell.
                    int core = MeshTopology.GetCoreByRowColumn(row, column, numComputers, numCores);
                    Assert.InRange(core, 0, numCores - 1);
                    Assert.True(cores.Add(core));
                    Assert.Equal(row, MeshTopology.GetRowByCore(core, numComputers, numCores));
                    Assert.Equal(column, MeshTopology.GetColumnByCore(core, numComputers, numCores));
                }

            var ordinals = new HashSet<int>();
            // The loop starts at -1 so that an invalid core is checked too. Any core outside the
            // mesh, such as the second core of each computer for (4, 8), must report row and
            // column -1.
            for (int core = -1; core < numCores; core++)
            {
                bool inMesh = cores.Contains(core);
                Assert.Equal(inMesh, MeshTopology.IsCoreInMesh(core, numComputers, numCores));
                if (inMesh)
                    Assert.True(ordinals.Add(MeshTopology.GetOrdinalByCore(core, numComputers, numCores)));
                else
                {
                    Assert.Equal(-1, MeshTopology.GetRowByCore(core, numComputers, numCores));
                    Assert.Equal(-1, MeshTopology.GetColumnByCore(core, numComputers, numCores));
                }
            }
            // Ordinals of mesh cores are distinct and cover exactly 0 to side * side - 1, so they
            // number the mesh with no gaps.
            Assert.Equal(Enumerable.Range(0, side * side), ordinals.OrderBy(o => o));
        }

        [Fact]
        public void MeshSideIsOneForOneCoreAndThreeForNine()
        {
            Assert.Equal(1, MeshTopology.GetSide(1, 1));
            Assert.Equal(3, MeshTopology.GetSide(9, 9));
        }

        [Fact]
        public void MeshNeighbourCoresAreOnOneComputerOrOnLinkedComputers()
        {
            // 4 computers with 2 processors of 2 cores, as FormMain passes the totals to a task.
            var topology = new MeshTopology();
            // The totals are 4 computers of 2 processors with 2 cores each, 16 cores in all, so
            // the mesh side is 4.
            topology.SetNumComputers(4, 2, 2);
            int numComputers = topology.NumComputers, numCores = topology.NumCores;
            int side = MeshTopology.GetSide(numComputers, numCores);
            Assert.Equal(4, side);
            for (int row = 0; row < side; row++)
                for (int column = 0; column + 1 < side; column++)
                    foreach (var pair in new[] { new[] { row, column, row, column + 1 }, new[] { column, row, column + 1, row } })
                    {
                        int from = topology.GetComputerByCore(MeshTopology.GetCoreByRowColumn(pair[0], pair[1], numComputers, numCores));
                        int to = topology.GetComputerByCore(MeshTopology.GetCoreByRowColumn(pair[2], pair[3], numComputers, numCores));
                        Assert.True(from == to || topology.AreComputersLinked(from, to));
                    }
        }

        [Fact]
        public void TopologiesLinkTheirComputers()
        {
            var mesh = new MeshTopology(); // 3 x 3
            Assert.True(mesh.AreComputersLinked(0, 1));
            // Computers are numbered by rows of three, so 4 and 7 are vertical neighbours in the
            // middle column.
            Assert.True(mesh.AreComputersLinked(4, 7));
            Assert.False(mesh.AreComputersLinked(2, 3)); // end of one row, start of the next
            Assert.False(mesh.AreComputersLinked(0, 4)); // diagonal
            Assert.False(mesh.AreComputersLinked(4, 4));
            // Sizes snap to the nearest square: 6 is 2 from 4 and 3 from 9, so it gives 4; 7 is 3
            // from 4 and 2 from 9, so it gives 9.
            Assert.Equal(4, mesh.GetNearestValidNumComputers(6));
            Assert.Equal(9, mesh.GetNearestValidNumComputers(7));

            var complete = new CompleteGraphTopology();
            // The complete graph keeps any count it is given, links every two different computers
            // and links no computer to itself.
            complete.NumComputers = 7;
            Assert.Equal(7, complete.NumComputers);
            Assert.True(complete.AreComputersLinked(0, 6));
            Assert.False(complete.AreComputersLinked(3, 3));
        }

        [Fact]
        public void MakeStringByTemplateFillsPlaceholders()
        {
            Assert.Equal("5 of 10", Tools.MakeStringByTemplate("{0} of {1}", 5, 10));
            // The values can also be passed as one object array.
            Assert.Equal("3-1-3", Tools.MakeStringByTemplate("{0}-{1}-{2}", new object[] { 3, 1, 3 }));
        }

        [Fact]
        public void GetColorByValueBlendsAndClamps()
        {
            Color light = Color.FromArgb(200, 100, 0), dark = Color.FromArgb(0, 50, 100);
            Assert.Equal(light.ToArgb(), Tools.GetColorByValue(-25, -25, 25, light, dark).ToArgb());
            Assert.Equal(dark.ToArgb(), Tools.GetColorByValue(25, -25, 25, light, dark).ToArgb());
            // Value 0 is the middle of -25..25, so each channel is averaged: (200 + 0) / 2 = 100,
            // (100 + 50) / 2 = 75 and (0 + 100) / 2 = 50. Values past either end take that end's
            // colour.
            Assert.Equal(Color.FromArgb(100, 75, 50).ToArgb(), Tools.GetColorByValue(0, -25, 25, light, dark).ToArgb());
            Assert.Equal(dark.ToArgb(), Tools.GetColorByValue(40, -25, 25, light, dark).ToArgb());
            Assert.Equal(light.ToArgb(), Tools.GetColorByValue(-40, -25, 25, light, dark).ToArgb());
        }

        [Fact]
        public void VisualizationDialogFitsThreeColorRows()
        {
            var theme = new Dictionary<string, ColorThemeElement>();
            theme.Add("LightColor", new ColorThemeElement("Light color", Color.White));
            theme.Add("DarkColor", new ColorThemeElement("Dark color", Color.Black));
            theme.Add("SelectionColor", new ColorThemeElement("Selection color", Color.Orange));
            using (var form = new FormVisualizationProperties(true, true))
            {
                form.ColorTheme = theme;
                Control box = form.Controls.Find("groupBoxColorTheme", false).Single();
                // Three theme entries are expected to give six controls in the colour group, each
                // lying inside the group's client area.
                Assert.Equal(6, box.Controls.Count);
                foreach (Control control in box.Controls)
                    Assert.True(box.ClientRectangle.Contains(control.Bounds), control.Text);
            }
        }
    }
}
