/*
 * Holds a span as a double tick count at TicksPerSecond ticks per second, with conversions to and
 * from seconds and days.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TimeSpan
    {
        readonly double _ticks;
        public _TimeSpan(double ticks)
        {
            this._ticks = ticks;
        }

        public double Ticks => this._ticks;

        /// <summary>
        /// Both values are doubles, so fractional seconds and ticks stay as they are and are not
        /// rounded.
        /// </summary>
        public double TotalSeconds => _ticks / TicksPerSecond;

        public double TotalDays => _ticks / TicksPerSecond / (24 * 60 * 60);

        public const double TicksPerSecond = 10000000;
        
        public static _TimeSpan fromSeconds(double seconds) => new _TimeSpan(seconds * TicksPerSecond);

        public static _TimeSpan fromDays(double days) => new _TimeSpan(days * TicksPerSecond * 24 * 60 * 60);
    }
}
