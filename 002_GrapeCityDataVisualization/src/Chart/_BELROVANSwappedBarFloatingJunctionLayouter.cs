/*
 * Computes where a label's connecting line joins a label box: the box's left edge at its vertical
 * middle, mapped through the given matrix.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 棒グラフ(入れ替え)用のJunctionLayouterです。
    /// </summary>
    public class _BELROVANSwappedBarFloatingJunctionLayouter : IJunctionLayouter
    {
        private readonly _LabelShape _shape;

        public _BELROVANSwappedBarFloatingJunctionLayouter(IGCESSwappedBarFloatingDataLabelOption option, _LabelShape shape)
        {
            _shape = shape;
        }

        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var box = _shape._box();
            // For a box with left 10, top 20 and height 30, the point before transformation is
            // (10, 35).
            return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(box.left, box.top + box.height / 2));
        }
    }
}
