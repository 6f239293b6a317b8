/*
 * Adds two line plots to an NPlot Windows surface and checks that the first axes widen to hold
 * both: x must span 1 to 8 and y must span -2 to 20, the extremes taken across both lines.
 */
using NPlot;
using Xunit;

namespace ParaLab.Tests
{
    public class NPlotTests
    {
        [Fact]
        public void AxesCoverTheDataOfAllLines()
        {
            NPlot.Windows.PlotSurface2D surface = new NPlot.Windows.PlotSurface2D();
            surface.Add(new LinePlot { AbscissaData = new double[] { 1, 2, 4 }, OrdinateData = new double[] { 10, 20, 5 } });
            surface.Add(new LinePlot { AbscissaData = new double[] { 3, 8 }, OrdinateData = new double[] { -2, 7 } });

            Assert.True(surface.XAxis1.WorldMin <= 1 && surface.XAxis1.WorldMax >= 8);
            Assert.True(surface.YAxis1.WorldMin <= -2 && surface.YAxis1.WorldMax >= 20);
        }
    }
}
