namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Coordinate-system type of the tree map plot: the xy system, whose plugin answers this type and whose view holds plots without axes.
    /// </summary>
    internal static class _ICoordinateSystemKeys
    {
        public const string _coordinateSystemType_treemap = _XyCoordinateSystemDefinition._type;
    }
}
