/*
 * Describes one color range: a nullable number named to and a color. The color setter validates
 * every assigned value, and the constructor fills both properties from JSON through JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options{
    public class _ColorRangeOption : _Option, IColorRangeOption{
        #region <Property>
	    private double? _to;
	    private IColorOption _color;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter),false)]
		public double? to {
		    get{
		        return _to;
		    }
		    set{ 
		        if (_to != value) {
		            _to = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
		[_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter),false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter),false)]
		[Validator(typeof(_ColorOptionValidator), false, true)]
		public IColorOption color {
		    get{
		        return _color;
		    }
		    set{ 
		        // The validator's result, not the raw input, is what gets stored, so it may
		        // replace the value before the comparison below.
		        value = new _ColorOptionValidator(false, true, false, false).validate(value, "color", this);
		        if (_color != value) {
		            _color = value;
		        }
		    }
		}
		#endregion
	
		public _ColorRangeOption(JsonElement? option=null, bool? strictMode=null):base(null, strictMode) {
		    _to = default;
		    _color = default;
		    // Both fields stay null when no option is given.
		    if (option!=null) JsonOption.to(this, option, strictMode);
		}
    }
}
