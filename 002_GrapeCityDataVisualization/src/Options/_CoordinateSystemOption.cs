/*
 * Holds a list of plot names and a layout mode string for one coordinate system. The plots setter
 * passes each value through _NameArrayOptionValidator before the change check, while layoutMode is
 * stored directly. The constructor sets defaults before applying the optional JSON element.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// _CoordinateSystemOption
    /// </summary>
    public interface ICoordinateSystemOption : IOption
    {
        /// <summary>
        /// 绘图序列
        /// </summary>
        List<string> plots { get; set; }
        /// <summary>
        /// 缺省值
        /// </summary>
        string layoutMode { get; set; }
    }

    public class _CoordinateSystemOption : _Option, ICoordinateSystemOption
    {
        /// <summary>
        /// Array, null and string converters are listed, the string one given "," as an extra
        /// argument; the setter stores whatever the validator returns for range "base.plots".
        /// </summary>
        List<string> _plots;
        /// <summary>
        /// 绘图序列
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayStringArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringStringArrayConverter), true, ",")]
        [Validator(typeof(_NameArrayOptionValidator), false)]
        public List<string> plots { get { return _plots; } set { value = new _NameArrayOptionValidator(_this.EnableValidator).validate(value, range: "base.plots", this); if (_plots != value) { _plots = value; } } }

        string _layoutMode;
        /// <summary>
        /// 缺省值
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string layoutMode { get { return _layoutMode; } set { if (_layoutMode != value) { _layoutMode = value; } } }

        /// <summary>
        /// _CoordinateSystemOption
        /// </summary>
        public _CoordinateSystemOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // plots starts as an empty list rather than null and is set on the field, so the
            // validator is skipped; reading plots before any assignment yields a list with zero
            // items.
            _plots = new List<string>();
            _layoutMode = null;
            if (option.HasValue)
            {
                this.Initialize(option, strictMode);
            }
        }
    }
}
