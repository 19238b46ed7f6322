namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Names of built-in plugins (the names the other copies of these plugins register under).
    /// </summary>
    internal static class _BuildInKeys
    {
        internal static class _default
        {
            public const string TreeMapPlotPlugin = "DataVisualization._plugin.base._treeMapPlot";
            public const string SunburstPointVisibilityPolicyPlugin = "DataVisualization._plugin.base._sunburstPointVisibilityPolicy";
        }
    }
}
