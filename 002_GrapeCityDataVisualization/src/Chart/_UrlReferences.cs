namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names a legend view answers: the interfaces it implements (the other legend view copy answers "ILegendView").
    /// </summary>
    internal static class _UrlReferences
    {
        public const string _rectangleView = nameof(IRectangleView);
        public const string _legendView = nameof(ILegendView);
        public const string _extendedRectangleView = nameof(_extendedRectangleView);
    }
}
