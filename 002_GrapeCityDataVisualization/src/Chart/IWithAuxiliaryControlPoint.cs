/*
 * Supplies the start and end auxiliary control point locations.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithAuxiliaryControlPoint
    {
        IXyLocation _getStartAuxiliaryControlPoint();

        IXyLocation _getEndAuxiliaryControlPoint();
    }
}
