/*
 * Defines the detail encoding option, which holds four settings: sort, group, excludeNulls and
 * onlySortBeforeGrouping. Attributes on each property list the JSON converters that may fill it.
 * The constructor gives its base no JSON, resets _sort, and then, if JSON was given, hands itself
 * to _Option.fromJson, which fills these properties through the listed converters.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _DetailEncodingOption: _EncodingOption, IDetailEncodingOption
    {
        #region public member

        /// <summary>
        /// Starts null and stays null unless the JSON supplies a sort entry.
        /// </summary>
        private ISortEncodingOption  _sort = null;
        /// <summary>
        /// The four converters let sort come from a JSON null, an object, a string or a number.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter), true)]
        public ISortEncodingOption sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                if( this._sort != value )
                {
                    this._sort = value;
                }
            }
        }

        /// <summary>
        /// Starts at the enum's zero value; JSON may give it by member name or by number.
        /// </summary>
        private Group _group = 0;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Group))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Group))]
        public Group group
        {
            get
            {
                return this._group;
            }
            set
            {
                if( this._group != value )
                {
                    this._group = value;
                }
            }
        }

        /// <summary>
        /// Both flags default to false and are read only from JSON booleans.
        /// </summary>
        private bool _excludeNulls = false;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool excludeNulls
        {
            get
            {
                return this._excludeNulls;
            }
            set
            {
                if( this._excludeNulls != value )
                {
                    this._excludeNulls = value;
                }
            }
        }

        private bool _onlySortBeforeGrouping = false;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool onlySortBeforeGrouping
        {
            get
            {
                return this._onlySortBeforeGrouping;
            }
            set
            {
                if( this._onlySortBeforeGrouping != value )
                {
                    this._onlySortBeforeGrouping = value;
                }
            }
        }
        #endregion

        #region public method
        /// <summary>
        /// The base receives default instead of option, so parsing happens once, below, after the
        /// fields are set. Without JSON, all four settings keep their initial values.
        /// </summary>
        public _DetailEncodingOption(
            JsonElement? option = default,
            bool? strictMode = default)
        : base(default, strictMode)
        {
            this._sort = null;
            if(option != null)
            {
                _Option.fromJson(this, option, strictMode);
            }
        }
        #endregion
    }
}
