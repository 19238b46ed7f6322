/*
 * A number value that also carries the previous value in its stack; its text output is inherited
 * unchanged from _NumberValueInfo.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberStackValueInfo : _NumberValueInfo, INumberStackValue
    {
        private readonly double? _previous;

        public double? previous
        {
            get
            {
                return _previous;
            }
        }

        public _NumberStackValueInfo(double? value, double? previous) : base(value)
        {
            _previous = previous;
        }
    }
}
