namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Coordinate-system type of the stock plots: the type _XyCartesianCoordinateSystemDefinitionPlugin builds on.
    /// </summary>
    internal static class _ConstantStrings
    {
        public const string CartesianCoordinateSystem = "cartesian";
    }
}
