/*
 * Measures the spacing between two gradient legend ticks. A value gap divided by the minimum
 * spacing both labels need gives how much value fits per unit of required space. For example,
 * values 0 and 10 with sides 12 and 8 give (12+8)/2+2=12 and a ratio of about 0.83.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _GradientTickPair
    {
        private readonly _GradientLegendTick _first;
        private readonly _GradientLegendTick _second;

        public _GradientTickPair(_GradientLegendTick first, _GradientLegendTick second)
        {
            this._first = first;
            this._second = second;
        }

        public double _valueDistance()
        {
            return this._second.value - this._first.value;
        }

        public double _minDistance()
        {
            // Half of each label's extent along the bar, plus two units of padding.
            return (this._second._sumSide() + this._first._sumSide()) / 2.0 + 2.0;
        }

        public double _ratio()
        {
            return this._valueDistance() / this._minDistance();
        }
    }
}
