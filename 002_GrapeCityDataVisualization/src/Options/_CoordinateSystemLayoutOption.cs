/*
 * Holds the padding of a coordinate system layout as a single option property whose setter stores
 * only a changed reference; the constructor starts it at null, then applies the JSON element if
 * one is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// _CoordinateSystemLayoutOption
    /// </summary>
    public interface ICoordinateSystemLayoutOption : IOption
    {
        /// <summary>
        /// 坐标系的边距
        /// </summary>
        IPaddingOption padding { get; set; }
    }

    public class _CoordinateSystemLayoutOption : _Option, ICoordinateSystemLayoutOption
    {
        /// <summary>
        /// Laid out like the padding of _ConfigOption, but with coordinate-system converters and
        /// the _CoordinateSystemPaddingOption class, while the property type stays IPaddingOption.
        /// </summary>
        IPaddingOption _padding;
        /// <summary>
        /// 坐标系的边距
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringCoordinateSystemPaddingOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberCoordinateSystemPaddingOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_CoordinateSystemPaddingOption", true)]
        public IPaddingOption padding { get { return _padding; } set { if (_padding != value) { _padding = value; } } }

        /// <summary>
        /// _CoordinateSystemLayoutOption
        /// </summary>
        public _CoordinateSystemLayoutOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _padding = null;
            if (option.HasValue)
            {
                this.Initialize(option, strictMode);
            }
        }
    }
}
