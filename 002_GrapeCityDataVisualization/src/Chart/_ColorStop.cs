// Plain copies, moved unchanged from GradientColorUtility.cs (by way of GradientColorUtility.out.cs); the other copies in _EqualityComparer.cs read hidden constants.
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorStop : IColorStop
    {
        private string _color = null;
        private double _stop = 0;

        public _ColorStop(string color, double stop)
        {
            _color = color;
            _stop = stop;
        }

        public string color
        {
            get => _color;
            set
            {
                _color = value;
            }
        }

        public double stop
        {
            get => _stop;
            set
            {
                _stop = value;
            }
        }

        /// <summary>
        /// Equal when other is the same object, or has the same color string and exactly the same
        /// stop value; a null other is never equal. Example: (red, 0.5) equals another (red, 0.5)
        /// but not (red, 0.50001).
        /// </summary>
        public bool equalsWith(IColorStop other)
        {
            return other != null ? this == other || (this.color == other.color && this.stop == other.stop) : false;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _ColorStopEqualityComparer : _ObjectEqualityComparer<IColorStop>
    {
        public static readonly _ColorStopEqualityComparer _colorStopEqualityComparer = new _ColorStopEqualityComparer();
        /// <summary>
        /// Shared comparer for lists of stops, built on the single-stop comparer above.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IColorStop> _colorStopArrayEqualityComparer = new _ArrayEqualityComparer<IColorStop>(_colorStopEqualityComparer);
    }
}
