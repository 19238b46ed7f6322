/*
 * Holds the data behind a linear lightness legend: the minimum and maximum of the aggregated
 * field, and the lightness range read from the legend options. _LightnessLegendInitializer, which
 * this model supplies as its default initializer, fills the two bounds from the plot's point
 * views. _getLightnessByPoint maps a point's aggregate value linearly from the value range onto
 * the lightness range, so it returns a number only after both bounds have been set.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the _LightnessLegendDataModel Class
    /// </summary>
    public class _LightnessLegendDataModel : _BaseSingleLegendDataModel<IAggregateNumberFieldEncodingLegendDefinition>, ILinearLightnessLegendDataModel
    {

        private double? maximum;
        public double? _maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
            }
        }


        private double? minimum;
        public double? _minimum
        {
            get
            {
                return this.minimum;
            }
            set
            {
                this.minimum = value;
            }
        }
        
        /// <summary>
        /// Gets min lightness
        /// </summary>
        public double _minLightness { get; private set; }
        /// <summary>
        /// Gets max lightness
        /// </summary>
        public double _maxLightness { get; private set; }


        /// <summary>
        /// Initializes a new instance of the _LightnessLegendDataModel class
        /// </summary>
        /// <param name="encodingDefinition">Specifies the encoding definition</param>
        /// <param name="lightnessLegendOption">Specifies the legend option</param>
        public _LightnessLegendDataModel(IAggregateNumberFieldEncodingLegendDefinition encodingDefinition, ILightnessLegendArgumentsOption lightnessLegendOption)
        : base(encodingDefinition)
        {
             // 50 and 100 are passed as the defaults for an unset minimum and maximum lightness.
             this._minLightness = _Utility._toNonNullNumber(lightnessLegendOption.minLightness, 50.0);
             this._maxLightness = _Utility._toNonNullNumber(lightnessLegendOption.maxLightness, 100.0);
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _LightnessLegendInitializer(this, this._definition);
        }


        public double? _getLightnessByPoint(IPointView pointView)
        {
                if (this._definition != null)
                {

                    var definition = this._definition;
                    var d = (double?)pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                    // Returns null when there is no definition, the aggregate is null or NaN, or
                    // either bound is unset.
                    if (!(d == null) && !(double.IsNaN((double)d)) && this._minimum != null && this._maximum != null)
                    {
                        // For example, a value of 30 with bounds 0 and 100 and lightness 50 to 100
                        // gives 0.3 × 50 + 50 = 65; values outside the bounds map outside the
                        // lightness range, as no clamping is done.
                        return new double?((((double)d) - ((double)this._minimum)) / (((double)this._maximum) - ((double)this._minimum)) * (this._maxLightness - this._minLightness) + this._minLightness);
                    }
                }
                double? _lightness = null;
                return _lightness;
            }
        }
    }
