/*
 * Describes one palette entry: a DataValueType data value, an optional color and a
 * PaletteItemType. Color may come from null, a string or an object through its converters, and
 * type from an enum name or number. The constructor resets the fields to their defaults and null,
 * then applies the JSON element with JsonOption.to only when one is provided.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    public class _PaletteItemOption : _Option, IPaletteItemOption
    {
        private DataValueType _data;


        /// <summary>
        /// Unlike color, data has no null converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), false)]
        public DataValueType data
        {
            get
            {
                return _data;
            }
            set
            {
                if (_data != value)
                {
                    _data = value;
                }
            }
        }

        IColorOption _color;


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public IColorOption color
        {
            get
            {
                return _color;
            }
            set
            {
                if (_color != value)
                {
                    _color = value;
                }
            }
        }

        PaletteItemType _type;


        /// <summary>
        /// type is non-nullable and has no null converter; until assigned it holds the
        /// default(PaletteItemType) set by the constructor.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(PaletteItemType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(PaletteItemType))]
        public PaletteItemType type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    _type = value;
                }
            }
        }

        public _PaletteItemOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _type = default(PaletteItemType);
            _data = default(DataValueType);
            _color = null;

            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
