/*
 * Graphics shape drawn from a path, with its fill type, line cap and line join.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathGraphicsShape : IGraphicsShape
    {
        IPath _getPath();

        PathFillType _getFillType();

        LineCap _getLineCap();

        LineJoin _getLineJoin();
    }
}
