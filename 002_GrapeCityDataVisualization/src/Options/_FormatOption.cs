/*
 * Holds a format as two strings, type and value, both null by default. They are read from JSON
 * through JsonOption.to in the constructor and copied by clone.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FormatOption : _Option, IFormatOption, ICloneable<IFormatOption>
    {
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type{
            get => _type;
            set{
                if(_type != value){
                    _type = value;
                }
            }
        }
		private string _type = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string value{
            get => _value;
            set{
                if(_value != value){
                    _value = value;
                }
            }
        }
		private string _value = null;

        public _FormatOption(JsonElement? option = null, bool? strictMode = null)
            : base((JsonElement?)null, strictMode)
        {

            if(option.HasValue)
                JsonOption.to(this, option, strictMode);
        }

        /// <summary>
        /// Builds an empty instance with the same strict mode and copies the base state through
        /// _setOption(option()). It then writes the two string fields directly; strings are
        /// immutable, so the two copies cannot affect each other through them.
        /// </summary>
        public IFormatOption clone(){
            var dest = new _FormatOption((System.Text.Json.JsonElement?)null, this._strictMode);
            dest._setOption(this.option());
            dest._type = this._type;
            dest._value = this._value;
            return dest;
        }
    }
}
