using System;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Delegate of the function for drawing of the data, which corresponds to the
    /// specified core with the specified identifier.
    /// </summary>
    /// <param name="g">The graphics for drawing.</param>
    /// <param name="rect">The rectangle border.</param>
    /// <param name="core">The identifier of the core.</param>
    /// <param name="selectedCore">The identifier of the selected core.</param>
    public delegate void DrawCoreDataDelegate(Graphics g, Rectangle rect, int core, int selectedCore);

    /// <summary>
    /// Delegate of the function for drawing of the state of the simulated
    /// distributed multicore computer.
    /// </summary>
    /// <param name="g">The graphics for drawing.</param>
    /// <param name="rect">The rectangle border for drawing state of the computer.</param>
    /// <param name="plotBuilder">The builder of the data.</param>
    /// <param name="selectedCore">The number of the core, which data will be selected.</param>
    public delegate void DrawDataStateDelegate(Graphics g, Rectangle rect, PlotComponents.PlotBuilder plotBuilder, int selectedCore);

    /// <summary>
    /// Delegate for the drawing method using optimization.
    /// </summary>
    /// <param name="g">A graphics device.</param>
    /// <param name="rect">A rectangle area for drawing.</param>
    /// <param name="plotBuilder">A plot builder.</param>
    /// <param name="selectedCore">A selected core in the plot builder.</param>
    public delegate void DrawDataStateOptDelegate(Graphics g, Rectangle rect, PlotComponentsGDI.PlotBuilder plotBuilder, int selectedCore);

    /// <summary> 
    /// Represents the list of possible types of messages on a Peano Map.
    /// </summary> 
    public enum PeanoMapType
    {
        /// <summary> 
        /// Messages are shown as a center-messages.
        /// </summary> 
        Center,

        /// <summary> 
        /// Messages are shown as a edge-messages.
        /// </summary> 
        Edge,

        /// <summary> 
        /// Messages are shown as a vertex-messages.
        /// </summary> 
        Vertex
    }

    /// <summary>
    /// Repesents the list of possible data exchange types.
    /// </summary>
    public enum DataExchangeType
    {
        /// <summary>
        /// This type is distributing determined messages between cores.
        /// </summary>
        Messages,
        /// <summary>
        /// This type is generating random packages and distributing them between cores.
        /// </summary>
        Packages
    }
}
