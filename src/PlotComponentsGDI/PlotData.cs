namespace PlotComponentsGDI
{
    /// <summary>
    /// Returns the value of a function at a point of the plane.
    /// </summary>
    /// <param name="x">coordinate x</param>
    /// <param name="y">coordinate y</param>
    public delegate double SurfaceDelegate(double x, double y);

    /// <summary>
    /// Description of a plot.
    /// </summary>
    public struct PlotInformation
    {
        /// <summary>
        /// Name of the plot.
        /// </summary>
        public string Name;
    }
}
