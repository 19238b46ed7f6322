/*
 * Holds the value range and lightness range for a linear lightness legend and maps each point's
 * aggregated value to a lightness. The lightness bounds come from the arguments option at
 * construction. _minimum and _maximum stay null until the initializer made by
 * _getDefaultLegendInitializer sets them, and until then _getLightnessByPoint returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LightnessLegendDataModel : _BaseSingleLegendDataModel<IAggregateNumberFieldEncodingLegendDefinition>, ILinearLightnessLegendDataModel
    {
        private double? _maximum_value;

        public double? _maximum
        {
            get
            {
                return this._maximum_value;
            }
            set
            {
                this._maximum_value = value;
            }
        }

        private double? _minimum_value;

        public double? _minimum
        {
            get
            {
                return this._minimum_value;
            }
            set
            {
                this._minimum_value = value;
            }
        }

        private double _minLightness_value;

        public double _minLightness
        {
            get
            {
                return this._minLightness_value;
            }
            private set
            {
                this._minLightness_value = value;
            }
        }

        private double _maxLightness_value;

        public double _maxLightness
        {
            get
            {
                return this._maxLightness_value;
            }
            private set
            {
                this._maxLightness_value = value;
            }
        }

        public _LightnessLegendDataModel(IAggregateNumberFieldEncodingLegendDefinition encodingDefinition, ILightnessLegendArgumentsOption lightnessLegendOption) : base(encodingDefinition)
        {
            // 38 and 45 are passed as the fallbacks for when the arguments leave the lower or
            // upper lightness unset.
            this._minLightness = _Utility._toNonNullNumber(lightnessLegendOption.minLightness, 38);
            this._maxLightness = _Utility._toNonNullNumber(lightnessLegendOption.maxLightness, 45);
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _LightnessLegendInitializer(this, this._definition);
        }

        /// <summary>
        /// Returns null when there is no definition, when the point's aggregate is null or NaN, or
        /// when the value range has not been set yet.
        /// </summary>
        public double? _getLightnessByPoint(IPointView pointView)
        {
            var definition = this._definition;
            if (!definition.IsNullOrUndefined())
            {
                var value = pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (value != null && !value.IsNaN())
                {
                    var min = this._minimum;
                    var max = this._maximum;
                    if (min != null && max != null)
                    {
                        var v = value.Value;
                        var start = min.Value;
                        var end = max.Value;
                        var minL = this._minLightness;
                        var maxL = this._maxLightness;
                        // Maps the value's position in [start, end] linearly onto [minL, maxL].
                        // With a range of 0 to 100, a value of 50 and a lightness range of 38 to
                        // 45, this gives 0.5 * 7 + 38 = 41.5. Nothing clamps the result, so values
                        // outside the range map outside the lightness bounds.
                        return (v - start) / (end - start) * (maxL - minL) + minL;
                    }
                }
            }
            return null;
        }
    }
}
