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

            var grid = from i in Enumerable.Range(0, 3) from j in Enumerable.Range(0, 2) select new { X = (float)i, Y = 10f + 10 * j, Z = (float)values[i, j] };
            var triangles = plot.VerticesFrontTriangles;
            Assert.Equal(2 * 2 * 3, triangles.Length);
            Assert.All(triangles, v => Assert.Contains(new { v.X, v.Y, v.Z }, grid));
            for (int t = 0; t < triangles.Length; t += 3)
            {
                var a = triangles[t]; var b = triangles[t + 1]; var c = triangles[t + 2];
                // The normal is perpendicular to both edges and points up, the side the corners run clockwise from.
                Assert.Equal(0, a.Nx * (b.X - a.X) + a.Ny * (b.Y - a.Y) + a.Nz * (b.Z - a.Z), 3);
                Assert.Equal(0, a.Nx * (c.X - a.X) + a.Ny * (c.Y - a.Y) + a.Nz * (c.Z - a.Z), 3);
                Assert.True(a.Nz > 0);
                Assert.Equal(a.Normal, c.Normal);
                Assert.Equal(3, new[] { a, b, c }.Select(v => new { v.X, v.Y }).Distinct().Count());
            }
            Assert.Equal(grid.Count(), triangles.Select(v => new { v.X, v.Y, v.Z }).Distinct().Count());
        }

        [Fact]
        public void OneRowGridGivesEmptyPlotThatPlotBuilderAddsAndRemoves()
        {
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
    }
}
