using System.Drawing;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace PlotComponents
{
    /// <summary>
    /// Serves as an entity that holds and manages all graphics components about a plot:
    /// the vertices that are drawn, the colors of the vertices, the visibility, etc.
    /// </summary>
    public class Plot
    {
        // all the vertices that are drawn; some could represent various types of curves, points or surface patches
        internal CustomVertex.PositionColored[] VerticesPoints;
        internal CustomVertex.PositionColored[] VerticesLines;
        internal CustomVertex.PositionNormalColored[] VerticesFrontTriangles;
        internal CustomVertex.PositionNormalColored[] VerticesBackTriangles;

        // buffers that help the GPU draw the vertices
        internal VertexBuffer VertexBufferPoints;
        internal VertexBuffer VertexBufferLines;
        internal VertexBuffer VertexBufferFrontTriangles;
        internal VertexBuffer VertexBufferBackTriangles;

        // helps draw surface patches with the back side sometimes differently colored from the front side; patches can be visible from both sides
        // this is a mask over the triangle vertices that make up the surface; a false value for a vertex indicates that it is cut off by a constraint and it is colored with the constraint color
        private bool[] VerticesTrianglesConstraints;

        // raw color of the plot's surface, on its front side
        private Color colorFront = Color.Lime;
        public Color ColorFront
        {
            get { return colorFront; }
            // Every color setter recolors all vertices and rewrites any live GPU buffers. That is
            // a full pass over the geometry on each assignment.
            set { colorFront = value; UpdateColors(); }
        }
        // raw color of the plot's surface, on its back side
        private Color colorBack = Color.Yellow;
        public Color ColorBack
        {
            get { return colorBack; }
            set { colorBack = value; UpdateColors(); }
        }

        // true if the plot is visible (e.g. the entity "exists" )
        internal bool IsVisible;

        // the color of the plot's vertices that are cut off by a constraint
        private Color colorConstraint;
        internal Color ColorConstraint
        {
            get { return colorConstraint; }
            // Setting this after ApplyConstraint is what makes a new constraint visible.
            set { colorConstraint = value; UpdateColors(); }
        }

        // the size of the plot's points, if the plot is comprised of points
        private float pointSize = 5;
        public float PointSize
        {
            get { return pointSize; }
            set { pointSize = value; }
        }
        
        //shading by z-value or function/plane rendering
        private bool isLevelShaded = false;
        public bool IsLevelShaded
        {
            get { return isLevelShaded; }
            set { isLevelShaded = value; }
        }

        /// <summary>
        /// Name, formulas and notes of the plot, filled in by whoever builds it.
        /// </summary>
        public PlotInfo Information;

        // constructor, receives the vertices
        public Plot(CustomVertex.PositionColored[] verticesPoints, CustomVertex.PositionColored[] verticesLines, CustomVertex.PositionNormalColored[] verticesTriangles)
        {
            // fill in the vertices
            if (verticesPoints != null)
                VerticesPoints = verticesPoints;
            else
                VerticesPoints = new CustomVertex.PositionColored[0];

            // Null inputs become empty arrays, so later loops never need null checks.
            if (verticesLines != null)
                VerticesLines = verticesLines;
            else
                VerticesLines = new CustomVertex.PositionColored[0];

            if (verticesTriangles != null)
                VerticesFrontTriangles = verticesTriangles;
            else
                VerticesFrontTriangles = new CustomVertex.PositionNormalColored[0];

            // initialize the constraint masks
            VerticesTrianglesConstraints = new bool[VerticesFrontTriangles.Length];
            // Every vertex starts out allowed, so the whole surface is drawn until a constraint is
            // applied.
            for (int i = 0; i < VerticesTrianglesConstraints.Length; i++)
                VerticesTrianglesConstraints[i] = true;

            // initialize the point size value
            if (PointSize <= 1e-10)
                PointSize = 5.0f;

            // set the visibility to true
            IsVisible = true;

            // for surface patches, generate the vertices to be drawn from the back of the surface just as they are from the front
            // vertices that are colored differently than the front, and cut-off vertices are handled separately, through a constraint mask
            GenerateBackTrianglesVertices();

            // The buffers are still null at this point, so this call only colors the CPU arrays.
            // InitializeVertexBuffers copies them later.
            UpdateColors();
        }

        /// <summary>
        /// Marks, in the constraint mask, the triangle vertices that contribute to making up the surface that are allowed to be drawn, based on a constraint; the rest of them are not allowed to be drawn
        /// </summary>
        internal void ApplyConstraint(SurfaceDelegate constraintFunction)
        {
            // The test uses only X and Y, and a vertex is allowed only when the result is strictly
            // below zero. Zero counts as cut off. This changes only the mask, so colors and
            // buffers stay stale until UpdateColors runs, for example through a color setter.
            for (int i = 0; i < VerticesFrontTriangles.Length; i++)
                VerticesTrianglesConstraints[i] = constraintFunction(VerticesFrontTriangles[i].X, VerticesFrontTriangles[i].Y) < 0;  // make allowed those vertices for which "f(x,y) < 0"
        }

        /// <summary>
        /// Updates all of the vertices' colors according to Z-value, to "evenly" shade the surface and showcase its Z-value fluctuations
        /// </summary>
        private void UpdateColors()
        {
            // Both bounds are found first for the lines, then again for the triangles alone.
            float minZ = float.MaxValue;
            // float.MinValue is the most negative finite float, so any finite Z replaces it.
            float maxZ = float.MinValue;

            // for points, change their color
            for (int i = 0; i < VerticesPoints.Length; i++)
            {
                VerticesPoints[i].Color = ColorFront.ToArgb();
            }

            // update the buffer in the GPU too
            if (VertexBufferPoints != null && !VertexBufferPoints.Disposed)
                VertexBufferPoints.SetData(VerticesPoints, 0, LockFlags.None);

            // for lines, find the minimum and maximum Z-values
            for (int i = 0; i < VerticesLines.Length; i++)
            {
                // Infinite Z values are kept out of the range. In the shading pass they clamp to 0
                // or 1.
                if (!float.IsInfinity(VerticesLines[i].Z))
                {
                    if (VerticesLines[i].Z < minZ)
                        minZ = VerticesLines[i].Z;
                    if (VerticesLines[i].Z > maxZ)
                        maxZ = VerticesLines[i].Z;
                }
            }

            // for lines, in threshold manner, update the vertices' colors based on the height
            for (int i = 0; i < VerticesLines.Length; i++)
            {
                // compute (Z - Zmin) / (Zmax - Zmin)
                float miu = (VerticesLines[i].Z - minZ) / (maxZ - minZ);
                // NaN arises from 0/0 when every finite Z is equal, or from a NaN Z. In that case
                // the vertex gets miu 0.
                if (float.IsNaN(miu)) miu = 0.0f;
                if (miu < 0) miu = 0.0f;
                if (miu > 1) miu = 1.0f;

                // the vertex' color will be the base color scaled proportionally to the vertex' height
                if(maxZ - minZ <= 1e-10)
                    VerticesLines[i].Color = ColorFront.ToArgb();
                else
                    VerticesLines[i].Color = Color.FromArgb((int)(ColorFront.R * miu), (int)(ColorFront.G * miu), (int)(ColorFront.B * miu)).ToArgb();
            }

            // update the buffer in the GPU too
            if (VertexBufferLines != null && !VertexBufferLines.Disposed)
                VertexBufferLines.SetData(VerticesLines, 0, LockFlags.None);

            // for surface patches, find the minimum and maximum Z-values
            minZ = float.MaxValue;
            maxZ = float.MinValue;
            for (int i = 0; i < VerticesFrontTriangles.Length; i++)
            {
                if (!float.IsInfinity(VerticesFrontTriangles[i].Z))
                {
                    if (VerticesFrontTriangles[i].Z < minZ)
                        minZ = VerticesFrontTriangles[i].Z;
                    if (VerticesFrontTriangles[i].Z > maxZ)
                        maxZ = VerticesFrontTriangles[i].Z;
                }
            }

            // for surface patches, in threshold manner, update the vertices' colors based on the height
            for (int i = 0; i < VerticesFrontTriangles.Length; i++)
            {
                // the ones that are not cut off
                if (VerticesTrianglesConstraints[i])
                {
                    // compute (Z - Zmin) / (Zmax - Zmin)
                    float miu = (VerticesFrontTriangles[i].Z - minZ) / (maxZ - minZ);
                    if (float.IsNaN(miu)) miu = 0.0f;
                    if (miu < 0) miu = 0.0f;
                    if (miu > 1) miu = 1.0f;
                    // the vertex' color will be a blend of the color set in the beginning proportional to the vertex' height
                    if (maxZ - minZ <= 1e-10)
                    {
                        VerticesFrontTriangles[i].Color = ColorFront.ToArgb();
                        // Back vertices share the front index, so the back array must already
                        // exist. The constructor builds it before the first call here.
                        VerticesBackTriangles[i].Color = ColorBack.ToArgb();
                    }
                    else
                    {
                        VerticesFrontTriangles[i].Color = Color.FromArgb((int)(ColorFront.R * miu), (int)(ColorFront.G * miu), (int)(ColorFront.B * miu)).ToArgb();
                        VerticesBackTriangles[i].Color = Color.FromArgb((int)(ColorBack.R * miu), (int)(ColorBack.G * miu), (int)(ColorBack.B * miu)).ToArgb();
                    }
                }
                else // update with the cut off color
                {
                    // Cut-off vertices get a flat color with no height shading, on both sides.
                    VerticesFrontTriangles[i].Color = ColorConstraint.ToArgb();
                    VerticesBackTriangles[i].Color = ColorConstraint.ToArgb();
                }
            }

            // copy the updated CPU arrays into the GPU buffers, for surface patches
            if (VertexBufferFrontTriangles != null && !VertexBufferFrontTriangles.Disposed)
                VertexBufferFrontTriangles.SetData(VerticesFrontTriangles, 0, LockFlags.None);
            if (VertexBufferBackTriangles != null && !VertexBufferBackTriangles.Disposed)
                VertexBufferBackTriangles.SetData(VerticesBackTriangles, 0, LockFlags.None);
        }

        // creates a mirrored effect of the plot surface, so a point with normal N, will have data opposite to that. the same vertex, but with a "reversed normal". in 3D programming this
        // play a crucial part to make a 2 sided surface that are lit in a "realistic" way. the normal tells us in which way the surface reflects light
        // if we have a two-sided surface we have to tell it how to reflect light on both side, otherwise there are no lights on the other side!
        private void GenerateBackTrianglesVertices()
        {
            CustomVertex.PositionNormalColored vertex = new CustomVertex.PositionNormalColored();
            // The back array has the same length and order as the front one. UpdateColors relies
            // on this shared indexing.
            VerticesBackTriangles = new CustomVertex.PositionNormalColored[VerticesFrontTriangles.Length];
            for (int i = 0; i < VerticesFrontTriangles.Length; i++)
            {
                // The vertex is a struct, so this is a copy. Negating its normal leaves the front
                // vertex untouched.
                vertex = VerticesFrontTriangles[i];
                // Same positions and colors, with the normal reversed, so the back face is lit
                // from the opposite side.
                vertex.Normal = -vertex.Normal;
                VerticesBackTriangles[i] = vertex;
            }
        }

        // initializes the graphics buffers, for the plot, so it can be drawn via the given device
        internal void InitializeVertexBuffers(Device device)
        {
            // initialize
            VertexBufferPoints = new VertexBuffer(typeof(CustomVertex.PositionColored), VerticesPoints.Length == 0 ? 1 : VerticesPoints.Length, device, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            // A buffer is sized to at least one vertex so that an empty array never creates a
            // zero-length buffer. In that case SetData writes nothing.
            VertexBufferPoints.SetData(VerticesPoints, 0, LockFlags.None);
            VertexBufferLines = new VertexBuffer(typeof(CustomVertex.PositionColored), VerticesLines.Length == 0 ? 1 : VerticesLines.Length, device, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            VertexBufferLines.SetData(VerticesLines, 0, LockFlags.None);

            // Created in the same way as the point and line buffers, one slot minimum. The back
            // buffer mirrors the front one in size.
            VertexBufferFrontTriangles = new VertexBuffer(typeof(CustomVertex.PositionNormalColored), VerticesFrontTriangles.Length == 0 ? 1 : VerticesFrontTriangles.Length, device, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionNormalColored.Format, Pool.Default);
            VertexBufferBackTriangles = new VertexBuffer(typeof(CustomVertex.PositionNormalColored), VerticesBackTriangles.Length == 0 ? 1 : VerticesBackTriangles.Length, device, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionNormalColored.Format, Pool.Default);

            // fill in the vertices

            VertexBufferFrontTriangles.SetData(VerticesFrontTriangles, 0, LockFlags.None);
            // Filled from the arrays as they are now. Later color changes reach the GPU only
            // through UpdateColors.
            VertexBufferBackTriangles.SetData(VerticesBackTriangles, 0, LockFlags.None);
        }
    }
}
