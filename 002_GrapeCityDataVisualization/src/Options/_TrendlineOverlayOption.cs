/*
 * Settings for a trendline overlay: the fields it uses, its style, label and nested text options,
 * and the detail level and detail key it works at. It extends _OverlayOption, passes null to the
 * base and loads any JSON through loadOption only after its fields hold their defaults. The
 * setters treat input in different ways: detailLevel and field run through validators, detailKey
 * turns null into a one-item list, and the rest store the value only when it differs from the
 * current one.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于控制趋势线覆盖层的属性。
    /// </summary>
    public class _TrendlineOverlayOption : _OverlayOption, ITrendlineOverlayOption
    {
        private IStyleOption? m;
        private string? l;
        private List<string>? b;
        private DetailLevel fb;
        private List<DataValueType>? fc;
        /// <summary>
        /// Backing fields: m for style, l for label, b for field, fb for detailLevel, fc for
        /// detailKey and gv for text.
        /// </summary>
        private ITrendlineTextOption? gv;
        /// <inheritdoc cref="ITrendlineOverlayOption.text" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineTextOption")]
        public ITrendlineTextOption? text
        {
            // When this property is read from JSON, its object converter is told to build a
            // _TrendlineTextOption.
            get
            {
                return gv;
            }
            set
            {
                if (gv != value)
                {
                    gv = value;
                }
            }
        }
        /// <inheritdoc cref="ITrendlineOverlayOption.detailKey" />
        [_JsonDeserializerConverter(typeof(_JsonArrayDataValueTypeArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeArrayConverter), true)]
        public List<DataValueType>? detailKey
        {
            get
            {
                return fc;
            }
            set
            {
                // The setter never stores null: a null assignment becomes a list holding a single
                // null entry, so after any assignment readers see a list with count one. The
                // constructor writes null to fc directly, so before any assignment the getter can
                // still return null.
                if (value == null)
                {
                    value = new List<DataValueType>()
            {
                null
            };
                }
                fc = value;
            }
        }
        /// <inheritdoc cref="ITrendlineOverlayOption.detailLevel" />
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DetailLevel))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DetailLevel))]
        [Validator(typeof(_ExcludeDetailLevelValueValidator), false, DetailLevel.Total, DetailLevel.Trellis)]
        public DetailLevel detailLevel
        {
            get
            {
                return fb;
            }
            set
            {
                // The validator receives DetailLevel.Total and DetailLevel.Trellis, and its result
                // is what gets compared and stored; the constructor writes its default of Total
                // straight to fb, so that value never passes through here.
                value = new _ExcludeDetailLevelValueValidator(validateValue, DetailLevel.Total, DetailLevel.Trellis).validate(value, propertyName: nameof(detailLevel), propertyProvider: this);
                if (fb != value)
                {
                    fb = value;
                }
            }
        }
        /// <inheritdoc cref="ITrendlineOverlayOption.field" />
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
        [Validator(typeof(_StringArrayValidator), true)]
        public List<string>? field
        {
            get
            {
                return this.b;
            }
            set
            {
                // The setter passes four flags after validateValue, while the attribute lists one,
                // and the validator's result replaces the input before the reference comparison.
                // When the JSON holds a single string, its converter is given "," as an extra
                // argument.
                value = new _StringArrayValidator(validateValue, false, false, true, true).validate(value, propertyName: nameof(field), propertyProvider: this);
                if (this.b != value)
                {
                    this.b = value;
                }
            }
        }
        /// <inheritdoc cref="ITrendlineOverlayOption.style" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter))]
        public IStyleOption? style
        {
            get
            {
                return m;
            }
            set
            {
                if (m != value)
                    m = value;
            }
        }
        /// <inheritdoc cref="ITrendlineOverlayOption.label" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter))]
        public string? label
        {
            get
            {
                return this.l;
            }
            set
            {
                if (this.l != value)
                {
                    this.l = value;
                }
            }
        }
        public _TrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            m = null;
            fb = DetailLevel.Total;
            this.l = null;
            fc = null;
            gv = null;
            this.b = null;
            if (option != null)
            {
                loadOption(this, option, strictMode);
            }
        }
    }
}
