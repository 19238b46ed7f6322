/*
 * Draws an ellipse annotation inside the rectangle laid out by its base class, under the
 * annotation's matrix.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionEllipseAnnotation : _PositionRectangleAnnotation
    {
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var anchoredTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            // Nothing is drawn until a connection point exists.
            if (anchoredTransformInfo._getConnectionPoint() == null)
            {
                return;
            }
            render.beginTransform();
            var strokeWidth = this._strokeWidth();
            // The center is the box midpoint and each radius is shrunk by half the stroke width. A
            // 100×60 box at (10,20) with stroke 2 gives center (60,50) and radii 49 and 29.
            render.drawEllipse(anchoredTransformInfo._getLeft() + ((anchoredTransformInfo._getWidth() / 2.0)), anchoredTransformInfo._getTop() + ((anchoredTransformInfo._getHeight() / 2.0)), ((anchoredTransformInfo._getWidth() - strokeWidth) / 2.0), ((anchoredTransformInfo._getHeight() - strokeWidth) / 2.0), null, this._matrix);
            render.restoreTransform();
        }
    }
}
