// Copies kept out of the build, moved unchanged from BelrovanSizeLegend.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Adds the size legend's argument option to an aggregate-number-field legend definition.
    /// </summary>
    public interface IBelrovanSizeLegendDefinition : IAggregateNumberFieldEncodingLegendDefinition
    {
        IBelrovanSizeLegendOption _argumentsOption { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Maps a point's aggregated field value to a symbol size. The size range is fixed at
    /// construction, and the value range is set from outside through the public setters.
    /// </summary>
    public class _BelrovanSizeLegendDataModel : _BaseSingleLegendDataModel<IBelrovanSizeLegendDefinition>, ILinearSizeLegendDataModel
    {
        public double? _minValue { get; set; }

        public double? _maxValue { get; set; }

        /// <summary>
        /// These sizes are set once in the constructor and are the output range of _getSizeByPoint.
        /// </summary>
        public double _minSize { get; private set; }
        public double _maxSize { get; private set; }

        public _BelrovanSizeLegendDataModel(IBelrovanSizeLegendDefinition encodingDefinition, double minSize, double maxSize) :
            base(encodingDefinition)
        {
            _minSize = minSize;
            _maxSize = maxSize;
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _BelrovanSizeLegendInitializer(this, _definition);
        }

        /// <summary>
        /// Falls back to _minSize when either value bound is missing, the bounds are equal, the
        /// definition is null, or the value is null or NaN. Equal bounds would make the denominator
        /// zero.
        /// </summary>
        public double? _getSizeByPoint(IPointView pointView)
        {
            if (_minValue != null && _maxValue != null && _minValue != _maxValue)
            {
                if (_definition != null)
                {
                    var definition = _definition;
                    // The aggregate value for the definition's field and aggregate is cast to
                    // double?, so it must be numeric or null.
                    var fieldValue = (double?)pointView._getAggregateValue(
                        definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(),
                        definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                    if (fieldValue != null)
                    {
                        if (!isNaN(fieldValue.Value))
                        {
                            // The inner null checks repeat the outer ones, so numerator and
                            // denominator always get numbers here.
                            double? numerator;
                            if (fieldValue != null && _minValue != null)
                            {
                                numerator = fieldValue - _minValue;
                            }
                            else
                            {
                                numerator = null;
                            }

                            double? denominator;
                            if (_maxValue != null && _minValue != null)
                            {
                                denominator = _maxValue - _minValue;
                            }
                            else
                            {
                                denominator = null;
                            }

                            // Sizes scale with the square root of the value's share of the range.
                            // For example, bounds 0 to 100, value 25 and sizes 4 to 20 give
                            // sqrt(0.25) = 0.5, so the size is 0.5 × 16 + 4 = 12.
                            var exponent = 0.5;

                            return TypeScript.Math.pow(numerator / denominator, exponent) * (this._maxSize - this._minSize) + this._minSize;
                        }
                    }
                }
            }

            return this._minSize;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{


    /// <summary>
    /// Registers as a size legend with the plot visual type and keeps the argument option for
    /// building data models.
    /// </summary>
    public class _BelrovanSizeLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition
        , IBelrovanSizeLegendDefinition
    {
        public _BelrovanSizeLegendDefinition(IPlotDefinition plotDefinition,
            IAggregateNumberFieldLegendEncodingDefinition encodingDefinition,
            IBelrovanSizeLegendOption argumentsOption
            ) : base(plotDefinition,
            LegendType.sizeLegend, _LegendVisualType.Plot, encodingDefinition)
        {
            _argumentsOption = argumentsOption;
        }

        public IBelrovanSizeLegendOption _argumentsOption { get; private set; }


        /// <summary>
        /// Builds a new data model on each call, taking the minimum and maximum size from the
        /// argument option.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            return new _BelrovanSizeLegendDataModel(this, _argumentsOption.minSize, _argumentsOption.maxSize);
        }
    }
}
