/*
 * Declares a builder that makes an IAxisView within a coordinate system view from an axis
 * definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisViewBuilder : IQueryInterface
    {
        IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);
    }
}
