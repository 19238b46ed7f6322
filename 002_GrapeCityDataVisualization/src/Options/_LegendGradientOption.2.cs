/*
 * Holds legend gradient settings: an on/off flag, optional min and max bounds, a step unit and a
 * color palette. The constructor sets defaults, then hands any JSON element to
 * _deserializeFromJson. The unit and palette setters pass every assigned value through a validator
 * before storing it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	public partial class _LegendGradientOption: _Option, ILegendGradientOption {
		bool _enabled;
		[_JsonDeserializerConverter(typeof( _JsonBooleanConverter ), false )]
        public bool enabled{
			get => _enabled;
			set{
				if( _enabled != value ){
					_enabled = value;
				}
			}
		}
		double? _min;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonNumberConverter ), true )]
        public double? min{
			get => _min;
			set{
				if( _min != value ){
					_min = value;
				}
			}
		}
		double? _max;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonNumberConverter ), true )]
        public double? max{
			get => _max;
			set{
				if( _max != value ){
					_max = value;
				}
			}
		}
		double? _unit;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonNumberConverter ), true )]
        [Validator(typeof(_NumberOrNullValidator), true, 0, null )]
		public double? unit{
			get => _unit;
			set{
				// The validator is built with gt: 0, so 2.5 or null meet the rule while 0 or -1 do
				// not. The returned value, not the raw input, is what gets compared and stored.
				value = new _NumberOrNullValidator(true, gt: 0).validate(value, "it is not a number, null or a number greater than 0.", this);
				if( _unit != value ){
					_unit = value;
				}
			}
		}
		List<string> _palette;
		[_JsonDeserializerConverter(typeof( _JsonArrayPaletteConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonStringStringArrayConverter ), true, ",")]
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
        [Validator(typeof(_PaletteValidator), true )]
		public List<string> palette{
			get => _palette;
			set{
				// The palette is checked the same way as the unit: the validator's result replaces
				// the assigned list before the comparison.
				value = new _PaletteValidator(true).validate(value, "it is not a Palette.", this);
				if( _palette != value ){
					_palette = value;
				}
			}
		}

        public  _LegendGradientOption(JsonElement? option = null, bool? strictMode = null): base( null, strictMode ){
			// The gradient is enabled by default, and the bounds, unit and palette start as null.
			_enabled = true;
			_min = null;
			_max = null;
			_unit = null;
			_palette = null;
            if ( option != null ) {
                _deserializeFromJson(this, option, strictMode );
            }
        }
	}
}
