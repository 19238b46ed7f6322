/*
 * Places a label's junction at the vertical middle of the left edge of its shape's box, mapped
 * through the given matrix.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Geometries;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarFloatingJunctionLayouter : IJunctionLayouter
    {
        private readonly _LabelShape _shape;
        public _BELROVANSwappedBarFloatingJunctionLayouter(IGCESSwappedBarFloatingDataLabelOption option, _LabelShape shape)
        {
            _shape = shape;
        }

        public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
        {
            var shape = _shape._box();
            // For a box with left 10, top 20 and height 8, the point before transformation is (10,
            // 24).
            var r = _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(shape.left, shape.top + shape.height/2), null);
            return r;
        }
    }
}
