/*
 * Holds one color stop: a color string and a nullable stop number, each checked by a validator in
 * its setter. clone copies the option and both fields into a new instance with the same strict
 * mode.
 */
using System;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options{
    public class _ColorStopOption: _Option, IColorStopOption, ICloneable<IColorStopOption> {
        #region <Property>
	    private string _color;
	    private double? _stop;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
		[Validator(typeof(_StringColorValidator), true, false, false)]
		public string color {
		    get{
		        return _color;
		    }
		    set{ 
		        value = new _StringColorValidator(true, false, false).validate(value, "color", this);
		        if (_color != value) {
		            _color = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0 ,1, true)]
		public double? stop {
		    get{
		        return _stop;
		    }
		    set{ 
		        // Whatever the validator returns is stored, so the kept value may differ from the
		        // one assigned.
		        value = new _NumberOrNullValidator(false, 0 ,1, true, false, false, false).validate(value, "stop", this);
		        if (_stop != value) {
		            _stop = value;
		        }
		    }
		}
		#endregion
	
		public _ColorStopOption(JsonElement? option=null, bool? strictMode=null):base(null, strictMode) {
		    _color = default;
		    _stop = default;
		    if (option!=null) JsonOption.to(this, option, strictMode);
		}

        public IColorStopOption clone() {
            // The copy is built without JSON and given the source's strict mode.
            var c =new _ColorStopOption(null,_strictMode);
            c._setOption(option());
            // Fields are written directly after _setOption so the copy ends with the source's
            // values, without running the setters' validators again.
            c._color=_color;
            c._stop=_stop;
            return c;
        }
    }
}
