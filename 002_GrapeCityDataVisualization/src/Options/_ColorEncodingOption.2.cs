/*
 * Holds a color encoding's aggregate, sort and legend item list on top of the shared
 * _EncodingOption settings. Properties are plain backing-field accessors, and the constructor
 * resets them before applying any JSON through _setOption.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options{
    public class _ColorEncodingOption : _EncodingOption, IColorEncodingOption{
        #region <Property>
	    private Aggregate? _aggregate;
	    private ISortEncodingOption _sort;
	    private List<ILegendItemEncodingOption> _items;

		/// <summary>
		/// aggregate takes the Aggregate enum by name or by number, or null.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true, typeof(Aggregate))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true, typeof(Aggregate))]
		public Aggregate? aggregate {
		    get{
		        return _aggregate;
		    }
		    set{ 
		        if (_aggregate != value) {
		            _aggregate = value;
		        }
		    }
		}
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
		/// <summary>
		/// items can be read from a JSON array, an object or null; both array converters are given
		/// _LegendItemEncodingOption as the item type to build.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter),true, "_LegendItemEncodingOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter),true, "_LegendItemEncodingOption")]
		public List<ILegendItemEncodingOption> items {
		    get{
		        return _items;
		    }
		    set{ 
		        if (_items != value) {
		            _items = value;
		        }
		    }
		}
		#endregion
	
		/// <summary>
		/// As with the other options, the base receives null so the JSON is applied only after the
		/// three fields are reset.
		/// </summary>
		public _ColorEncodingOption(JsonElement? option=null, bool? strictMode=null):base(null, strictMode) {
		    _aggregate = default;
		    _sort = default;
		    _items = default;
		    if (option!=null) this._setOption(option.Value, strictMode);
		}
    }
}
