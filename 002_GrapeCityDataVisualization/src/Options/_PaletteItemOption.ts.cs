/*
 * Describes one palette entry: a data value, a color and an item type. The constructor sets color
 * and data to null and type to Continuous through the property setters. Then, if a JSON element is
 * given, it deserializes that element into the instance, so any values supplied there win.
 */
#pragma warning disable 109
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _PaletteItemOption: _Option
		,IPaletteItemOption
    {
        private DataValueType __data = default(DataValueType);
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), new object[] { false })]
        public DataValueType data { get => this.__data;
            set {if (this.__data != value)
                {
                    this.__data = value;
                }}}
        private IColorOption __color = default(IColorOption);
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public IColorOption color { get => this.__color;
            set {if (this.__color != value)
                {
                    this.__color = value;
                }}}
        private PaletteItemType __type = default(PaletteItemType);
        /// <summary>
        /// Only the numeric and string enum converters are listed for type; unlike color, it has no
        /// null converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(PaletteItemType) })]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(PaletteItemType) })]
        public PaletteItemType type { get => this.__type;
            set {if (this.__type != value)
                {
                    this.__type = value;
                }}}
		public _PaletteItemOption(JsonElement? option = null, bool? strictMode = null)
			:base(null, strictMode)
        {
            // Continuous goes through the setter, which stores it only if it differs from the
            // field's initial default(PaletteItemType); either way, type ends as Continuous.
            this.color = null;this.type = PaletteItemType.Continuous;this.data = null;
		    if (option != null)
		    {
			    deserialize<_PaletteItemOption>(this, option, strictMode);
		    }
        }
    }
}
