/*
 * Converts a JSON array into a list of value options whose items may be objects, numbers or
 * strings, with number and string items read as pixel or percentage values. The range settings are
 * stored once and passed unchanged to every number and string item converter created here, so both
 * item kinds are checked against the same bounds. The schema description is built from new
 * converters that use those same settings.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPixelPercentageValueOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Only the string item converter receives this flag; number and object items ignore it.
        /// </summary>
        private readonly bool _acceptEmptyString;

        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;

        private readonly bool _leftClose;
        private readonly bool _rightClose;

        /// <summary>
        /// By default the minimum is 0, there is no maximum, leftClose is true and rightClose is
        /// false. acceptNullItem goes to the base class, and the other settings are kept here.
        /// </summary>
        public _JsonArrayPixelPercentageValueOptionArrayConverter(bool strictMode,
            bool acceptNullItem = true,
            bool acceptEmptyString = true,
            double? minPercentage = 0,
            double? maxPercentage = null,
            bool leftClose = true,
            bool rightClose = false) : base(strictMode, acceptNullItem)
        {
            _acceptEmptyString = acceptEmptyString;
            _minPercentage = minPercentage;
            _maxPercentage = maxPercentage;
            _leftClose = leftClose;
            _rightClose = rightClose;
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelPercentageValueOptionConverter(_strictMode, _minPercentage, _maxPercentage, _leftClose, _rightClose);
        }
        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPixelPercentageValueOptionConverter(_strictMode, _acceptEmptyString,
                _minPercentage, _maxPercentage, _leftClose, _rightClose);
        }

        /// <summary>
        /// Lists the null, object, string and number descriptions under one array description. Null
        /// is listed whatever acceptNullItem is set to.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            descriptions.push(new _JsonObjectValueOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(new _JsonStringPixelPercentageValueOptionConverter(_strictMode,
                    _acceptEmptyString, _minPercentage, _maxPercentage, _leftClose, _rightClose)._getJsonSchemaDescription());
            descriptions.push(new _JsonNumberPixelPercentageValueOptionConverter(_strictMode, _minPercentage, _maxPercentage,
                _leftClose, _rightClose)._getJsonSchemaDescription());

            return new _JsonSchemaArrayDescription(descriptions);
        }
    }
}
