/*
 * Holds a bar group's value field path, grouping key, bar width and cluster field, all starting at
 * their type defaults. Each setter stores only on change, and width alone runs a validator before
 * storing. As in the other option classes here, the constructor passes null to base, resets the
 * fields, and then applies the JSON element, so unspecified settings keep those defaults. Of the
 * four properties, key alone lists no null converter, only _JsonDataValueTypeConverter.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _BarGroupOption : _Option, IBarGroupOption
    {
        private string bs;
        private DataValueType bt;
        private double? ay;
        private string bu;

        /// <summary>
        /// 条形图组的数值字段路径，指定数值大小字段  / 字符串
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string valueField
        {
            get
            {
                return bs;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance changes nothing.
                if (bs != value)
                {
                    bs = value;
                }
            }
        }

        /// <summary>
        /// 条形图组的分组字段，用于区分组的字段  / DataValueType  / null
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonDataValueTypeConverter), true)]
        public DataValueType key
        {
            get
            {
                return bt;
            }
            set
            {
                if (bt != value)
                {
                    bt = value;
                }
            }
        }

        /// <summary>
        ///组中柱形的宽度，数值范围为 0 到 1。
        ///值是一个 数值类型 / 可选的 / 默认值: null
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0.0, 1.0, true)]
        public double? width
        {
            get
            {
                return ay;
            }
            set
            {
                // The validator is built with the same leading arguments as the attribute above,
                // 0.0 and 1.0 among them, plus three further false flags; its return value, not
                // the assigned one, is compared and stored, and nameof(width) passes the text
                // "width".
                value = new _NumberOrNullValidator(false, 0.0, 1.0, true, false, false, false).validate(value, nameof(width), this);
                if (ay != value)
                {
                    ay = value;
                }
            }
        }

        /// <summary>
        ///分簇字段，用于区分条形图组的簇  / 字符串  / eg: 'year'
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string cluster
        {
            get
            {
                return bu;
            }
            set
            {
                if (bu != value)
                {
                    bu = value;
                }
            }
        }

        /// <summary>
        /// Base is handed null, so JSON is applied only after the four fields below are reset.
        /// </summary>
        public _BarGroupOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this.bs = default(string);
            // The key starts at default(DataValueType) rather than an explicit value.
            this.bt = default(DataValueType);
            this.ay = default(double?);
            this.bu = default(string);

            if (option != null)
            {
                // A null element keeps every setting at its default.
                _JsonOption.Apply(this, option, strictMode);
            }
        }
    }
}
