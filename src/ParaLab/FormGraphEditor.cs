using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Dialog that edits the graph of a graph processing task: vertices are placed on the grid
    /// of the graph, edges join two vertices with the weight chosen on the form.
    /// </summary>
    public partial class FormGraphEditor : Form
    {
        private Graph graph;
        private Dictionary<string, ColorThemeElement> colorTheme;
        private GraphEditorMode mode;

        // The vertex picked as the start of a new edge or as the vertex being moved; -1 if none.
        private int pickedVertex = -1;

        /// <summary>
        /// Creates the editor.
        /// </summary>
        /// <param name="taskTypeName">Name of the task's type; every graph task takes the same
        /// undirected weighted graph, so the editor works alike for all of them.</param>
        /// <param name="colorTheme">Colour theme of the task, used to draw the graph.</param>
        public FormGraphEditor(string taskTypeName, Dictionary<string, ColorThemeElement> colorTheme)
        {
            InitializeComponent();

            this.colorTheme = colorTheme;
            graph = new Graph();
            SetMode(GraphEditorMode.Free);
        }

        /// <summary>
        /// The edited graph. Setting it edits a copy, so the given graph stays as it was when the
        /// dialog is cancelled.
        /// </summary>
        public Graph Graph
        {
            get
            {
                return graph;
            }
            set
            {
                graph = (Graph)value.Clone();
                graph.ClearSelection();
                SetMode(mode);
            }
        }

        private void SetMode(GraphEditorMode newMode)
        {
            mode = newMode;
            pickedVertex = -1;
            graph.ClearSelection();

            toolStripButtonFreeMode.Checked = mode == GraphEditorMode.Free;
            toolStripButtonNewVertex.Checked = mode == GraphEditorMode.NewVertex;
            toolStripButtonNewRemoveEdge.Checked = mode == GraphEditorMode.NewRemoveEdge;
            toolStripButtonMoveVertex.Checked = mode == GraphEditorMode.MoveVertex;
            toolStripButtonRemoveVertex.Checked = mode == GraphEditorMode.RemoveVertex;

            switch (mode)
            {
                case GraphEditorMode.NewVertex:
                    toolStripStatusLabelMode.Text = Properties.Resources.GraphEditorNewVertexMode;
                    break;
                case GraphEditorMode.NewRemoveEdge:
                    toolStripStatusLabelMode.Text = Properties.Resources.GraphEditorNewRemoveEdgeMode;
                    break;
                case GraphEditorMode.MoveVertex:
                    toolStripStatusLabelMode.Text = Properties.Resources.GraphEditorMoveVertexMode;
                    break;
                case GraphEditorMode.RemoveVertex:
                    toolStripStatusLabelMode.Text = Properties.Resources.GraphEditorRemoveVertexMode;
                    break;
                default:
                    toolStripStatusLabelMode.Text = "";
                    break;
            }

            pictureBoxGraph.Invalidate();
        }

        private void toolStripButtonFreeMode_Click(object sender, EventArgs e)
        {
            SetMode(GraphEditorMode.Free);
        }

        private void toolStripButtonNewVertex_Click(object sender, EventArgs e)
        {
            SetMode(GraphEditorMode.NewVertex);
        }

        private void toolStripButtonNewRemoveEdge_Click(object sender, EventArgs e)
        {
            SetMode(GraphEditorMode.NewRemoveEdge);
        }

        private void toolStripButtonMoveVertex_Click(object sender, EventArgs e)
        {
            SetMode(GraphEditorMode.MoveVertex);
        }

        private void toolStripButtonRemoveVertex_Click(object sender, EventArgs e)
        {
            SetMode(GraphEditorMode.RemoveVertex);
        }

        private void toolStripButtonRandomGraph_Click(object sender, EventArgs e)
        {
            // A new random graph with as many vertices as the current one.
            graph.MakeRandomGraph(graph.NumVertices);
            SetMode(mode);
        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Properties.Resources.GraphEditorFileDialogFilter;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream stream = openFileDialog.OpenFile();
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new ParaLabSerializationBinder();
                try
                {
                    Graph newGraph = (Graph)binaryFormatter.Deserialize(stream);
                    newGraph.RestoreAfterDeserialization();
                    graph = newGraph;
                    SetMode(mode);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Properties.Resources.Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                stream.Close();
            }
            openFileDialog.Dispose();
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Properties.Resources.GraphEditorFileDialogFilter;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream stream = saveFileDialog.OpenFile();
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                try
                {
                    binaryFormatter.Serialize(stream, graph);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Properties.Resources.Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                stream.Close();
            }
            saveFileDialog.Dispose();
        }

        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            // In the editor DrawSubGraph draws the grid first, also for a graph with no vertices.
            graph.DrawSubGraph(e.Graphics, pictureBoxGraph.ClientRectangle, colorTheme, 0, graph.NumVertices - 1,
                true, false, false, true);
        }

        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            System.Drawing.Rectangle rect = pictureBoxGraph.ClientRectangle;
            int vertex = graph.GetVertexByLocation(e.X, e.Y, rect);

            switch (mode)
            {
                case GraphEditorMode.NewVertex:
                    // One vertex per grid cell.
                    if (vertex < 0)
                    {
                        System.Drawing.Point cell = Graph.WindowToGrid(e.X, e.Y, rect);
                        graph.AddVertex(cell.X, cell.Y);
                    }
                    break;
                case GraphEditorMode.NewRemoveEdge:
                    // The first vertex clicked is the start of the edge, the second its end (an
                    // existing edge takes the new weight); a click on an edge removes it.
                    if (vertex >= 0 && pickedVertex < 0)
                    {
                        pickedVertex = vertex;
                        graph.SelectVertex(vertex);
                    }
                    else if (vertex >= 0)
                    {
                        graph.AddEdge(pickedVertex, vertex, (int)numericUpDownWeight.Value);
                        graph.DeselectVertex(pickedVertex);
                        pickedVertex = -1;
                    }
                    else
                    {
                        int startVertex, endVertex;
                        if (graph.GetEdgeByLocation(e.X, e.Y, rect, out startVertex, out endVertex))
                            graph.RemoveEdge(startVertex, endVertex);
                    }
                    break;
                case GraphEditorMode.MoveVertex:
                    pickedVertex = vertex;
                    break;
                case GraphEditorMode.RemoveVertex:
                    graph.RemoveVertex(vertex);
                    break;
            }

            pictureBoxGraph.Invalidate();
        }

        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (mode == GraphEditorMode.MoveVertex && pickedVertex >= 0)
            {
                System.Drawing.Point cell = Graph.WindowToGrid(e.X, e.Y, pictureBoxGraph.ClientRectangle);
                // A point outside the grid leaves the vertex where it is.
                if (graph.SetVertexLocation(pickedVertex, cell.X, cell.Y))
                    pictureBoxGraph.Invalidate();
            }
        }

        private void pictureBoxGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (mode == GraphEditorMode.MoveVertex)
                pickedVertex = -1;
        }
    }
}
