/*
 * Adds an aggregate and a sort setting to the shared encoding option fields, both null until set.
 * The constructor passes null to base, clears both fields, then gives the JSON element to
 * _JsonOption.Apply, so values applied there overwrite the nulls instead of being reset by them.
 * The attributes on sort name object, string and number converters alongside the null one.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 背景色编码选项
    /// </summary>
    public class _BackgroundColorEncodingOption : _EncodingOption, IBackgroundColorEncodingOption
    {
        private Aggregate? d;
        /// <summary>
        /// Typed as the interface, so any ISortEncodingOption implementation can be held here.
        /// </summary>
        private ISortEncodingOption br;

        /// <summary>
        /// background 字段使用的统计方式。  / Aggregate
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get
            {
                return d;
            }
            set
            {
                if (d != value)
                {
                    d = value;
                }
            }
        }

        /// <summary>
        /// 值是一个 排序规则 之一 
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberSortEncodingOptionConverter), true)]
        public ISortEncodingOption sort
        {
            get
            {
                return br;
            }
            set
            {
                // On an interface-typed field, != compares references, so an equal but distinct
                // sort object still replaces the stored one.
                if (br != value)
                {
                    br = value;
                }
            }
        }

        public _BackgroundColorEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this.d = default(Aggregate?);
            this.br = null;

            // A null element leaves aggregate and sort both null.
            if (option != null)
            {
                _JsonOption.Apply(this, option, strictMode);
            }
        }
    }
}
