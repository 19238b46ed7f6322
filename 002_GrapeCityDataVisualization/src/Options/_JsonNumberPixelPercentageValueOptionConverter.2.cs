/*
 * Converts one JSON number into a pixel or percentage value option, delegating the decision and
 * the bounds handling to _parseNumberPixelPercentageValueOption. The constructor fixes the
 * percentage range and its two flags. By default the minimum is 0, the maximum is 1, leftClose is
 * true and rightClose is false.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// (1) 数值 [0-1（表百分比）]
    /// (2) 数值 [0.1-]（表像素）
    /// (3) "auto"（不用显式指定数值）
    /// (4) "top" | "middle" | "bottom"（仅对plotArea垂直方向和axis垂直方向有效）
    /// (5) "left" | "center" | "right"（仅对水平方向plotArea/axis、垂直方向legend有效）
    /// </summary>
    public class _JsonNumberPixelPercentageValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
    {
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        private readonly bool _leftClose;
        private readonly bool _rightClose;

        public _JsonNumberPixelPercentageValueOptionConverter(
            bool strictMode, 
            double? minPercentage = 0,
            double? maxPercentage = 1, 
            bool leftClose = true, 
            bool rightClose = false) 
            : base(strictMode)
        {
            this._minPercentage = minPercentage;
            this._maxPercentage = maxPercentage;
            this._leftClose = leftClose;
            this._rightClose = rightClose;
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The JSON element is passed along with its number, and the stored bounds go through
            // unchanged on every call.
            return json._toNumber()._parseNumberPixelPercentageValueOption(json, 
                this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
        }
    }
}
