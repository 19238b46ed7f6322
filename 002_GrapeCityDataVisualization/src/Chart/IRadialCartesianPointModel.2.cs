/*
 * Cartesian point model extended with a nullable radial offset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialCartesianPointModel :
        ICartesianPointModel
    {
        double? radialOffset { get; set; }
    }

}
