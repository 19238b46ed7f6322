/*
 * Wraps an optional axis scale and exposes its bounds, units, ticks, range and padding to axis
 * code. Getters for bounds, units and value mapping return null while no scale is set. Range,
 * reversal, tick and tick-model calls go straight to the scale, so they need one assigned first.
 * Padding is read or written only when the scale supports it, and the base value only for a time
 * scale; _adjustScaleDomain may widen the current domain and then refreshes the scale so its
 * derived values follow.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisScaleModel : IAxisScaleModel
    {
        private IAxisScale _axisScale;

        public IAxisScale _scale
        {
            get => _axisScale;
            set => _axisScale = value;
        }

        /// <summary>
        /// Returns the scale's niceMin, or null while no scale is assigned, as each nullable getter
        /// below does.
        /// </summary>
        public double? _minimum
        {
            get
            {
                var scale = _scale;

                if (scale != null)
                {
                    return scale.niceMin();
                }

                return null;
            }
        }

        public double? _maximum
        {
            get
            {
                var scale = _scale;

                if (scale != null)
                {
                    return scale.niceMax();
                }

                return null;
            }
        }

        public double? _majorUnit
        {
            get
            {
                var scale = _scale;

                if (scale != null)
                {
                    return scale._getActualMajorUnit();
                }

                return null;
            }
        }

        public double? _minorUnit
        {
            get
            {
                var scale = _scale;

                if (scale != null)
                {
                    return scale._getActualMinorUnit();
                }

                return null;
            }
        }

        public double? _value(double? value)
        {
            var scale = _scale;

            if (scale != null)
            {
                return scale.value(value);
            }

            return null;
        }

        public double? _getActualValue(double value)
        {
            var scale = _scale;

            if (scale != null)
            {
                return scale._getActualValue(value);
            }

            return null;
        }

        /// <summary>
        /// Only a time scale has a base value; for any other scale, or for no scale, the result is
        /// null.
        /// </summary>
        public double? _getBaseValue()
        {
            var scale = _scale;

            if (scale is ITimeAxisScale)
            {
                return (scale as ITimeAxisScale)._getBaseValue();
            }

            return null;
        }

        /// <summary>
        /// Unlike the getters above, this has no null check, so it needs _hasScale to be true
        /// before it is called.
        /// </summary>
        public List<double> _getRange()
        {
            return _scale._getRange();
        }

        public void _setRange(List<double> value)
        {
            _scale._setRange(value);
        }

        public void _internalSetRange(List<double> value)
        {
            _scale._internalSetRange(value);
        }

        /// <summary>
        /// Null means either no scale or a scale without padding support, so callers cannot tell
        /// these two cases apart.
        /// </summary>
        public List<double> _getRangePadding()
        {
            var scale = _scale;
            if (scale is IPaddingAxisScale)
            {
                return ((IPaddingAxisScale)scale)._getRangePadding();
            }
            return null;
        }

        /// <summary>
        /// A write is silently dropped when the scale has no padding support.
        /// </summary>
        public void _setRangePadding(List<double> value)
        {
            var scale = _scale;
            if (scale is IPaddingAxisScale)
            {
                ((IPaddingAxisScale)_scale)._setRangePadding(value);
            }
        }

        public List<double> _getDomainPadding()
        {
            var scale = _scale;
            if (scale is IPaddingAxisScale)
            {
                return ((IPaddingAxisScale)scale)._getDomainPadding();
            }
            return null;
        }

        public void _setDomainPadding(List<double> value)
        {
            var scale = _scale;
            if (scale is IPaddingAxisScale)
            {
                ((IPaddingAxisScale)_scale)._setDomainPadding(value);
            }
        }

        public bool _getReversed()
        {
            return _scale._getReversed();
        }

        public void _setReversed(bool value)
        {
            _scale._setReversed(value);
        }

        public double? _getTickNumber()
        {
            return _scale._getTickNumber();
        }

        public void _setTickNumber(double? value)
        {
            _scale._setTickNumber(value);
        }

        public List<double> _ticks()
        {
            return _scale._getMajorTicks();
        }

        public void _adjustScaleDomain(Options.IAxisOption option, List<double?> otherOrigins)
        {
            // Widens the domain so the origins of the other axes stay inside it. A bound the
            // option fixes, or one the domain does not have yet, is left as it is.
            if (_scale == null || otherOrigins == null)
            {
                return;
            }

            var domain = _scale._getDomain();
            // A domain with fewer than two entries leaves the missing bound null, and a null bound
            // is never moved.
            double? min = domain != null && domain.Count > 0 ? domain[0] : null;
            double? max = domain != null && domain.Count > 1 ? domain[1] : null;
            bool changed = false;
            // Example: with domain [0, 100], origins [-5, 120, null], option.min unset and
            // option.max set, -5 lowers min to -5, 120 is ignored because max is fixed, and null
            // is skipped, so the domain becomes [-5, 100].
            foreach (var origin in otherOrigins)
            {
                if (origin == null || double.IsNaN(origin.Value))
                {
                    continue;
                }
                if ((option == null || option.min == null) && min != null && origin < min)
                {
                    min = origin;
                    changed = true;
                }
                if ((option == null || option.max == null) && max != null && origin > max)
                {
                    max = origin;
                    changed = true;
                }
            }

            // The domain is rewritten and the scale refreshed only when a bound moved, so an
            // unchanged domain skips the refresh.
            if (changed)
            {
                _scale._setDomain(new List<double?> { min, max });
                _scale._refresh();
            }
        }

        public bool _hasScale()
        {
            return _scale != null;
        }

        public List<ITickValueModel> _majorTickValueModels()
        {
            return _scale._majorTickValueModels();
        }
    }
}
