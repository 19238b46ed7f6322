/*
 * Provides the colour value type and the colour-stop value type used by chart styling, along with
 * shared equality comparers for colours, colour stops and colour-stop arrays. _CssColor holds a
 * colour string that is set once and never changes, and it lazily creates three shared instances.
 * _ColorStop pairs a colour string with a stop position, and both can be changed after
 * construction. Two colours or two stops count as equal by value through equalsWith.
 */
using ds = dp;
using dt = dq;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Shared comparer for IColor values, exposed as a single static instance.
    /// </summary>
    public class _ColorEqualityComparer : _ObjectEqualityComparer<IColor>
    {
        public _ColorEqualityComparer() { }

        /// <summary>
        /// Shared instance, so callers don't need to allocate their own comparer.
        /// </summary>
        public static readonly _ColorEqualityComparer _colorEqualityComparer = new _ColorEqualityComparer();
    }

    public class _CssColor : ICssColor
    {
        private static IColor _none_instance;
        private static IColor _defaultStyleColor_instance;
        private static IColor _defaultBarLineStroke_instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance; the same holds for the two accessors below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _none()
        {
            if ((_none_instance == null))
            {
                _none_instance = new _CssColor(dt.j("",61495));
            }
            return _none_instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _defaultStyleColor()
        {
            if ((_defaultStyleColor_instance == null))
            {
                _defaultStyleColor_instance = new _CssColor(dt.j("",57913));
            }
            return _defaultStyleColor_instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _defaultBarLineStroke()
        {
            if ((_defaultBarLineStroke_instance == null))
            {
                _defaultBarLineStroke_instance = new _CssColor(dt.j("",60598));
            }
            return _defaultBarLineStroke_instance;
        }

        private string _color;

        private ColorType _type;

        /// <summary>
        /// A null colour is replaced with a fixed default string, so color is never null after
        /// construction; type is always ColorType.CssColor.
        /// </summary>
        public _CssColor(string color)
        {
            type = ColorType.CssColor;
            if ((color != null))
            {
                this.color = color;
            }
            else
            {
                this.color = dt.j("",60555);
            }
        }
        public string color
        {
            get
            {
                return this._color;
            }
            private set
            {
                this._color = value;
            }
        }
        public ColorType type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Returns fixed results from ds.a for three cases: a null other, the same reference, and
        /// any other that is not a _CssColor. Two distinct _CssColor objects compare their color
        /// strings.
        /// </summary>
        public bool equalsWith(IColor other)
        {
            if ((other == null))
            {
                return ds.a(0) != 0;
            }
            if (this == other)
            {
                return ds.a(1) != 0;
            }
            if (other is _CssColor)
            {
                // String == compares ordinally and is case-sensitive, so two strings that name the
                // same colour but differ in case or spelling are not equal.
                return color == ((_CssColor)other as _CssColor).color;
            }
            return ds.a(0) != 0;
        }
    }

    /// <summary>
    /// Colour string plus stop position; both properties have public setters, so an instance held
    /// in a shared list can change under other holders.
    /// </summary>
    public class _ColorStop : IColorStop
    {
        private string _color;

        private double _stop;

        public _ColorStop(string color, double stop)
        {
            this.color = color;
            this.stop = stop;
        }

        public string color
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }

        public double stop
        {
            get
            {
                return this._stop;
            }
            set
            {
                this._stop = value;
            }
        }

        /// <summary>
        /// Checks null first and reference identity second; only then compares fields, so a null
        /// other never reaches other.color.
        /// </summary>
        public bool equalsWith(IColorStop other)
        {
            if ((other == null))
            {
                return ds.a(0) != 0;
            }
            if (this == other)
            {
                return ds.a(1) != 0;
            }
            // Both fields must match; stop uses exact double equality, so positions that differ
            // only by rounding are unequal, and a NaN stop never equals another stop.
            if (color == other.color)
            {
                return stop == other.stop;
            }
            return ds.a(0) != 0;
        }
    }

    public class _ColorStopEqualityComparer : _ObjectEqualityComparer<IColorStop>
    {
        public _ColorStopEqualityComparer() { }

        public static readonly _ColorStopEqualityComparer _colorStopEqualityComparer = new _ColorStopEqualityComparer();

        /// <summary>
        /// Compares arrays element by element using the colour-stop comparer above, which is why
        /// that field is declared first: static initializers run in textual order.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IColorStop> _colorStopArrayEqualityComparer = new _ArrayEqualityComparer<IColorStop>(_colorStopEqualityComparer);
    }
}
