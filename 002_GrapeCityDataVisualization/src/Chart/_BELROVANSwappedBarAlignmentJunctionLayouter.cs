/*
 * Gives the point where a plain label's connector joins the label box on a swapped bar chart,
 * transformed by the matrix. Middle uses the box centre. Bottom uses the top edge, one
 * twenty-fourth of the width in from the left. Any other value uses the same x on the bottom edge.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarAlignmentJunctionLayouter : IJunctionLayouter
    {
        readonly IGCESSwappedBarAlignmentDataLabelOption _option;
        readonly _LabelShape _shape;
        public _BELROVANSwappedBarAlignmentJunctionLayouter(IGCESSwappedBarAlignmentDataLabelOption option, _LabelShape shape)
        {
            _option = option;
            _shape = shape;
        }
        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var vAlign = _option.vAlign;
            var rectangle = _shape._box();
            if (vAlign == VAlign.Middle)
            {
                return _MatrixUtility._transformPoint(matrix, rectangle.center);
            }
            if (vAlign == VAlign.Bottom)
            {
                // Bottom alignment attaches at the box's top edge. For example, a box with left
                // 10, width 48 and top 5 gives (12, 5) before transforming.
                return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(rectangle.left + rectangle.width / 24, rectangle.top));
            }
            else
            {
                return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(rectangle.left + rectangle.width / 24, rectangle.bottom));
            }
        }
    }
}
