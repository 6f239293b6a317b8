/*
 * Declares the option sets used elsewhere in the program: how experiment series vary, the
 * experiment kind, the template kind, how data exchange is shown and the graph editor's modes.
 */
namespace ParaLab
{
    #region SeriesType

    public enum SeriesType
    {
        ByDataCount,
        ByNumComputers,
        ByNumProcessors,
        ByNumCores
    }

    #endregion
    #region ExperimentType

    public enum ExperimentType
    {
        Emulation,
        Cluster
    }

    #endregion
    #region TemplateType

    public enum TemplateType
    {
        Topology,
        Task
    }

    #endregion
    #region ExchangeVisualizationType

    public enum ExchangeVisualizationType
    {
        PackageSending,
        PipeHighlighting
    }

    #endregion
    #region GraphEditorMode

    internal enum GraphEditorMode
    {
        Free,
        NewVertex,
        NewRemoveEdge,
        MoveVertex,
        RemoveVertex,
    }

    #endregion
}
