/*
 * Declares an object that exposes a read-only list of xy locations of one typed kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLocations<TLocation> where TLocation:class,IXyLocation
    {
        System.Collections.Generic.IReadOnlyList<TLocation> _getLocations();
    }
}
