/*
 * Draws one axis group grid line as a straight segment taken from a rotated line. The constructor
 * turns the rotated line's start and end points and the given style into a line shape, and drawing
 * hands that shape to the renderer. Hit testing never reports a hit.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisGroupGridLineView : _BaseView<IAxisView>, IAxisGroupGridLineView
    {
        private _RotatedLine _rotateLine_;
        private readonly ILineGraphicsShape _graphicsShape_;

        public _AxisGroupGridLineView
        (
            IAxisView axisView,
            _RotatedLine rotateLine,
            IStyle style
        )
            : base(axisView)
        {
            _rotateLine_ = rotateLine;

            // With no rotated line there is no shape, so _drawView draws nothing and
            // _getRotateLine returns null.
            this._graphicsShape_ = rotateLine != null
                                   ? new _LineGraphicsShape
                                   (
                                       rotateLine.startPoint.x,
                                       rotateLine.startPoint.y,
                                       rotateLine.endPoint.x,
                                       rotateLine.endPoint.y,
                                       style,
                                       null,
                                       null
                                   )
                                   : null;
        }

        public _RotatedLine _getRotateLine()
        {
            return _rotateLine_;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_graphicsShape_ == null)
            {
                return;
            }
            _graphicsShape_._draw(render);
        }

        /// <summary>
        /// Always returns null, so this grid line is never picked by a hit test, whatever the point
        /// or z-level.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
