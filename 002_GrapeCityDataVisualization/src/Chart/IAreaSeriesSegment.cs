/*
 * Declares an area segment split into an upper and a lower run of locations. Each run has its own
 * traversal and its own length getter. TLocation must be a class implementing IXyLocation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAreaSeriesSegment<TLocation> : IWithLocations<TLocation> where TLocation : class, IXyLocation
    {
        void _traverseUpperPoint(ITraverseCallback<TLocation> callback);

        double _getUpperPointsLength();

        void _traverseLowerPoint(ITraverseCallback<TLocation> callback);

        double _getLowerPointsLength();

    }
}
