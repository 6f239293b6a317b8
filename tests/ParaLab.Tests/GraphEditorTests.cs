/*
 * Drives the graph editor form as a user would, reaching its private controls by field name. Left
 * clicks are sent through the picture box's protected mouse-down handler at pixel positions. A
 * click on a toolbar button sets the mode that later clicks act in, and the test reads the results
 * back from form.Graph. The last check is that the graph first assigned still holds one vertex
 * once the form is disposed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ParaLab.Tests
{
    public class GraphEditorTests
    {
        /// <summary>
        /// Reads a private instance field by name; a misspelt name makes GetField return null, so
        /// the call throws there.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Presses the left mouse button over the editor's drawing area, as a user click does.
        private static void Click(FormGraphEditor form, int x, int y)
        {
            // OnMouseDown is protected on Control, so it is looked up on Control and invoked on
            // the picture box taken from the form.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field(form, "pictureBoxGraph"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void EditorAddsAndRemovesVertexAndEdgeOnACopy()
        {
            // A new graph has vertex 0 in grid cell (0, 0); the 601-pixel drawing area has
            // 20-pixel cells, so cell (0, 0) is centred at (10, 10) and cell (2, 2) at (50, 50).
            Graph given = new Graph();
            using (FormGraphEditor form = new FormGraphEditor("DijkstraGraphTask", new Dictionary<string, ColorThemeElement>()))
            {
                form.Graph = given;

                ((ToolStripButton)Field(form, "toolStripButtonNewVertex")).PerformClick();
                Click(form, 50, 50);
                // The second click lands on the vertex the first one made, and the count stays at
                // two, so a click on an occupied cell adds nothing.
                Click(form, 50, 50);
                Assert.Equal(2, form.Graph.NumVertices);
                Assert.Equal(new Point(2, 2), form.Graph.GetVertexLocation(1));

                ((ToolStripButton)Field(form, "toolStripButtonNewRemoveEdge")).PerformClick();
                // Clicking vertex 0 and then vertex 1 is expected to make an edge of weight 100. A
                // click at (30, 30), the centre of cell (1, 1) halfway along that edge, is then
                // expected to remove it.
                Click(form, 10, 10);
                Click(form, 50, 50);
                Assert.Equal(100, form.Graph[0, 1]);
                Click(form, 30, 30);
                Assert.False(form.Graph.IsExistingEdge(0, 1));

                ((ToolStripButton)Field(form, "toolStripButtonRemoveVertex")).PerformClick();
                // Removing vertex 0 renumbers the other vertex to 0 while it keeps its cell (2,
                // 2).
                Click(form, 10, 10);
                Assert.Equal(1, form.Graph.NumVertices);
                Assert.Equal(new Point(2, 2), form.Graph.GetVertexLocation(0));
            }
            Assert.Equal(1, given.NumVertices);
        }
    }
}
