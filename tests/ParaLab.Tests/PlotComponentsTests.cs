/*
 * Checks the triangles that Triangulator.SurfaceValueArray builds from a grid of values, and how
 * PlotBuilder adds, removes, saves and loads plots by name. The last two tests pass a constraint
 * function that records its arguments, so the x and y it is sampled at reveal the range the
 * builder uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlotComponents;
using Xunit;

namespace ParaLab.Tests
{
    public class PlotComponentsTests
    {
        [Fact]
        public void SurfaceValueArrayGivesTwoTrianglesPerCellOnTheGrid()
        {
            double[,] values = { { 1, 2 }, { 3, 5 }, { 4, 8 } };

            Plot plot = Triangulator.SurfaceValueArray(values, 0, 2, 10, 20);

            // Rows i = 0..2 spread over x 0 to 2 give x = 0, 1, 2; columns j = 0..1 over y 10 to
            // 20 give y = 10, 20; each point carries its value as z.
            var grid = from i in Enumerable.Range(0, 3) from j in Enumerable.Range(0, 2) select new { X = (float)i, Y = 10f + 10 * j, Z = (float)values[i, j] };
            var triangles = plot.VerticesFrontTriangles;
            // Three by two values make two cells, each split into two triangles of three vertices:
            // 12 vertices.
            Assert.Equal(2 * 2 * 3, triangles.Length);
            Assert.All(triangles, v => Assert.Contains(new { v.X, v.Y, v.Z }, grid));
            for (int t = 0; t < triangles.Length; t += 3)
            {
                var a = triangles[t]; var b = triangles[t + 1]; var c = triangles[t + 2];
                // The normal is perpendicular to both edges and points up, the side the corners run clockwise from.
                Assert.Equal(0, a.Nx * (b.X - a.X) + a.Ny * (b.Y - a.Y) + a.Nz * (b.Z - a.Z), 3);
                Assert.Equal(0, a.Nx * (c.X - a.X) + a.Ny * (c.Y - a.Y) + a.Nz * (c.Z - a.Z), 3);
                Assert.True(a.Nz > 0);
                // The first and last corners must share one normal, and three distinct (x, y)
                // corners rule out a degenerate triangle.
                Assert.Equal(a.Normal, c.Normal);
                Assert.Equal(3, new[] { a, b, c }.Select(v => new { v.X, v.Y }).Distinct().Count());
            }
            // Six distinct vertices match the six grid points, so every point is used.
            Assert.Equal(grid.Count(), triangles.Select(v => new { v.X, v.Y, v.Z }).Distinct().Count());
        }

        [Fact]
        public void OneRowGridGivesEmptyPlotThatPlotBuilderAddsAndRemoves()
        {
            // One row of values makes no cell, so the plot has neither triangles nor lines, yet it
            // still goes through AddPlot and RemovePlot by name.
            Plot plot = Triangulator.SurfaceValueArray(new double[1, 4], -100, 100, -100, 100);
            plot.Information.Name = "Strip";
            Assert.Empty(plot.VerticesFrontTriangles);
            Assert.Empty(plot.VerticesLines);

            using (PlotBuilder builder = new PlotBuilder())
            {
                builder.AddPlot(plot);
                Assert.True(builder.IsExistingPlot("Strip"));
                builder.RemovePlot("Strip");
                Assert.False(builder.IsExistingPlot("Strip"));
            }
        }

        [Fact]
        public void LoadingSavedPlotWithoutClosingNotesTagFailsInsteadOfReadingForever()
        {
            string path = Path.GetTempFileName();
            using (PlotBuilder builder = new PlotBuilder())
            {
                Plot plot = Triangulator.SurfaceValueArray(new double[,] { { 1, 2 }, { 3, 5 } }, 0, 1, 0, 1);
                plot.Information.Name = "Saved";
                builder.AddPlot(plot);
                builder.SavePlotToFile("Saved", path);
                builder.RemovePlot("Saved");
                // Dropping every line that is exactly the closing Notes tag leaves the Notes
                // section unterminated.
                File.WriteAllLines(path, File.ReadAllLines(path).Where(line => line != "</Notes>"));

                var load = System.Threading.Tasks.Task.Run(() => builder.AddPlotFromFile(path));
                // The load runs on a pool thread and gets 10 seconds, so a reader that never stops
                // fails the test instead of hanging it; the fault arrives wrapped in the task's
                // AggregateException.
                Assert.True(((IAsyncResult)load).AsyncWaitHandle.WaitOne(10000), "the load does not end");
                Assert.IsType<EndOfStreamException>(load.Exception.InnerException);
                Assert.False(builder.IsExistingPlot("Saved"));
            }
            File.Delete(path);
        }

        [Fact]
        public void ConstraintAfterTheLastPlotIsRemovedCoversTheDefaultRange()
        {
            using (PlotBuilder builder = new PlotBuilder())
            {
                Plot plot = Triangulator.SurfaceValueArray(new double[,] { { 1, 2 }, { 3, 5 } }, 0, 4, 0, 4);
                plot.Information.Name = "Last";
                builder.AddPlot(plot);
                builder.RemovePlot("Last");
                List<double> xs = new List<double>(), ys = new List<double>();

                builder.AddConstraint("c", (x, y) => { xs.Add(x); ys.Add(y); return -1; });

                // With no plot left the samples span the default -1 to 1; the top sample may fall
                // just short of 1, hence 0.99 to 1.
                Assert.Equal(-1, xs.Min());
                Assert.Equal(-1, ys.Min());
                Assert.InRange(xs.Max(), 0.99, 1);
                Assert.InRange(ys.Max(), 0.99, 1);
            }
        }

        [Fact]
        public void ResetCameraKeepsTheLimitsOfThePlots()
        {
            using (PlotBuilder builder = new PlotBuilder())
            {
                Plot plot = Triangulator.SurfaceValueArray(new double[,] { { 1, 2 }, { 3, 5 } }, 0, 4, 0, 4);
                plot.Information.Name = "Wide";
                builder.AddPlot(plot);
                builder.ResetCamera();
                List<double> xs = new List<double>();

                builder.AddConstraint("c", (x, y) => { xs.Add(x); return -1; });

                // After ResetCamera the samples span the plot's 0 to 4 in x, not the default -1 to
                // 1.
                Assert.Equal(0, xs.Min());
                Assert.InRange(xs.Max(), 3.9, 4);
            }
        }
    }
}
