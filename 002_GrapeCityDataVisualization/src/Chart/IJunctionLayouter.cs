/*
 * Finds a junction point from a matrix and point attach info.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJunctionLayouter
    {
        IPoint _getJunction(IMatrix matrix, _PointAttachInfo info);
    }
}
