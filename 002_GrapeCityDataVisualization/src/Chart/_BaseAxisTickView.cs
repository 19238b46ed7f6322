/*
 * Represents one tick mark of an axis. The constructor records the tick value and its rotated
 * line, and turns that line's start and end points into a styled line shape. _drawView renders
 * that shape, and hit testing on a tick always reports no hit.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseAxisTickView : _BaseView<IAxisView>, IAxisTickView
    {
        readonly ILineGraphicsShape _line;

        private double _tickValue;

        public double _tick
        {
            get
            {
                return _tickValue;
            }
            private set
            {
                _tickValue = value;
            }
        }

        private _RotatedLine _lineValue;
        public _RotatedLine _rotateLine
        {
            get
            {
                return _lineValue;
            }
            private set
            {
                _lineValue = value;
            }
        }

        public _BaseAxisTickView(
           IAxisView axisView,
           double tick,
           _RotatedLine rotateLine,
           IStyle style) : base(axisView)
        {
            _tick = tick;
            _rotateLine = rotateLine;
            // A null rotated line leaves _line null, and then _drawView draws nothing for this
            // tick.
            _line = rotateLine != null ? new _LineGraphicsShape(rotateLine.startPoint.x, rotateLine.startPoint.y, rotateLine.endPoint.x, rotateLine.endPoint.y, style) : null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_line == null)
            {
                return;
            }
            _line._draw(render);
        }

        /// <summary>
        /// Returning null means a tick is never picked out by hit testing, whatever the point or
        /// z-level.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
