namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Coordinate-system type of the tree map plot (the type the other _TreeMapPlotDefinition copy returns).
    /// </summary>
    internal static class _ICoordinateSystemKeys
    {
        public const string _coordinateSystemType_treemap = "cartesian";
    }
}
