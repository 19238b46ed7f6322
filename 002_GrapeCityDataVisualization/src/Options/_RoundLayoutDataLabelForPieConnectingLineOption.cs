/*
 * Holds two nullable lengths, length and length2, alongside the style inherited from
 * _BaseStyleOption. Both start as null and JSON may set them. clone copies them together with the
 * source option and the style.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _RoundLayoutDataLabelForPieConnectingLineOption : _BaseStyleOption, IRoundLayoutDataLabelForPieConnectingLineOption, ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>
    {

        private double? _length;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        public double? length
        {
            get
            {
                return _length;
            }
            set
            {
                if (_length != value)
                {
                    _length = value;
                }
            }
        }

        private double? _length2;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        public double? length2
        {
            get
            {
                return _length2;
            }
            set
            {
                if (_length2 != value)
                {
                    _length2 = value;
                }
            }
        }

        public _RoundLayoutDataLabelForPieConnectingLineOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Both lengths are cleared before the JSON read, so a length absent from the JSON
            // stays null.
            _length = null;
            _length2 = null;

            if (option != null)
            {
                JsonHelper.readObjectFromJson(this, option.Value, strictMode);
            }
        }

        /// <summary>
        /// Builds the copy in three steps: the source's option() value goes to _setOption, the two
        /// length fields are copied directly without the setters, and _copyStyleTo then carries
        /// over the inherited style settings.
        /// </summary>
        public IRoundLayoutDataLabelForPieConnectingLineOption clone()
        {
            _RoundLayoutDataLabelForPieConnectingLineOption o = new _RoundLayoutDataLabelForPieConnectingLineOption(strictMode: _strictMode);

            o._setOption(option());

            o._length2 = _length2;
            o._length = _length;

            _copyStyleTo(o);

            return o;
        }
    }
}
