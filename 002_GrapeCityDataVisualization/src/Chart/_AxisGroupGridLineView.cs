/*
 * Draws one axis-group grid line by turning an optional rotated line into a line shape with the
 * given style. The constructor keeps the line so `_getRotateLine` can return it, and `_drawView`
 * renders the prepared shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Model.Drawing;

    public class _AxisGroupGridLineView : _BaseView<IAxisView>, IAxisGroupGridLineView, IView, IQueryInterface
    {
        private _RotatedLine _rotateLine;
        private readonly ILineGraphicsShape _graphicShape;

        public _AxisGroupGridLineView(IAxisView axisView, _RotatedLine rotateLine, IStyle style)
            : base(axisView)
        {
            this._rotateLine = rotateLine;
            // The shape is built once, here, from the line's end points. A null line leaves the
            // shape null, so `_drawView` draws nothing.
            this._graphicShape = rotateLine != null ? new _LineGraphicsShape(rotateLine.startPoint.x, rotateLine.startPoint.y, rotateLine.endPoint.x, rotateLine.endPoint.y, style) : null;
        }

        public _RotatedLine _getRotateLine()
        {
            return this._rotateLine;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_graphicShape == null)
            {
                return;
            }
            _graphicShape._draw(render);
        }
    }
}
