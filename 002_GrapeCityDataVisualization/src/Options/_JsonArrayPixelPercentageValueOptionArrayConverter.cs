/*
 * Configures the shared option-array conversion for pixel or percentage values, accepting object,
 * number, string and, by default, null items. The constructor stores the empty-string flag, the
 * percentage bounds and the two close flags. Each factory method passes them unchanged to its item
 * converter, so number and string items are checked against the same bounds. With the defaults,
 * minimum 0, no maximum, leftClose true and rightClose false reach both converters.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPixelPercentageValueOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Only the string item converter receives this flag; the number converter does not take
        /// it.
        /// </summary>
        private readonly bool _acceptEmptyString;
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        private readonly bool _leftClose;
        private readonly bool _rightClose;

        public _JsonArrayPixelPercentageValueOptionArrayConverter(bool strictMode, bool acceptNullItem = true, bool acceptEmptyString = true, double? minPercentage = 0, double? maxPercentage = null, bool leftClose = true, bool rightClose = false) : base(strictMode, acceptNullItem)
        {
            this._acceptEmptyString = acceptEmptyString;
            this._minPercentage = minPercentage;
            this._maxPercentage = maxPercentage;
            this._leftClose = leftClose;
            this._rightClose = rightClose;
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            // The object converter ignores the percentage settings and gets only strict mode and a
            // fixed true flag.
            return new _JsonObjectValueOptionConverter(this._strictMode, true);
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelPercentageValueOptionConverter(this._strictMode, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPixelPercentageValueOptionConverter(this._strictMode, this._acceptEmptyString, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema is built from fresh converters with the same arguments as the parsing
            // ones, so its string and number entries reflect the same bounds. Null is listed
            // alongside them.
            List<IJsonSchemaDescription> items = new List<IJsonSchemaDescription>();

            items.push(new _JsonStringPixelPercentageValueOptionConverter(this._strictMode, this._acceptEmptyString, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose)._getJsonSchemaDescription());

            items.push(new _JsonNumberPixelPercentageValueOptionConverter(this._strictMode, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose)._getJsonSchemaDescription());

            items.push(new _JsonObjectValueOptionConverter(this._strictMode, true)._getJsonSchemaDescription());

            items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);

            return new _JsonSchemaArrayDescription(items);
        }
    }
}
