/*
 * Holds the settings of a detail encoding on top of _EncodingOption: a sort option, a Group value
 * and two boolean flags. Each property carries attributes naming the JSON deserializer converters
 * allowed for it, and each setter stores the value only when it differs. The constructor gives the
 * base no JSON and then fills the properties through JsonOption.to, so the JSON is applied once to
 * the finished object.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.Chart;
    
    public class _DetailEncodingOption : _EncodingOption, IDetailEncodingOption, IEncodingOption, IOption
    {
        private ISortEncodingOption _sort = null;
        
        /// <summary>
        /// sort may be read from a JSON object, string, number or null, each through its own
        /// converter.
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectSortEncodingOptionConverter), true)][_JsonDeserializerConverterAttribute(typeof(_JsonStringSortEncodingOptionConverter), true)][_JsonDeserializerConverterAttribute(typeof(_JsonNumberSortEncodingOptionConverter), true)][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]public  ISortEncodingOption sort {
            get
            {
                return this._sort;
            }
            set 
            {
                if(this._sort != value)
                    this._sort = value;
            }
        }

        /// <summary>
        /// Defaults to the enum's zero value when the JSON has no group.
        /// </summary>
        private Group _group = default(Group);
        
        /// <summary>
        /// group accepts the enum either as a name string or as a number.
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(Group))][_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(Group))]public  Group group {
            get
            {
                return this._group;
            }
            set 
            {
                if(this._group != value)
                    this._group = value;
            }
        }

        private bool _excludeNulls = false;
        
        [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]public  bool excludeNulls {
            get
            {
                return this._excludeNulls;
            }
            set 
            {
                if(this._excludeNulls != value)
                    this._excludeNulls = value;
            }
        }

        private bool _onlySortBeforeGrouping = false;
        
        [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]public  bool onlySortBeforeGrouping {
            get
            {
                return this._onlySortBeforeGrouping;
            }
            set 
            {
                if(this._onlySortBeforeGrouping != value)
                    this._onlySortBeforeGrouping = value;
            }
        }

        /// <summary>
        /// Without an option the object keeps its field defaults; strictMode still reaches the
        /// base.
        /// </summary>
        public _DetailEncodingOption(JsonElement? option = default, bool? strictMode = default) : base(default(JsonElement?), strictMode)
        {
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
