using System;
using System.Drawing;
using System.Timers;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ParaLab
{
    // Graph class - Contains info about the topology of the graph
    [Serializable()]
    public class Graph : ICloneable      // copies the graph - deep copy
    {
        //////////////////////////////////////////////////////////////////////
        //private data members
        //////////////////////////////////////////////////////////////////////

        private int numVertices;            // the number of graph vertices
        // can't set in code, use AddVertex()/RemoveVertex()

        private int[,] edgeWeights;			// adjacency matrix for graph
        // -1 - no edge, n - edge with the weight n

        [NonSerialized]
        private bool[] selectedVertices;	// vertex selection - transient info
        // only for highlighting, doesn't require restoring after recreate()

        [NonSerialized]
        private bool[,] selectedEdges;		// edge selection - transient info
        // only for highlighting, doesn't require restoring after recreate()

        // stored in the Graph class in order to simplify recreate()

        private Point[] vertexLocations;	// info about vertex positions for drawing in graph editor



        //////////////////////////////////////////////////////////////////////
        //private static members
        //////////////////////////////////////////////////////////////////////

        private static int gridSize = 30;
        // grid size for editor


        //////////////////////////////////////////////////////////////////////
        //public properties
        //////////////////////////////////////////////////////////////////////

        public int NumVertices
        {
            get
            {
                return this.numVertices;
            }
            // can't set in code, use AddVertex()/RemoveVertex()
            private set
            {
                this.numVertices = value;
            }
        }


        //////////////////////////////////////////////////////////////////////
        //constructors and operators
        //////////////////////////////////////////////////////////////////////

        public Graph()	// Create an empty graph
        {
            // A new graph has one vertex, not zero, and its single weight is 0, so it has no
            // edges.
            this.NumVertices = 1;
            this.edgeWeights = new int[this.NumVertices, this.NumVertices];
            this.selectedVertices = new bool[this.NumVertices];
            this.selectedEdges = new bool[this.NumVertices, this.NumVertices];
            this.vertexLocations = new Point[this.NumVertices];
        }

        // this[,] - getter and setter
        public int this[int startVertex, int endVertex]
        {
            get
            {
                if (this.IsExistingVertex(startVertex) && this.IsExistingVertex(endVertex))
                {
                    return this.edgeWeights[startVertex, endVertex];
                }
                else
                {
                    return -1;
                }

            }
            set
            {
                // Writes to missing vertices are ignored without error; the getter returns -1 for
                // them, the same value as no edge.
                if (this.IsExistingVertex(startVertex) && this.IsExistingVertex(endVertex))
                {
                    // check for validity
                    if (value <= 0)
                    {
                        this.edgeWeights[startVertex, endVertex] = 1;
                        this.edgeWeights[endVertex, startVertex] = 1;
                    }
                    else if (value > 1000)
                    {
                        this.edgeWeights[startVertex, endVertex] = 1000;
                        this.edgeWeights[endVertex, startVertex] = 1000;
                    }
                    else
                    {
                        this.edgeWeights[startVertex, endVertex] = value;
                        this.edgeWeights[endVertex, startVertex] = value;
                    }
                }
            }
        }



        //////////////////////////////////////////////////////////////////////
        //public methods
        //////////////////////////////////////////////////////////////////////

        public bool IsExistingVertex(int vertex)
        {
            return vertex >= 0 && vertex < this.NumVertices;
        }

        public bool IsExistingEdge(int startVertex, int endVertex)
        {
            // Needs a weight above 0, so the diagonal (0) and the no-edge mark (-1) both count as
            // no edge.
            return (this.IsExistingVertex(startVertex) && this.IsExistingVertex(endVertex) && (this[startVertex, endVertex] > 0));
        }

        public bool AddVertex(int x, int y)
        {
            // Coordinates are grid cells in 0..gridSize-1; outside that range nothing changes and
            // false is returned.
            if ((x >= 0) && (x < Graph.gridSize) && (y >= 0) && (y < Graph.gridSize))   // test for grid coordinates size
            {
                // create a bigger extended matrix
                int[,] newGraph = new int[this.NumVertices + 1, this.NumVertices + 1];

                // copy the old graph to the extended one
                for (int i = 0; i < this.NumVertices; i++)      // rows
                {
                    for (int j = 0; j < this.NumVertices; j++)  // columns
                    {
                        newGraph[i, j] = this.edgeWeights[i, j];
                    }
                }

                // at this moment newGraph[NumVertices, NumVertices] and the most-lower and the most-right rows
                // are nor filled. Fill then with "no edge" (-1) and reset self-loop

                newGraph[this.NumVertices, this.NumVertices] = 0;

                for (int i = 0; i < this.NumVertices; i++) newGraph[this.NumVertices, i] = -1;
                for (int i = 0; i < this.NumVertices; i++) newGraph[i, this.NumVertices] = -1;

                // set the resulting graph
                this.edgeWeights = newGraph;

                // do the same for selection arrays
                // vertices
                bool[] newSelectedVertices = new bool[this.NumVertices + 1];
                for (int i = 0; i < this.NumVertices; i++) newSelectedVertices[i] = this.selectedVertices[i];
                newSelectedVertices[this.NumVertices] = false;

                // set the resulting array
                this.selectedVertices = newSelectedVertices;


                // edges
                bool[,] newSelectedEdges = new bool[this.NumVertices + 1, this.NumVertices + 1];
                for (int i = 0; i < this.NumVertices; i++)      // rows
                {
                    for (int j = 0; j < this.NumVertices; j++)  // columns
                    {
                        newSelectedEdges[i, j] = this.selectedEdges[i, j];
                    }
                }

                // fill new row and column with "false" - there're no new selected edges
                newSelectedEdges[this.NumVertices, this.NumVertices] = false;
                for (int i = 0; i < this.NumVertices; i++)
                {
                    newSelectedEdges[this.NumVertices, i] = false;
                    newSelectedEdges[i, this.NumVertices] = false;
                }

                // set the resulting array
                this.selectedEdges = newSelectedEdges;

                // and finally process vertex locations
                Point[] newVertexLocations = new Point[this.NumVertices + 1];

                for (int i = 0; i < this.NumVertices; i++) newVertexLocations[i] = this.vertexLocations[i];
                newVertexLocations[this.NumVertices] = new Point(x, y);

                this.vertexLocations = newVertexLocations;

                // increase NumVertices - close the operation
                this.NumVertices++;

                //success
                return true;
            }
            else
            {
                //failure
                return false;
            }
        }

        public bool RemoveVertex(int vertex)
        {
            if (this.IsExistingVertex(vertex))	// should be exising
            {
                // create a smaller matrix
                int[,] newGraph = new int[this.NumVertices - 1, this.NumVertices - 1];

                // copy the old graph without removed vertex
                // copy partitionally - 4 parts
                // exclude the element with the number of "vertex"
                // i,j - new matrix coordinates, k,l - old matrix coordinates
                // copy top-left part (without "vertex" row and column)
                for (int i = 0, k = 0; i < vertex; i++, k++)
                {
                    for (int j = 0, l = 0; j < vertex; j++, l++)
                    {
                        newGraph[i, j] = this.edgeWeights[k, l];
                    }
                }
                // copy bottom-left part (without "vertex" column)
                for (int i = vertex, k = vertex + 1; k < this.NumVertices; i++, k++)
                {
                    for (int j = 0, l = 0; j < vertex; j++, l++)
                    {
                        newGraph[i, j] = this.edgeWeights[k, l];
                    }
                }
                // copy top-right part (without "vertex" row)
                for (int i = 0, k = 0; i < vertex; i++, k++)
                {
                    for (int j = vertex, l = vertex + 1; l < this.NumVertices; j++, l++)
                    {
                        newGraph[i, j] = this.edgeWeights[k, l];
                    }
                }
                // copy bottom-right part (without "vertex" row and column)
                for (int i = vertex, k = vertex + 1; k < this.NumVertices; i++, k++)
                {
                    for (int j = vertex, l = vertex + 1; l < this.NumVertices; j++, l++)
                    {
                        newGraph[i, j] = this.edgeWeights[k, l];
                    }
                }

                // set the resulting graph
                this.edgeWeights = newGraph;

                // do the same for selection arrays
                // vertices
                bool[] newSelectedVertices = new bool[this.NumVertices - 1];
                for (int i = 0; i < vertex; i++) newSelectedVertices[i] = this.selectedVertices[i];
                for (int i = vertex + 1; i < this.NumVertices; i++) newSelectedVertices[i - 1] = this.selectedVertices[i];

                // set the resulting array
                this.selectedVertices = newSelectedVertices;

                // edges
                bool[,] newSelectedEdges = new bool[this.NumVertices - 1, this.NumVertices - 1];
                // copy partitionally - 4 parts
                // exclude the element with the number of "vertex"
                // i,j - new matrix coordinates, k,l - old matrix coordinates
                // copy top-left part (without "vertex" row and column)
                for (int i = 0, k = 0; i < vertex; i++, k++)
                {
                    for (int j = 0, l = 0; j < vertex; j++, l++)
                    {
                        newSelectedEdges[i, j] = this.selectedEdges[k, l];
                    }
                }
                // copy bottom-left part (without "vertex" column)
                for (int i = vertex, k = vertex + 1; k < this.NumVertices; i++, k++)
                {
                    for (int j = 0, l = 0; j < vertex; j++, l++)
                    {
                        newSelectedEdges[i, j] = this.selectedEdges[k, l];
                    }
                }
                // copy top-right part (without "vertex" row)
                for (int i = 0, k = 0; i < vertex; i++, k++)
                {
                    for (int j = vertex, l = vertex + 1; l < this.NumVertices; j++, l++)
                    {
                        newSelectedEdges[i, j] = this.selectedEdges[k, l];
                    }
                }
                // copy bottom-right part (without "vertex" row and column)
                for (int i = vertex, k = vertex + 1; k < this.NumVertices; i++, k++)
                {
                    for (int j = vertex, l = vertex + 1; l < this.NumVertices; j++, l++)
                    {
                        newSelectedEdges[i, j] = this.selectedEdges[k, l];
                    }
                }

                // set the resulting array
                this.selectedEdges = newSelectedEdges;

                // and finally process vertex locations
                Point[] newVertexLocations = new Point[this.NumVertices - 1];

                for (int i = 0; i < vertex; i++) newVertexLocations[i] = this.vertexLocations[i];
                for (int i = vertex + 1; i < this.NumVertices; i++) newVertexLocations[i - 1] = this.vertexLocations[i];

                 // set the resulting array
                this.vertexLocations = newVertexLocations;

                // decrease NumVertices - close the operation
                this.NumVertices--;

                //success
                return true;
            }
            else
            {
                //failure
                return false;
            }
        }

        public bool AddEdge(int startVertex, int endVertex, int weight)
        {
            // Self-loops are refused so the diagonal keeps 0; an existing edge is overwritten with
            // the new weight.
            if ((this.IsExistingVertex(startVertex) && this.IsExistingVertex(endVertex)) && (startVertex != endVertex))   // graph is not directed
            {
                // test weight
                if (weight <= 0)
                {
                    // Weight is clamped to 1..1000 just as in the indexer setter.
                    weight = 1;
                }
                if (weight > 1000)
                {
                    weight = 1000;
                }

                // add edge for the (startVertex, endVertex) and (endVertex, startVertex) because there's no point in using
                // directed graphs, which are not supported by "Parallel methods of graph search" article - this will not
                // allow making a wrong edge and making an inefficient graph editor
                this.edgeWeights[startVertex, endVertex] = weight;
                this.edgeWeights[endVertex, startVertex] = weight;

                // reset selection for it
                this.selectedEdges[startVertex, endVertex] = false;
                this.selectedEdges[endVertex, startVertex] = false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool RemoveEdge(int startVertex, int endVertex)
        {
            if (this.IsExistingEdge(startVertex, endVertex))
            {
                // 	remove edge for the (startVertex, endVertex) and (endVertex, startVertex) because there's no point in using
                //  directed graphs, which are not supported by "Parallel methods of graph search" article - this will not
                // 	allow making a wrong edge and making an inefficient graph editor
                this.edgeWeights[startVertex, endVertex] = -1;
                this.edgeWeights[endVertex, startVertex] = -1;

                // reset selection for it
                this.selectedEdges[startVertex, endVertex] = false;
                this.selectedEdges[endVertex, startVertex] = false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsVertexSelected(int vertex)
        {
            return (this.IsExistingVertex(vertex) && this.selectedVertices[vertex]);
        }

        public bool IsEdgeSelected(int startVertex, int endVertex)
        {
            return (this.IsExistingEdge(startVertex, endVertex) && this.selectedEdges[startVertex, endVertex]);
        }

        public bool SelectVertex(int vertex)
        {
            if (this.IsExistingVertex(vertex))
            {
                this.selectedVertices[vertex] = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeselectVertex(int vertex)
        {
            if (this.IsExistingVertex(vertex))
            {
                this.selectedVertices[vertex] = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SelectEdge(int startVertex, int endVertex)
        {
            // Only existing edges can be selected, and both directions are set so the selection
            // matches whichever direction is queried.
            if (this.IsExistingEdge(startVertex, endVertex))	// should be exising
            {
                this.selectedEdges[startVertex, endVertex] = true;
                this.selectedEdges[endVertex, startVertex] = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeselectEdge(int startVertex, int endVertex)
        {
            if (this.IsExistingEdge(startVertex, endVertex))	// should be exising
            {
                this.selectedEdges[startVertex, endVertex] = false;
                this.selectedEdges[endVertex, startVertex] = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ClearSelection()
        {
            for (int i = 0; i < this.NumVertices; i++)
            {
                this.selectedVertices[i] = false;
            }

            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    this.selectedEdges[i, j] = false;
                }
            }
        }

        public Point GetVertexLocation(int vertex)
        {
            if (this.IsExistingVertex(vertex))
            {
                return this.vertexLocations[vertex];
            }
            else
            {
                return new Point(-1, -1);
            }
        }

        public bool SetVertexLocation(int vertex, int x, int y)
        {
            // Moving a vertex onto a cell used by another vertex is allowed; GetVertexByLocation
            // then returns the higher index.
            if ((this.IsExistingVertex(vertex)) && (x >= 0) && (x < Graph.gridSize) && (y >= 0) && (y < Graph.gridSize))   // test for grid coordinates size
            {
                this.vertexLocations[vertex].X = x;
                this.vertexLocations[vertex].Y = y;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void MakeRandomGraph(int newNumVertices)     // generates random graph with newNumVertices vertices
        {
            Random rand = new Random();

            // No range check on newNumVertices; zero or a negative value leaves a graph with no
            // usable vertices, and a negative value makes the array allocation throw.
            this.NumVertices = newNumVertices;
            this.edgeWeights = new int[NumVertices, NumVertices];

            // init our graph matrix edgeWeights randomly
            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    // Each directed cell gets an edge with probability one half; weights fall in
                    // 1..999 because the upper bound of Random.Next is exclusive.
                    if (rand.Next(0,2) >= 1)
                    {
                        this.edgeWeights[i, j] = rand.Next(1, 1000);
                    }
                    else
                    {
                        this.edgeWeights[i, j] = -1;
                    }
                }
            }

            // the graph is symmetric - mirror the matrix
            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    // The loop runs over the whole matrix in order, so for each pair the value
                    // written last comes from whichever cell is visited later; the result is
                    // symmetric.
                    edgeWeights[j, i] = edgeWeights[i, j];
                }
            }

            // zero main diagonal
            for (int i = 0; i < this.NumVertices; i++)
            {
                // The diagonal is 0, not -1, matching AddVertex and the constructor;
                // IsExistingEdge needs a weight above 0, so self-loops never count as edges.
                edgeWeights[i, i] = 0;
            }

            // generate a thread
            for (int i = 0; i < this.NumVertices - 1; i++)
            {
                edgeWeights[i, i + 1] = rand.Next(1, 1000);
                edgeWeights[i + 1, i] = edgeWeights[i, i + 1];
            }


            // built-in selection arrays
            this.selectedVertices = new bool[this.NumVertices];
            this.selectedEdges = new bool[this.NumVertices, this.NumVertices];

            // build our graph locations randomly on the grid
            this.vertexLocations = new Point[this.NumVertices];

            for (int i = 0; i < this.NumVertices; i++)
            {
                this.vertexLocations[i].X = rand.Next(Graph.gridSize);
                this.vertexLocations[i].Y = rand.Next(Graph.gridSize);
            }
        }


        //////////////////////////////////////////////////////////////////////
        //drawing static methods
        //////////////////////////////////////////////////////////////////////

        // recalculates position from grid to window
        public static Point GridToWindow(int x, int y, Rectangle rect)	// in rectangle
        {
            int cellWidth = rect.Width / Graph.gridSize;		// width of the cell on the grid
            int cellHeight = rect.Height / Graph.gridSize;	// height of the cell on the grid

            // Returns the centre of the cell: with a 300-pixel width each cell is 10 wide, so x =
            // 2 lands at rect.X + 25.
            return new Point(rect.X + x * cellWidth + cellWidth / 2, rect.Y + y * cellHeight + cellHeight / 2);
        }

        // recalculates position from window to grid
        // no rounding - integer division
        public static Point WindowToGrid(int x, int y, Rectangle rect)	// in rectangle
        {
            int cellWidth = rect.Width / Graph.gridSize;		// width of the cell on the grid
            int cellHeight = rect.Height / Graph.gridSize;	// height of the cell on the grid


            // Integer division truncates toward zero, so points just left of or above rect map to
            // cell 0 rather than -1; a rect narrower than gridSize pixels makes cellWidth zero and
            // this divides by zero.
            return new Point((x - rect.X) / cellWidth, (y - rect.Y) / cellHeight);
        }


        // retrieves vertex number by mouse x and y coordinates
        public int GetVertexByLocation(int x, int y, Rectangle rect)	// in the rectangle
        {
            int retVal = -1;		// index of the expected vertex

            // translate window coordinates to grid coordinates
            Point gridCoordinates = Graph.WindowToGrid(x, y, rect);

            // Scans from the highest index down, so where several vertices share a cell the one
            // added last is returned; -1 means no vertex in that cell.
            for (int i = this.NumVertices - 1; i > -1; i--)
            {
                if ((this.vertexLocations[i].X == gridCoordinates.X) && (this.vertexLocations[i].Y == gridCoordinates.Y))
                {
                    retVal = i;
                    break;
                }
            }

            return retVal;
        }

        // gets the selected edge from the editor
        public bool GetEdgeByLocation(int x, int y, Rectangle rect, out int startVertex, out int endVertex)
        {
            bool retVal = false;		// will be set to true if an edge found
            double maxDistance = 10;		// maximum distance from mouse location to the line
            double nearestDistance = 10;   // distance from mouse location to the nearest edge found so far
            int start = -1;
            int end = -1;

            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    if (this.IsExistingEdge(i,j))
                    {
                        // translate grid coordinates to window coordinates
                        Point p1 = Graph.GridToWindow(vertexLocations[i].X, vertexLocations[i].Y, rect);
                        Point p2 = Graph.GridToWindow(vertexLocations[j].X, vertexLocations[j].Y, rect);

                        // line's general equation: ax + by + c = 0
                        // line passes through points p1 and p2
                        // normal distance from point to line: dist = |ax + by + c| / sqrt(a^2+b^2)

                        // calculate equation's coefficients
                        int aParam = p2.Y - p1.Y;
                        int bParam = p1.X - p2.X;
                        // With these coefficients both p1 and p2 satisfy a*x + b*y + c = 0; for p1
                        // (0,0) and p2 (10,0) this gives a 0, b -10, c 0, so the distance of (5,3)
                        // is 30/10 = 3.
                        int cParam = p2.X * p1.Y - p1.X * p2.Y;

                        // calculate the distance
                        double dist = Math.Abs(aParam * x + bParam * y + cParam) / Math.Sqrt(aParam * aParam + bParam * bParam);

                        // Keeps the closest edge so far, and only edges nearer than 10 pixels
                        // count; the distance is to the infinite line through both vertices, not
                        // to the segment, so a click beyond an endpoint but in line with the edge
                        // can still pick it.
                        if (dist < Math.Min(nearestDistance, maxDistance))
                        {
                            start = i;
                            end = j;
                            nearestDistance = dist;
                            retVal = true;
                        }
                    }
                }
            }
            startVertex = start;
            endVertex = end;

            return retVal;
        }
        
        // draw graph subregion; only indexes from minVertex to maxVertex are operated over
        public void DrawSubGraph(Graphics g, Rectangle rect, Dictionary<string, ColorThemeElement> colorTheme, int minVertex, int maxVertex,
            bool isInEditor, bool isCircledVertices, bool isUseAllRectangle, bool isShowSelection)
        {
            // minVertex and maxVertex are inclusive, so 3..5 gives three slots; every index into
            // resVertexLocations is shifted by minVertex so slot 0 holds vertex minVertex.
            int verticesCount = maxVertex - minVertex + 1;
            Point[] resVertexLocations = new Point[verticesCount];

            // draw grid for the editor
            if (isInEditor)
            {
                Graph.DrawGrid(g, rect);
            }

            // declare color for use
            Color currColor;

            // vertex locations for future displaying and edges drawing
            if (isCircledVertices)
            {
                for (int i = minVertex; i <= maxVertex; i++)
                {
                    int centerX = rect.X + rect.Width / 2;
                    int centerY = rect.Y + rect.Height / 2;
                    int radius = Math.Min(rect.Width, rect.Height) / 2;

                    // Places vertices evenly on a circle starting at angle 0 (to the right of
                    // centre); the Y axis points down in window space, so they advance clockwise
                    // on screen.
                    resVertexLocations[i - minVertex].X = centerX + (int)(radius * Math.Cos(2 * Math.PI * (i - minVertex) / verticesCount));
                    resVertexLocations[i - minVertex].Y = centerY + (int)(radius * Math.Sin(2 * Math.PI * (i - minVertex) / verticesCount));
                }
            }
            else
            {
                int xMin = int.MaxValue;
                int xMax = int.MinValue;
                int yMin = int.MaxValue;
                int yMax = int.MinValue;

                // find minimum and maximum values
                for (int i = minVertex; i <= maxVertex; i++)
                {
                    Point pt = Graph.GridToWindow(this.vertexLocations[i].X, this.vertexLocations[i].Y, rect);
                    if (pt.X < xMin) xMin = pt.X;
                    if (pt.X > xMax) xMax = pt.X;
                    if (pt.Y < yMin) yMin = pt.Y;
                    if (pt.Y > yMax) yMax = pt.Y;
                }

                // compress them to windows size and calculate locations
                for (int i = minVertex; i <= maxVertex; i++)
                {
                    Point pt = Graph.GridToWindow(this.vertexLocations[i].X, this.vertexLocations[i].Y, rect);
                    // Stretches the bounding box of the vertices to fill rect; skipped when all
                    // vertices share a column or a row, since that would divide by zero.
                    if ((isUseAllRectangle) && (xMin != xMax) && (yMin != yMax))
                    {
                        resVertexLocations[i - minVertex] = new Point(rect.X + (int)(((double)pt.X - xMin) / (xMax - xMin) * rect.Width),
                            rect.Y + (int)(((double)pt.Y - yMin) / (yMax - yMin) * rect.Height));
                    }
                    else
                    {
                        resVertexLocations[i - minVertex] = pt;
                    }
                }
            }


            // draw edges
            for (int i = minVertex; i <= maxVertex; i++)
            {
                for (int j = minVertex; j <= maxVertex; j++)
                {
                    // use Graph's built-in method IsExisingEdge - it checks if vertices exist on the graph and the edge exists
                    if (this.IsExistingEdge(i, j))
                    {
                        // Edges are walked in both directions, so each undirected edge is drawn
                        // twice in the same colour unless only one direction is selected.
                        if (isShowSelection && this.selectedEdges[i, j])
                        {
                            currColor = colorTheme["SelectionColor"].Color;
                        }
                        else
                        {
                            currColor = Graph.GetColorByWeight(this.edgeWeights[i, j],
                                colorTheme["LightColor"].Color, colorTheme["DarkColor"].Color);
                        }
                        Pen edgePen = new Pen(currColor, (isInEditor ? 2 : 1));
                        g.DrawLine(edgePen,
                            resVertexLocations[i - minVertex].X, resVertexLocations[i - minVertex].Y,
                            resVertexLocations[j - minVertex].X, resVertexLocations[j - minVertex].Y);
                        edgePen.Dispose();
                    }
                }
            }

            // draw vertices - after edges, not to overlap
            for (int i = minVertex; i <= maxVertex; i++)
            {
                if (isShowSelection && this.selectedVertices[i])
                {
                    currColor = colorTheme["SelectionColor"].Color;
                }
                else
                {
                    currColor = colorTheme["DarkColor"].Color;
                }

                Graph.DrawVertex(g, rect, currColor,
                    i, resVertexLocations[i - minVertex].X, resVertexLocations[i - minVertex].Y, false, isInEditor);
            }
        }

        // draw vertex
        // number - number to display on a vertex
        // isGridLocation - if true, x and y are grid coordinates; otherwise - window coordinates
        // if isInEditor is set, vertices have bigger radius and their numbers are displayed, otherwise - smaller and numbers are hidden
        public static void DrawVertex(Graphics g, Rectangle rect, Color color, int number, int x, int y, bool isGridLocation, bool isInEditor)
        {
            int cellWidth = rect.Width / Graph.gridSize;
            int cellHeight = rect.Height / Graph.gridSize;

            if (isGridLocation)		// if it's grid coordinates - recalc to window
            {
                Point pt = Graph.GridToWindow(x, y, rect);
                x = pt.X;
                y = pt.Y;
            }

            if (!isInEditor)
            {
                // Outside the editor the dot size is clamped to 5..10 pixels so that it stays
                // visible in a small rect and stays small in a large one.
                if (cellWidth < 5) cellWidth = 5;
                if (cellWidth > 10) cellWidth = 10;
                if (cellHeight < 5) cellHeight = 5;
                if (cellHeight > 10) cellHeight = 10;
            }

            x -= cellWidth / 2;
            y -= cellHeight / 2;

            using (SolidBrush brush = new SolidBrush(color))
                g.FillEllipse(brush, x, y, cellWidth, cellHeight);

            if (isInEditor && (number >= 0))
            {
                // The offset places the label roughly inside the dot; the number is only drawn in
                // the editor and only when number is not negative.
                using (Font font = new Font("Arial", 7))
                    g.DrawString(number.ToString(), font, Brushes.White, x + 3, y + 2);
            }
        }

        // draws grid with the rect
        public static void DrawGrid(Graphics g, Rectangle rect)
        {
            // background
            g.FillRectangle(SystemBrushes.Control, rect.X, rect.Y, rect.Width, rect.Height);

            // Cell sizes are truncated, so the last lines can fall short of rect.Right and
            // rect.Bottom by up to gridSize - 1 pixels while the lines run to the full edge.
            int cellWidth = rect.Width / Graph.gridSize;
            int cellHeight = rect.Height / Graph.gridSize;

            // vertical and horizontal lines
            for (int i = 0; i <= Graph.gridSize; i++)
            {
                g.DrawLine(SystemPens.ControlDark, rect.X, rect.Y + cellHeight * i, rect.Right, rect.Y + cellHeight * i);
                g.DrawLine(SystemPens.ControlDark, rect.X + cellWidth * i, rect.Y, rect.X + cellWidth * i, rect.Bottom);
            }
        }

        // gets the color for displaying an edge with weight "weight"
        // minWeightColor is ligher, maxWeightColor is darker
        public static Color GetColorByWeight(int weight, Color minWeightColor, Color maxWeightColor)
        {
            // Weight is bucketed by hundreds: weight 950 gives factor 0 (the darker colour),
            // weight 50 gives factor 9 (the lighter colour), and weight 450 gives factor 5.
            int factor = (9 - weight / 100);
            // Clamps the factor so the interpolation never passes the darker colour; with weights
            // capped at 1000 the factor only drops below 0 from weight 1000 upwards.
            if (factor < 0) factor = 0;

            // Linear step from the darker colour toward the lighter one in ninths; for R 200 dark
            // and R 20 light, factor 5 gives 200 - 5*180/9 = 100.
            int red = maxWeightColor.R - (factor * (maxWeightColor.R - minWeightColor.R) / 9);
            int green = maxWeightColor.G - (factor * (maxWeightColor.G - minWeightColor.G) / 9);
            int blue = maxWeightColor.B - (factor * (maxWeightColor.B - minWeightColor.B) / 9);

            return Color.FromArgb(red, green, blue);
        }

        // draws arrow in the middle of the edge
        public static void DrawArrow(Graphics g, Rectangle rect, Dictionary<string, ColorThemeElement> colorTheme,
            int startX, int startY, int endX, int endY)
        {
            Point pt = new Point((startX + endX) / 2, (startY + endY) / 2);
            // Coincident endpoints give dist 0, and the divisions below then produce NaN or
            // infinity coordinates.
            float dist = (float)Math.Sqrt((endX - startX) * (endX - startX) + (endY - startY) * (endY - startY));
            PointF parallelVector = new PointF((endX - startX) / dist, (endY - startY) / dist);

            Point[] arrowPoints = new Point[3];
            // The tip lies 10 pixels along the edge direction from the midpoint; the other two
            // corners lie 4 pixels to each side along the perpendicular (Y, -X), making a triangle
            // that points toward end.
            arrowPoints[0] = new Point(pt.X + (int)(parallelVector.X * 10), pt.Y + (int)(parallelVector.Y * 10));
            arrowPoints[1] = new Point(pt.X + (int)(parallelVector.Y * 4), pt.Y - (int)(parallelVector.X * 4));
            arrowPoints[2] = new Point(pt.X - (int)(parallelVector.Y * 4), pt.Y + (int)(parallelVector.X * 4));

            using (SolidBrush brush = new SolidBrush(colorTheme["SelectionColor"].Color))
                g.FillPolygon(brush, arrowPoints);
            using (Pen pen = new Pen(colorTheme["DarkColor"].Color))
                g.DrawPolygon(pen, arrowPoints);
        }

        // restore the selection arrays in recreate (deserialization) process
        public virtual void RestoreAfterDeserialization()
        {
            // Serialization skips the selection arrays, so they come back null; this must run
            // after deserialization or any selection query throws, and every selection starts
            // cleared.
            this.selectedVertices = new bool[this.numVertices];
            this.selectedEdges = new bool[this.numVertices, this.numVertices];
        }

        //////////////////////////////////////////////////////////////////////
        //ICloneable implementation
        //////////////////////////////////////////////////////////////////////

        // copies the graph - deep copy
        // we need manual deep copy because matrices are objects
        // we can't use the ShallowCopy method from MemberwiseClone()
        public object Clone()
        {
            // The constructor's one-vertex arrays are replaced below, so the copy takes this
            // graph's size whatever the constructor set.
            Graph copy = new Graph();

            // edge weights
            copy.NumVertices = this.NumVertices;
            copy.edgeWeights = new int[this.NumVertices, this.NumVertices];
            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    copy.edgeWeights[i, j] = this.edgeWeights[i, j];
                }
            }

            // selected vertices
            copy.selectedVertices = new bool[this.NumVertices];
            for (int i = 0; i < this.NumVertices; i++)
            {
                copy.selectedVertices[i] = this.selectedVertices[i];
            }

            // selected edges
            copy.selectedEdges = new bool[this.NumVertices, this.NumVertices];
            for (int i = 0; i < this.NumVertices; i++)
            {
                for (int j = 0; j < this.NumVertices; j++)
                {
                    copy.selectedEdges[i, j] = this.selectedEdges[i, j];
                }
            }

            // vertex locations
            copy.vertexLocations = new Point[this.NumVertices];
            for (int i = 0; i < this.NumVertices; i++)
            {
                // Point is a struct, so copying X and Y is enough and no location is shared
                // between the two graphs.
                copy.vertexLocations[i].X = this.vertexLocations[i].X;
                copy.vertexLocations[i].Y = this.vertexLocations[i].Y;
            }
            
            return copy;
        }
    }
}
