namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot option type of the tree map plot (the type the other _TreeMapPlotPlugin copy builds on).
    /// </summary>
    internal static class _PlotTypeKeys
    {
        public const string _plotType_treemap = "treeMap";
    }
}
