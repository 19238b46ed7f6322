/*
 * Holds a legend item's title and rule type as strings, which JSON can set as null or a string.
 * Both start as null, and the constructor hands any supplied JSON element to _deserializeFromJson
 * after those defaults are set.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	public partial class _LegendItemEncodingOption: _Option, ILegendItemEncodingOption{
		string _title;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonStringConverter ), true )]
		public string title{
			get => _title;
			set{
				if( _title != value ){
					_title = value;
				}
			}
		}
		string _ruleType;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonStringConverter ), true )]
		public string ruleType{
			get => _ruleType;
			set{
				if( _ruleType != value ){
					_ruleType = value;
				}
			}
		}

        public  _LegendItemEncodingOption(JsonElement? option = null, bool? strictMode = null): base( null, strictMode ){
			// Defaults are set before deserialization so that values read from JSON are not
			// overwritten.
			_title = null;
			_ruleType = null;
            if ( option != null ) {
                _deserializeFromJson(this, option, strictMode );
            }
        }
	}
}
