/*
 * Extends the base text style with a padding option. Its attributes let JSON supply padding as
 * null, a string, a number or a nested object built as _PaddingOption.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	public partial class _LabelStyleOption: _BaseTextStyleOption, ILabelStyleOption{
		IPaddingOption _padding;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), false )]
		[_JsonDeserializerConverter(typeof( _JsonStringPaddingOptionConverter ), false )]
		[_JsonDeserializerConverter(typeof( _JsonNumberPaddingOptionConverter ), false )]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true )]
		public IPaddingOption padding{
			get => _padding;
			set{
				if( _padding != value ){
					_padding = value;
				}
			}
		}

        public  _LabelStyleOption(JsonElement? option = null, bool? strictMode = null): base( null, strictMode ){
			// Padding is reset to null before any deserialization, so a label style built without
			// JSON has no padding.
			_padding = null;
            if ( option != null ) {
                _deserializeFromJson(this, option, strictMode );
            }
        }
	}
}
