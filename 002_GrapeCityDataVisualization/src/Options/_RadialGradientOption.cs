/*
 * Holds a radial gradient color setting made of an extent keyword, a list of color stops and a
 * list of center positions; when the constructor receives a JSON element, the converter attributes
 * fill them. The type property reports RadialGradient on every read and ignores writes. Every
 * assignment to position first goes through a gradient-position validator, and the validator's
 * return value is what gets stored. clone builds a fresh instance with the same strict mode, hands
 * it the base option value through _setOption, and then copies the color stops and positions
 * element by element into new lists.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    using __Metadata = _GradientPositionOption;

    /// <summary>
    /// 表示径向渐变色方案配置。
    /// </summary>
    public class _RadialGradientOption : _Option, IRadialGradientOption
    {
        private GradientExtentKeyword _extentKeyword;
        private List<IColorStopOption> _colorStops;
        private List<IGradientPositionOption> _position;

        /// <summary>
        /// 指定颜色配置的类型。
        /// </summary>
        public ColorOptionType type { get => ColorOptionType.RadialGradient; set { } }

        /// <summary>
        /// 指定径向渐变的范围。
        /// 该选项可以配置为如下关键词之一：'closest-corner'、'farthest-corner'、'closest-side' 或 'farthest-side'。
        /// </summary>
        [_JsonDeserializerConverter<_JsonStringEnumConverter, GradientExtentKeyword>(true)]
        [_JsonDeserializerConverter<_JsonNumberEnumConverter, GradientExtentKeyword>(true)]
        public GradientExtentKeyword extentKeyword
        {
            get => this._extentKeyword; set
            {
                if(this._extentKeyword != value) 
                    this._extentKeyword = value;
            }
        }
        /// <summary>
        /// 指定渐变颜色偏移的集合。
        /// </summary>
        [_JsonDeserializerConverter<_JsonArrayColorStopOptionArrayConverter>(true)]
        [_JsonDeserializerConverter<_JsonNullConverter, List<IColorStopOption>>(true)]
        [_JsonDeserializerConverter<_JsonObjectColorStopOptionArrayConverter>(true)]
        public List<IColorStopOption> colorStops
        {
            get => this._colorStops; set
            {
                if(this._colorStops != value) 
                    this._colorStops = value;
            }
        }
        /// <summary>
        /// 指定渐变圆心位置的集合。
        /// 当该集合中只有一个渐变圆心位置配置时，表示径向渐变的圆心位置用于每个渐变圆心位置配置。
        /// 当该集合中存在多个渐变圆心位置配置时，渐变颜色偏移将会环绕这个圆心位置的颜色生成。
        /// 当该集合中存在多个渐变圆心位置配置时，这些渐变圆心位置的偏移顺序为相互区分的升序或降序。
        /// </summary>
        [_JsonDeserializerConverter<_JsonArrayOptionArrayConverter, __Metadata>(true)]
        [_JsonDeserializerConverter<_JsonNullConverter, List<IGradientPositionOption>>(true)]
        [_JsonDeserializerConverter<_JsonObjectOptionArrayConverter, __Metadata>(true)]
        [Validator(typeof(_GradientPositionsValidator), true)]
        public List<IGradientPositionOption> position { get => this._position; set {
                // The validator gets true because type always returns RadialGradient; its return
                // value replaces the incoming list, so the stored list may differ from what the
                // caller assigned.
                value = new _GradientPositionsValidator(this.type == ColorOptionType.RadialGradient).validate(value, "position", this);
            if(this._position != value) 
                this._position = value;
            } }

        /// <summary>
        /// 构造品 IRadialGradientOption 实例。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="strictMode"></param>
        public _RadialGradientOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._colorStops = null;
            this._position = null;
            // FarthestCorner is set before deserialization, so it stays the extent unless
            // deserialization assigns another keyword.
            this._extentKeyword = GradientExtentKeyword.FarthestCorner;
            if(option.HasValue)
                _Deserializer.deserialize(this, option.Value, strictMode);
        }

        public new IRadialGradientOption clone()
        {
            // Passing null as the element means the copy starts empty and runs no deserialization;
            // only the strict mode carries over here.
            var _this = new _RadialGradientOption(null, this._strictMode);
            _this._setOption(this.option());
            _this.extentKeyword = this.extentKeyword;
            if (this._colorStops != null)
            {
                var _colorStops = new List<IColorStopOption>();
                foreach (var __colorStop in this._colorStops)
                    _colorStops.push(__colorStop == null ? null : _ICloneable<IColorStopOption>._cloneOf(__colorStop));
                _this.colorStops = _colorStops;
            }
            if (this._position != null)
            {
                var _position = new List<IGradientPositionOption>();
                foreach (var __position in this._position)
                    _position.push(__position == null ? null : _ICloneable<IGradientPositionOption>._cloneOf(__position));
                // This goes to the field directly, so the position validator does not run again on
                // the copied list, unlike colorStops, which goes through its setter.
                _this._position = _position;
            }
            return _this;
        }
    }
}
