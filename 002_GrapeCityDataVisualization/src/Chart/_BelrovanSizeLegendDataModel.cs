/*
 * Maps a point's aggregated value to a size between _minSize and _maxSize, on a square-root scale
 * over the data range held in _minValue and _maxValue. Those range values are publicly settable,
 * and _getSizeByPoint returns only _minSize until both are set and differ.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSizeLegendDataModel : _BaseSingleLegendDataModel<IBelrovanSizeLegendDefinition>, ILinearSizeLegendDataModel
    {

        public double? _minValue { get; set; }

        public double? _maxValue { get; set; }

        public double _minSize { get; private set; }

        public double _maxSize { get; private set; }

        public _BelrovanSizeLegendDataModel(IBelrovanSizeLegendDefinition encodingDefinition, double minSize, double maxSize) : base(encodingDefinition) 
        {
            _minSize = minSize;
            _maxSize = maxSize;
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _BelrovanSizeLegendInitializer(this, _definition);
        }

        public double? _getSizeByPoint(IPointView pointView)
        {
            // A missing range, a zero-width range or a missing definition falls through to
            // _minSize, which also avoids dividing by zero.
            if (_minValue != null && _maxValue != null && _minValue != _maxValue
                && _definition != null)
            {
                var valueDefinition = _definition;
                var value = (double?)pointView._getAggregateValue(valueDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(),
                    valueDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);

                if(value != null && !Functions.isNaN(value))
                {
                    // For a range of 0 to 100 and a value of 25, unitSize is 0.25.
                    var unitSize = (value - _minValue) / (_maxValue - _minValue);

                    // With sizes 4 to 20, a unitSize of 0.25 gives 0.5 × 16 + 4 = 12.
                    return Math.pow((double)unitSize, 0.5) * (_maxSize - _minSize) + _minSize;
                }
            }

            // A null or NaN aggregate value also ends here.
            return _minSize;
        }
    }
}
