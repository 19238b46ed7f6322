/*
 * Reads an array of pixel or percentage value options. Each number item goes to a
 * _JsonNumberPixelPercentageValueOptionConverter together with this converter's percentage bounds
 * and bound flags. The value false is always passed to the base constructor for acceptNullItem.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// (1) 数值 [0-1（表百分比）]
    /// (2) 数值 [0.1-]（表像素）
    /// (3) "auto"（不用显式指定数值）
    /// (4) "top" | "middle" | "bottom"（仅对plotArea垂直方向和axis垂直方向有效）
    /// (5) "left" | "center" | "right"（仅对水平方向plotArea/axis、垂直方向legend有效）
    /// </summary>
    public class _JsonNumberPixelPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// The bounds and flags are kept so that the item converter and the schema converter are
        /// built with identical settings.
        /// </summary>
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        private readonly bool _leftClose;
        private readonly bool _rightClose;

        /// <summary>
        /// The item converter's maximum defaults to 1, but this array converter defaults to no
        /// maximum and forwards null explicitly. The item default of 1 therefore never applies
        /// through this class.
        /// </summary>
        public _JsonNumberPixelPercentageValueOptionArrayConverter(
            bool strictMode, 
            double? minPercentage = 0, 
            double? maxPercentage = null, 
            bool leftClose = true, bool rightClose = false) 
            : base(strictMode, false)
        {
            this._minPercentage = minPercentage;
            this._maxPercentage = maxPercentage;
            this._leftClose = leftClose;
            this._rightClose = rightClose;
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelPercentageValueOptionConverter(_strictMode,
                this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonNumberPixelPercentageValueOptionConverter(_strictMode,
                this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose)._getJsonSchemaDescription();
        }
    }
}
