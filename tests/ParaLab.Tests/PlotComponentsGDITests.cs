/*
 * Checks the GDI+ plot library: level lines of z = x must be vertical segments at evenly spaced
 * levels, and a constraint drawn into a bitmap must paint one side of its zero line only.
 */
using System.Drawing;
using System.Linq;
using PlotComponentsGDI;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Tests of the GDI+ plot library.
    /// </summary>
    public class PlotComponentsGDITests
    {
        [Fact]
        public void SurfaceLevelLinesOfXAreVerticalSegmentsAtTheLevels()
        {
            // Samples 0, 1/3, 2/3, 1 along x; three levels lie evenly between 0 and 1.
            Plot plot = Triangulator.SurfaceLevelLines((x, y) => x, 0, 1, 0, 1, 4, 3, 3);

            // The points are read as consecutive pairs, one segment each, so 12 points make six
            // segments; equal X within each pair, to 5 digits, makes every segment vertical.
            Assert.Equal(12, plot.Segments.Count);
            for (int i = 0; i < plot.Segments.Count; i += 2)
                Assert.Equal(plot.Segments[i].X, plot.Segments[i + 1].X, 5);
            Assert.Equal(new[] { 0.25, 0.5, 0.75 },
                plot.Segments.Select(p => System.Math.Round(p.X, 5)).Distinct().OrderBy(x => x));
        }

        [Fact]
        public void ConstraintIsPaintedOnTheInfeasibleSideOnly()
        {
            using (PlotBuilder builder = new PlotBuilder { Width = 200, Height = 200 })
            using (Bitmap bitmap = new Bitmap(200, 200))
            {
                builder.ConstraintColor = Color.Magenta;
                builder.AddConstraint("c", (x, y) => x - 0.5);
                builder.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));

                // g = x - 0.5 changes sign only across the line x = 0.5, and the pixel at column
                // 150 must carry the constraint colour while the one at column 70 must not.
                Assert.Equal(Color.Magenta.ToArgb(), bitmap.GetPixel(150, 80).ToArgb());
                Assert.NotEqual(Color.Magenta.ToArgb(), bitmap.GetPixel(70, 80).ToArgb());
            }
        }
    }
}
