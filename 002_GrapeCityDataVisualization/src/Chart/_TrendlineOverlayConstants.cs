namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Value-field names of the four stock overlay data slices (high, low, open, close), as the other
    /// _StockOverlayDataSlicer copy names them; _StockPointDataExtractor reads the slice values back by them.
    /// </summary>
    internal static class _TrendlineOverlayConstants
    {
        public const string _extractDataName_HighLow = "high";
        public const string _extractDataName_LowHigh = "low";
        public const string _extractDataName_OpenClose = "open";
        public const string _extractDataName_CloseOpen = "close";
    }
}
