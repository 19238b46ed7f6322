/*
 * Draws a plain rectangle as the box of a point-anchored annotation, sizing the layout box to
 * include the stroke. _initTransform enlarges the width and height by the stroke width, and
 * _renderAnnotation insets by half a stroke so the stroke's outer edge matches the layout box.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AnchoredPointRectangleAnnotation : _AnchoredPointAnnotation
    {
        public _AnchoredPointRectangleAnnotation(double? width = null, double? height = null, double? rotateAngle = null) : base(width, height, rotateAngle)
        {

        }

        /// <summary>
        /// A missing strokeWidth in the annotation style counts as 0.
        /// </summary>
        protected virtual double _strokeWidth()
        {
            var strokeWidth = _annotationStyle().strokeWidth;
            if (strokeWidth == null)
            {
                return 0;
            }

            return (double)strokeWidth.Value;
        }

        protected override void _initTransform(IRender render)
        {
            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            var strokeWidth = _strokeWidth();
            transInfo._setWidth(width + strokeWidth);
            transInfo._setHeight(height + strokeWidth);
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            // Nothing is drawn before a connection point exists or when the box has zero width or
            // height.
            if (transInfo._getConnectionPoint() != null && transInfo._getWidth() != 0 && transInfo._getHeight() != 0)
            {
                var strokeWidth = _strokeWidth();
                // Example: width 100 with stroke 4 gives a box 104 wide; the rectangle is drawn
                // from left+2 with width 100, so the stroke spans exactly the box.
                render.drawRect(transInfo._getLeft() + strokeWidth / 2, transInfo._getTop() + strokeWidth / 2, transInfo._getWidth() - strokeWidth, transInfo._getHeight() - strokeWidth, null, _matrix);
            }
        }
    }
}
