/*
 * Parses one JSON string as a pixel or a percentage value. The percentage is limited by the stored
 * bounds and closure flags, which default to a minimum of 0, a maximum of 1, leftClose true and
 * rightClose false. The parsing, and the choice between pixel and percentage, are left to
 * _parseStringPixelPercentageValueOption. This class only passes its settings through.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IValueOption转换器PixelPercentage类型
    /// </summary>
    public class _JsonStringPixelPercentageValueOptionConverter : _BaseJsonStringValueOptionConverter
    {
        private readonly Double? _minPercentage;
        private readonly Double? _maxPercentage;
        private readonly Boolean _leftClose;
        private readonly Boolean _rightClose;

        /// <inheritdoc />
        public _JsonStringPixelPercentageValueOptionConverter(bool strictMode, bool acceptEmptyString = true, double? minPercentage = 0, double? maxPercentage = 1, bool leftClose = true, bool rightClose = false) : base(strictMode, "", acceptEmptyString)
        {
            _minPercentage = minPercentage;
            _maxPercentage = maxPercentage;
            _leftClose = leftClose;
            _rightClose = rightClose;
        }

        /// <inheritdoc />
        protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
        {
            // The JsonElement is handed on with the string so the resulting option can be tied to
            // its source element.
            return json._toString()._parseStringPixelPercentageValueOption(json, _minPercentage, _maxPercentage, _leftClose, _rightClose);
        }
    }
}
