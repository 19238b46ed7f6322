/*
 * Holds one optional offset string for a radar reference line label, filled from JSON when an
 * element is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	public partial class _KrewRadarReferenceLineLabelOffsetOption: _Option, IKrewRadarReferenceLineLabelOffsetOption{
		string _offset;
		[_JsonDeserializerConverter(typeof( _JsonNullConverter ), false )]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), false )]
		public string offset
		{
			get => _offset;
			set => _offset = value;
		}

        public  _KrewRadarReferenceLineLabelOffsetOption(JsonElement? option = null, bool? strictMode = null): base( null, strictMode )
		{
			// The offset starts as null and stays null when no element is passed.
			_offset = null;
            if ( option != null ) {
                _deserializeFromJson(this, option, strictMode );
            }
        }
	}
}
