using System.Collections.Generic;
using System.Drawing;

namespace PlotComponentsGDI
{
    /// <summary>
    /// A plot drawn by the PlotBuilder: segments and single points in data coordinates, drawn in one color.
    /// </summary>
    public class Plot
    {
        /// <summary>
        /// Description of the plot, set by the caller.
        /// </summary>
        public PlotInformation Information;

        /// <summary>
        /// Color of the plot's segments and points.
        /// </summary>
        public Color Color = Color.Black;

        /// <summary>
        /// Ends of the plot's segments, in pairs: items 2k and 2k+1 are the ends of segment k.
        /// </summary>
        public readonly List<PointF> Segments = new List<PointF>();

        /// <summary>
        /// Single points of the plot, drawn as small dots.
        /// </summary>
        public readonly List<PointF> Points = new List<PointF>();
    }
}
