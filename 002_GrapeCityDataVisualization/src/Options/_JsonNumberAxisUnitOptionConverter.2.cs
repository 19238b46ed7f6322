/*
 * Reads a strictly positive number as an axis unit option. The option's value is that number and
 * its dateMode is null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberAxisUnitOptionConverter : _BaseJsonNumberConverter<IAxisUnitOption> {
        public _JsonNumberAxisUnitOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override bool _canConvert( System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            // Input the number base rejects returns false unchanged. A number that passes but is
            // zero or negative reports Invalid_Option. For example, 0 or -2 fail, while 0.25
            // succeeds.
            if (base._canConvert(json, context)) {
                if( getNumberFromValue(json) > 0) {
                    return true;
                }
                _processError(json, context, ErrorCode.Invalid_Option);
                return false;
            }
            return false;
        }

        public override IAxisUnitOption _fromJson( System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = getNumberFromValue(json);

            return new _AxisUnitOption(null, context._strictMode) {value = value, dateMode = null};
        }

        /// <summary>
        /// This differs from the font-size converter's schema only in the third argument, which is
        /// true here.
        /// </summary>
        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription() {
            return new _JsonSchemaNumberDescription(0, null, true, false);
        }
    }
}
#pragma warning restore 1591
