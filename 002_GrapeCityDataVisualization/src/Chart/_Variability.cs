/*
 * Holds one error range as plus and minus extents plus an optional join value, with factories for
 * a normal range and an illegal placeholder. Both extents turn null or NaN input into NaN, so
 * readers must test them for NaN rather than null.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Variability : IVariability
    {
        /// <summary>
        /// Returns null rather than an object when join is NaN; a null or NaN plus or minus still
        /// becomes NaN.
        /// </summary>
        public static IVariability _from(double? plus, double? minus, double join)
        {
            if (Functions.isNaN(join) == false)
                return new _Variability(plus, minus, join);
            return null;
        }

        /// <summary>
        /// Marks a position with no usable sample: both extents are NaN and join is null, an object
        /// distinct from the null that _from returns.
        /// </summary>
        public static IVariability _illegal()
        {
            return new _Variability(new Nullable<double>(Double.NaN), new Nullable<double>(Double.NaN), null);
        }

        protected _Variability(double? plus, double? minus, double? join)
        {
            setPlus(plus);
            setMinus(minus);
            _join = join;
        }

        private double _plus;

        public double plus
        {
            get
            {
                return _plus;
            }
        }

        public void setPlus(double? value)
        {
            if (value == null || Functions.isNaN(value))
            {
                _plus = Double.NaN;
                return;
            }
            _plus = (double)value;
        }

        private double _minus;

        public double minus
        {
            get
            {
                return _minus;
            }
        }

        public void setMinus(double? value)
        {
            if (value == null || Functions.isNaN(value))
            {
                _minus = Double.NaN;
                return;
            }
            _minus = (double)value;
        }

        private double? _join;

        public double? join
        {
            get
            {
                return _join;
            }
            // Null and NaN assignments are ignored and the previous join stays; only the
            // constructor can leave it null.
            set
            {
                if (value != null)
                {
                    if (Functions.isNaN(value) == false)
                    {
                        _join = value;
                    }
                }
            }
        }
    }
}
