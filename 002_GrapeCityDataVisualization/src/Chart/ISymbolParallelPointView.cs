namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a parallel series drawn as a symbol; it is also a location of the series curve.
    /// </summary>
    public interface ISymbolParallelPointView : IParallelPointView, IDataPointXyLocation, IBoundingRectangle
    {
    }
}
