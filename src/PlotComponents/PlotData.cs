/*
 * Shared plotting types: delegates for curve, surface and scalar-field functions, plot text
 * metadata, a surface-with-texture pair, and mode enums; no logic lives here.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;


namespace PlotComponents
{
    public delegate double SurfaceDelegate(double x, double y);
    public delegate double CurveDelegate(double x);
    public delegate double ScalarFieldDelegate(double x, double y, double z);

    public struct PlotInfo
    {
        public string Name;
        public string Formulas;
        public string Notes;
    }
    /// <summary>
    /// Pairs a two-variable surface function with a Direct3D texture.
    /// </summary>
    public struct PlotConstraint
    {
        public SurfaceDelegate Function;
        public Texture Texture;
    }
    public enum RenderingMode { Solid, Wireframe }
    public enum PlotType { TwoDimensional, ThreeDimensional }
}
