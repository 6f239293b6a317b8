using System.Collections.Generic;
using System.Drawing;

namespace PlotComponentsGDI
{
    /// <summary>
    /// Builds plots from functions.
    /// </summary>
    public static class Triangulator
    {
        /// <summary>
        /// Builds the level lines of a function: samples it on a grid, takes the levels evenly
        /// between the sampled minimum and maximum and traces each level through the grid cells
        /// (marching squares).
        /// </summary>
        /// <param name="f">function</param>
        /// <param name="x0">left bound of the area</param>
        /// <param name="x1">right bound of the area</param>
        /// <param name="y0">lower bound of the area</param>
        /// <param name="y1">upper bound of the area</param>
        /// <param name="nx">number of grid nodes along x</param>
        /// <param name="ny">number of grid nodes along y</param>
        /// <param name="levels">number of levels</param>
        /// <returns>plot made of the level lines' segments</returns>
        public static Plot SurfaceLevelLines(SurfaceDelegate f, double x0, double x1, double y0, double y1,
            int nx, int ny, int levels)
        {
            double[] xs = new double[nx];
            double[] ys = new double[ny];
            for (int i = 0; i < nx; i++)
                xs[i] = x0 + (x1 - x0) * i / (nx - 1);
            for (int j = 0; j < ny; j++)
                ys[j] = y0 + (y1 - y0) * j / (ny - 1);

            double[,] values = new double[nx, ny];
            double min = double.MaxValue, max = double.MinValue;
            for (int i = 0; i < nx; i++)
                for (int j = 0; j < ny; j++)
                {
                    values[i, j] = f(xs[i], ys[j]);
                    if (values[i, j] < min) min = values[i, j];
                    if (values[i, j] > max) max = values[i, j];
                }

            Plot plot = new Plot();
            List<PointF> crossings = new List<PointF>(4);
            for (int k = 0; k < levels; k++)
            {
                double level = min + (max - min) * (k + 1) / (levels + 1);
                for (int i = 0; i < nx - 1; i++)
                    for (int j = 0; j < ny - 1; j++)
                    {
                        // Cell corners counter-clockwise from the lower left one; edge e runs from corner e to corner e+1.
                        double[] c = { values[i, j], values[i + 1, j], values[i + 1, j + 1], values[i, j + 1] };
                        double[] cx = { xs[i], xs[i + 1], xs[i + 1], xs[i] };
                        double[] cy = { ys[j], ys[j], ys[j + 1], ys[j + 1] };
                        crossings.Clear();
                        for (int a = 0; a < 4; a++)
                        {
                            int b = (a + 1) % 4;
                            if ((c[a] >= level) != (c[b] >= level))
                            {
                                double t = (level - c[a]) / (c[b] - c[a]);
                                crossings.Add(new PointF((float)(cx[a] + t * (cx[b] - cx[a])),
                                                         (float)(cy[a] + t * (cy[b] - cy[a]))));
                            }
                        }
                        // A saddle cell has four crossings; the cell centre tells whether corners 0 and 2
                        // are joined (cut off corners 1 and 3) or not (cut off corners 0 and 2).
                        int first = crossings.Count == 4 &&
                            ((c[0] + c[1] + c[2] + c[3]) / 4 >= level) != (c[0] >= level) ? 1 : 0;
                        for (int s = 0; s < crossings.Count; s++)
                            plot.Segments.Add(crossings[(first + s) % crossings.Count]);
                    }
            }
            return plot;
        }
    }
}
