/*
 * Holds two optional axis-unit settings, a number checked by _AxisUnitValidator and a DateMode,
 * and can fill them from a JSON element at construction. The constructor sets both backing fields
 * to null first and only then hands the element to JsonOption.to, so any setting the JSON does not
 * supply stays null.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _AxisUnitOption : _Option, IAxisUnitOption
    {
        private double? bq;
        private DateMode? ah;
        /// <summary>
        /// 日期模式设置为 'value' 时，表示数值的时间单位，值为秒数
        /// 值是一个 数值类型 / 可选的 / 默认值: null
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_AxisUnitValidator), true)]
        public double? value
        {
            get
            {
                return bq;
            }
            set
            {
                // The stored value is whatever validate returns, not the raw assignment, and it is
                // that result which is compared and kept.
                value = new _AxisUnitValidator(true).validate(value, nameof(value), this);
                // The lifted comparison treats null as equal to null and unequal to any number.
                if (bq != value)
                {
                    bq = value;
                }
            }
        }

        /// <summary>
        ///使用日期值分析模型规则划分坐标刻度或标签 / DateMode
        ///值是一个 DateMode / 可选的 / 默认值: null
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(DateMode))]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(DateMode))]
        public DateMode? dateMode
        {
            get
            {
                return ah;
            }
            set
            {
                if (ah != value)
                {
                    ah = value;
                }
            }
        }

        /// <summary>
        /// Base gets null instead of option, so the JSON is applied only below, after this class
        /// has initialised its own fields.
        /// </summary>
        public _AxisUnitOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this.bq = default(double?);
            this.ah = default(DateMode?);

            // Without an element, both settings stay null.
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
