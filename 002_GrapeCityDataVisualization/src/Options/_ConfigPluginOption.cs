/*
 * Describes one plugin entry of the chart configuration: two strings and an arguments option, each
 * in a backing field whose setter stores only a changed value. The constructor nulls all three
 * fields, then applies the JSON element when one is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// _ConfigPluginOption
    /// </summary>
    public interface IConfigPluginOption : IOption
    {
        /// <summary>
        /// 插件名
        /// </summary>
        string name { get; set; }
        /// <summary>
        /// 全局插件类型
        /// </summary>
        string type { get; set; }
        /// <summary>
        /// 插件参数
        /// </summary>
        IOption arguments { get; set; }
    }

    public class _ConfigPluginOption : _Option, IConfigPluginOption
    {
        /// <summary>
        /// name and type compare with string !=, which is by value, so assigning an equal string
        /// leaves the field untouched.
        /// </summary>
        string _name;
        /// <summary>
        /// 插件名
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string name { get { return _name; } set { if (_name != value) { _name = value; } } }

        string _type;
        /// <summary>
        /// 全局插件类型
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string type { get { return _type; } set { if (_type != value) { _type = value; } } }

        /// <summary>
        /// Built as the plain _Option class, so the arguments are not tied to any specific option
        /// type here.
        /// </summary>
        IOption _arguments;
        /// <summary>
        /// 插件参数
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_Option")]
        public IOption arguments { get { return _arguments; } set { if (_arguments != value) { _arguments = value; } } }

        /// <summary>
        /// _ConfigPluginOption
        /// </summary>
        public _ConfigPluginOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Defaults are set after the base constructor, which receives null, and before
            // Initialize, so parsed JSON values are not reset.
            _name = null;
            _type = null;
            _arguments = null;
            if (option.HasValue)
            {
                this.Initialize(option, strictMode);
            }
        }
    }
}
