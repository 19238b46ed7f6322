/*
 * Adds a string type to the encoding option, which JSON can set as null or a string.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	public partial class _LayoutEncodingOption: _EncodingOption, ILayoutEncodingOption {
		string _type;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), true )]
		[_JsonDeserializerConverter(typeof( _JsonStringConverter ), true )]
        public string type{
			get => _type;
			set{
				if( _type != value ){
					_type = value;
				}
			}
		}

        public  _LayoutEncodingOption(JsonElement? option = null, bool? strictMode = null): base( null, strictMode ){
			// The type defaults to null before any supplied element is deserialized.
			_type = null;
            if ( option != null ) {
                _deserializeFromJson(this, option, strictMode );
            }
        }
	}
}
