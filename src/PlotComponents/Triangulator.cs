using System.Drawing;

using Microsoft.DirectX.Direct3D;

namespace PlotComponents
{
    /// <summary>
    /// Builds plots from sampled data.
    /// </summary>
    public static class Triangulator
    {
        /// <summary>
        /// Builds a surface over a grid of values: the rows span x0..x1, the columns span y0..y1, each value is the height.
        /// Each grid cell gives two triangles (a triangle list) and the grid edges give the lines.
        /// </summary>
        /// <returns>The surface, or an empty plot when the grid has fewer than two rows or columns.</returns>
        public static Plot SurfaceValueArray(double[,] values, double x0, double x1, double y0, double y1)
        {
            int rows = values.GetLength(0), cols = values.GetLength(1);
            if (rows < 2 || cols < 2)
                return new Plot(null, null, null);

            CustomVertex.PositionColored[,] grid = new CustomVertex.PositionColored[rows, cols];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    grid[i, j] = new CustomVertex.PositionColored((float)(x0 + (x1 - x0) * i / (rows - 1)), (float)(y0 + (y1 - y0) * j / (cols - 1)), (float)values[i, j], Color.Black.ToArgb());

            CustomVertex.PositionColored[] lines = new CustomVertex.PositionColored[2 * (rows * (cols - 1) + cols * (rows - 1))];
            CustomVertex.PositionNormalColored[] triangles = new CustomVertex.PositionNormalColored[6 * (rows - 1) * (cols - 1)];
            int l = 0, t = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (j + 1 < cols)
                    {
                        lines[l++] = grid[i, j];
                        lines[l++] = grid[i, j + 1];
                    }
                    if (i + 1 < rows)
                    {
                        lines[l++] = grid[i, j];
                        lines[l++] = grid[i + 1, j];
                    }
                    if (i + 1 < rows && j + 1 < cols)
                    {
                        AddTriangle(triangles, ref t, grid[i, j], grid[i + 1, j], grid[i, j + 1]);
                        AddTriangle(triangles, ref t, grid[i + 1, j], grid[i + 1, j + 1], grid[i, j + 1]);
                    }
                }
            }

            return new Plot(null, lines, triangles);
        }

        /// <summary>
        /// Appends a triangle whose three vertices share the normal (b - a) x (c - a), the side from which a, b, c run clockwise
        /// (the device normalizes normals).
        /// </summary>
        private static void AddTriangle(CustomVertex.PositionNormalColored[] triangles, ref int t, CustomVertex.PositionColored a, CustomVertex.PositionColored b, CustomVertex.PositionColored c)
        {
            float ux = b.X - a.X, uy = b.Y - a.Y, uz = b.Z - a.Z;
            float vx = c.X - a.X, vy = c.Y - a.Y, vz = c.Z - a.Z;
            float nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
            foreach (CustomVertex.PositionColored p in new[] { a, b, c })
                triangles[t++] = new CustomVertex.PositionNormalColored(p.X, p.Y, p.Z, nx, ny, nz, p.Color);
        }
    }
}
