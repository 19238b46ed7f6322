/*
 * Describes a rectangle annotation overlay whose type is fixed to "rectangle". Its width and
 * height are validated and start at 0, and its angle is optional and starts as null. An optional
 * JSON element is parsed after these defaults are set.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _RectangleOverlayOption : _AnnotationOverlayOption, IRectangleOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type { get => __type; set { } }

        private double __width;
        /// 矩形宽度
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double width { get => __width; set {value = new _NumberValidator(false, 0, default(double?), true, false).validate(value, $$"""{{nameof(width)}}""", this); if (__width != value){__width = value;}}}

        private double __height;
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double height { get => __height; set {value = new _NumberValidator(false, 0, default(double?), true, false).validate(value, $$"""{{nameof(height)}}""", this); if (__height != value){__height = value;}}}

        private double? __angle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle { get => __angle; set {if (!(__angle == value)){__angle = value;}}}

        /// <summary>
        /// The base receives null, so the defaults are set first and parsing here overwrites only
        /// the keys present in option.
        /// </summary>
        public _RectangleOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "rectangle";
            __height = 0;
            __angle = null;
            __width = 0;
            if (!option.HasValue)
            {
                return;
            }
            _OptionParser.parse<_RectangleOverlayOption>(this, option, strictMode);
        }
    }
}
