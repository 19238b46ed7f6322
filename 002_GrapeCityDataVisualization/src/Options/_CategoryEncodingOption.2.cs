/*
 * Holds the settings for a category encoding: field, label, sort, null exclusion, filter, a
 * sort-before-grouping flag and a date mode. Each property is a plain getter and setter over a
 * private backing field. Each carries deserializer-converter attributes that list the JSON shapes
 * it may be read from, such as null, string, object or number. The constructor resets every field
 * and then, when a JSON element is given, hands it to _setOption to fill the properties.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options{
    public class _CategoryEncodingOption : _Option, ICategoryEncodingOption{
        #region <Property>
	    private string _field;
	    private string _label;
	    private ISortEncodingOption _sort;
	    private bool _excludeNulls;
	    private IFilterEncodingOption _filter;
	    private bool _onlySortBeforeGrouping;
	    private DateMode? _dateMode;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter),false)]
		public string field {
		    get{
		        return _field;
		    }
		    set{ 
		        if (_field != value) {
		            _field = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
		public string label {
		    get{
		        return _label;
		    }
		    set{ 
		        if (_label != value) {
		            _label = value;
		        }
		    }
		}
		/// <summary>
		/// sort can be read from null, an object, a string or a number, with a separate converter
		/// for each shape to produce the ISortEncodingOption.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter),true)]
		public ISortEncodingOption sort {
		    get{
		        return _sort;
		    }
		    set{ 
		        if (_sort != value) {
		            _sort = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter),true)]
		public bool excludeNulls {
		    get{
		        return _excludeNulls;
		    }
		    set{ 
		        if (_excludeNulls != value) {
		            _excludeNulls = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter),true)]
		public IFilterEncodingOption filter {
		    get{
		        return _filter;
		    }
		    set{ 
		        if (_filter != value) {
		            _filter = value;
		        }
		    }
		}
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter),true)]
		public bool onlySortBeforeGrouping {
		    get{
		        return _onlySortBeforeGrouping;
		    }
		    set{ 
		        if (_onlySortBeforeGrouping != value) {
		            _onlySortBeforeGrouping = value;
		        }
		    }
		}
		/// <summary>
		/// dateMode accepts the DateMode enum either by name or by number, or null.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true, typeof(DateMode))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true, typeof(DateMode))]
		public DateMode? dateMode {
		    get{
		        return _dateMode;
		    }
		    set{ 
		        if (_dateMode != value) {
		            _dateMode = value;
		        }
		    }
		}
		#endregion
	
		/// <summary>
		/// The base gets null instead of option so that the JSON is applied here, after the fields
		/// below are reset; applied before them, these resets would overwrite it.
		/// </summary>
		public _CategoryEncodingOption(JsonElement? option=null, bool? strictMode=null):base(null, strictMode) {
		    _field = default;
		    _label = default;
		    _sort = default;
		    _excludeNulls = default;
		    _filter = default;
		    _onlySortBeforeGrouping = default;
		    _dateMode = default;
		    // Without an option the object keeps its defaults: null references, false flags and no
		    // date mode.
		    if (option!=null) this._setOption(option.Value, strictMode);
		}
    }
}
