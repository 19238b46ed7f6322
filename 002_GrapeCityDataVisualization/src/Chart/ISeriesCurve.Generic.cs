namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A series curve over typed locations, split into typed segments. The segments and the
    /// locations are read through the two base interfaces.
    /// </summary>
    public interface ISeriesCurve<TLocation, TSeriesCurveSegment> :
        IWithSeriesCurveSegments<TSeriesCurveSegment, TLocation>,
        IWithLocations<TLocation>
        where TLocation : class, IXyLocation
        where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation>
    {
    }
}
