namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot option types of the cartesian plots, as the plot plugins build on them
    /// (_AreaCartesianPlotPlugin, _BarCartesianPlotPlugin, _LineCartesianPlotPlugin, _ScatterCartesianPlotPlugin, _HlocPlotPlugin).
    /// </summary>
    internal static class PlotTypes
    {
        public const string AreaPlot = "Area";
        public const string Bar = "bar";
        public const string Line = "line";
        public const string Scatter = "Scatter";
        public const string Hloc = "hloc";
    }
}
