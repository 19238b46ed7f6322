namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Spacing need of two neighbouring ticks of a gradient legend: <see cref="a"/> is their value
    /// distance, <see cref="b"/> the pixel distance their labels need so they do not overlap (half of
    /// each label's extent along the axis), and <see cref="c"/> the value per pixel that allows; the
    /// pair with the smallest <see cref="c"/> decides the length of the legend.
    /// </summary>
    public class _Align
    {
        private readonly _GradientLegendTick _first;
        private readonly _GradientLegendTick _second;

        public _Align(_GradientLegendTick first, _GradientLegendTick second)
        {
            _first = first;
            _second = second;
        }

        public double a()
        {
            return _second.value - _first.value;
        }

        public double b()
        {
            return (_first._sumSide() + _second._sumSide()) / 2;
        }

        public double c()
        {
            return a() / b();
        }
    }
}
