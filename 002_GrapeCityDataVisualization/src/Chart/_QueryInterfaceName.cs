namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names a plot list layout view answers: the names its callers ask for
    /// (_ViewModelUtility._toPlotsPaneModel, _ViewUtility._toPlotListLayoutView and the other _ViewModelUtility copy).
    /// </summary>
    internal static class _QueryInterfaceName
    {
        internal static class _Plots
        {
            public const string iname = "Soldenix.ActiveReports.DataVisualization.PlotsPaneModel";
        }

        internal static class _PlotsPane
        {
            public const string iname = "IPlotsPaneModel";
        }

        internal static class _PlotListLayoutView
        {
            public const string iname = "Soldenix.ActiveReports.DataVisualization.PlotListLayoutView";
        }
    }
}
