/*
 * A tick view that an interval-hiding flag can switch off on top of the base visibility rules.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _IntervalHiddenAxisTickView : _BaseAxisTickView, IIntervalHiddenView
    {
        private bool _isIntervalHidden;
        public _IntervalHiddenAxisTickView(IAxisView axisView, double tick, _RotatedLine rotateLine, IStyle style)
            : base(axisView, tick, rotateLine, style)
        {
        }

        public bool _intervalHidden
        {
            get
            {
                return this._isIntervalHidden;
            }
            set
            {
                this._isIntervalHidden = value;
            }
        }

        /// <summary>
        /// A set flag always hides the tick; otherwise the base visibility decides.
        /// </summary>
        public override bool _isVisible()
        {
            if (_intervalHidden)
                return false;
            return base._isVisible();

        }
    }
}
