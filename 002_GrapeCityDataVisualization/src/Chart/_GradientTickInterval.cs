/*
 * Compares two ticks by the value distance between them and by the pixel room their labels need.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class _GradientTickInterval
    {
        readonly _GradientLegendTick _first, _second;

        public _GradientTickInterval(_GradientLegendTick first, _GradientLegendTick second)
        {
            _first = first;
            _second = second;
        }

        public double _valueSpan()
        {
            return this._second.value - this._first.value;
        }

        /// <summary>
        /// Half of each label's extent along the axis plus a 25-pixel gap; labels 40 and 30 wide
        /// give (40 + 30) / 2 + 25 = 60.
        /// </summary>
        public double _pixelSpan()
        {
            return (
                this._second._sumSide() +
                this._first._sumSide()
                ) / 2 + 25;
        }

        /// <summary>
        /// With a value span of 10 over 60 pixels this gives about 0.167 per pixel.
        /// </summary>
        public double _valuePerPixel()
        {
            return this._valueSpan() / this._pixelSpan();
        }
    }
}
