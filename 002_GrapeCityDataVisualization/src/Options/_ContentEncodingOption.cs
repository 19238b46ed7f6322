/*
 * Extends _EncodingOption with an aggregate setting and a dataset alias, both null until assigned
 * or read from JSON. Each setter stores a value only when it differs, and the constructor sets
 * these two defaults before applying the optional JSON element.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// _ContentEncodingOption
    /// </summary>
    public interface IContentEncodingOption : IEncodingOption
    {
        /// <summary>
        /// 包含多层嵌套的对象放在一个request通过aggregate进行合并
        /// </summary>
        Aggregate? aggregate { get; set; }
        /// <summary>
        /// 数据集的别名
        /// </summary>
        string alias { get; set; }
    }

    public class _ContentEncodingOption : _EncodingOption, IContentEncodingOption
    {
        /// <summary>
        /// Being a nullable enum, null means no aggregate has been set and stays distinct from
        /// every Aggregate member; != on Aggregate? compares both presence and value. Null,
        /// string-enum and number-enum converters are listed, the enum ones given
        /// typeof(Aggregate).
        /// </summary>
        Aggregate? _aggregate;
        /// <summary>
        /// 包含多层嵌套的对象放在一个request通过aggregate进行合并
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate { get { return _aggregate; } set { if (_aggregate != value) { _aggregate = value; } } }

        string _alias;
        /// <summary>
        /// 数据集的别名
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string alias { get { return _alias; } set { if (_alias != value) { _alias = value; } } }

        /// <summary>
        /// _ContentEncodingOption
        /// </summary>
        public _ContentEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _aggregate = null;
            _alias = null;
            if (option.HasValue)
            {
                this.Initialize(option, strictMode);
            }
        }
    }
}
