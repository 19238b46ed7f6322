// Copies kept out of the build, moved unchanged from _InternalRange.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using ds = dt.cr;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Holds a duration as a double tick count; the seconds and days conversions scale by factors
    /// read from ds.d.
    /// </summary>
    public class _TimeSpan
    {
        private readonly double _ticks;

        public _TimeSpan(double ticks)
        {
            this._ticks = ticks;
        }

        /// <summary>
        /// Ten million ticks per second, the same tick scale as .NET TimeSpan.
        /// </summary>
        public const double TicksPerSecond = (double)10000000;

        public double Ticks { get { return this._ticks; } }

        /// <summary>
        /// TotalSeconds divides by the same ds.d(80) factor that fromSeconds multiplies by, so
        /// fromSeconds(s).TotalSeconds returns s up to floating-point rounding.
        /// </summary>
        public double TotalSeconds { get { return this._ticks / ds.d(80); } }

        /// <summary>
        /// TotalDays divides the seconds value further by ds.d(106).
        /// </summary>
        public double TotalDays { get { return this._ticks / ds.d(80) / ds.d(106); } }

        public static _TimeSpan fromSeconds(double seconds)
        {
            return new _TimeSpan(seconds * ds.d(80));
        }

        public static _TimeSpan fromDays(double days)
        {
            return new _TimeSpan(days * ds.d(80) * ds.d(87) * ds.d(43) * ds.d(43));
        }
    }
}
