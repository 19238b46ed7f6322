/*
 * Cartesian point model that adds a nullable, settable radialOffset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialCartesianPointModel : ICartesianPointModel, IPointModel, IViewModel, IQueryInterface
    {
        double? radialOffset { get; set; }
    }
}
