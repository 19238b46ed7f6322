/*
 * Computes a junction point from a transform matrix and point attach info.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJunctionLayouter
    {
        IPoint _getJunction(IMatrix matrix, PointAttachInfo info);
    }
}
