/*
 * Region tagged with a RegionType, comparable for equality with other regions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRegion:System.IEquatable<IRegion>
    {
        RegionType type { get; }
    }
}
