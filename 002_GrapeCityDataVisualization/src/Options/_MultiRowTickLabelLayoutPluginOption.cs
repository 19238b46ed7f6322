/*
 * Carries a single optional row count for a multi-row tick label layout plugin, null until JSON or
 * a caller sets it. Any supplied JSON is applied after that default through _setOption.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _MultiRowTickLabelLayoutPluginOption : _Option, IMultiRowTickLabelLayoutPluginOption
    {
        private int? _row;

        public _MultiRowTickLabelLayoutPluginOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            _row = null;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), false)]
        [Validator(typeof(_IntegerOrNullValidator), false, 2, 0, null)]
        public int? row
        {
            get { return _row; }
            set
            {
                // The integer is checked by a new _IntegerOrNullValidator, and only its returned
                // value is compared with _row and stored there.
                var validatedValue = new _IntegerOrNullValidator(false, 2, 0, null).validate(value, "", this);

                if (_row == validatedValue)
                    return;
                _row = validatedValue;
            }
        }
    }
}
