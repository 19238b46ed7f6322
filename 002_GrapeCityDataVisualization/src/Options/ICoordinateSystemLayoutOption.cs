/*
 * Lays out a coordinate system with a padding option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ICoordinateSystemLayoutOption : IOption
    {
        IPaddingOption padding { get; set; }
    }
}
