/*
 * Value encoding option describing a field with an optional label, aggregate, sort list and
 * filter, plus an excludeNulls flag. None of its setters validate; each just replaces the stored
 * value. The constructor resets every field, all to null except excludeNulls, which becomes false.
 * Then, if JSON is supplied, JsonOption.to populates the instance, so JSON values land on top of
 * those defaults.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FieldsValueEncodingOption : _ValueEncodingOption, IFieldsValueEncodingOption
    {
        private string _field = null;
        private string _label = null;
        /// <summary>
        /// Null means no aggregate has been chosen; it stays null unless assigned or read from
        /// JSON.
        /// </summary>
        private Aggregate? _aggregate = null;
        /// <summary>
        /// Unlike the other fields this is a plain bool, so it cannot be unset and reads false
        /// until assigned.
        /// </summary>
        private bool _excludeNulls = false;
        /// <summary>
        /// Sort starts as null rather than an empty list, so anything reading sort has to handle
        /// null.
        /// </summary>
        private List<ISortEncodingOption> _sort = null;
        private IFilterEncodingOption _filter = null;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string field
        {
            get
            {
                return this._field;
            }
            set
            {
                if (this._field != value)
                {
                    this._field = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string label
        {
            get
            {
                return this._label;
            }
            set
            {
                if (this._label != value)
                {
                    this._label = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get
            {
                return this._aggregate;
            }
            set
            {
                if (this._aggregate != value)
                {
                    this._aggregate = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool excludeNulls
        {
            get
            {
                return this._excludeNulls;
            }
            set
            {
                if (this._excludeNulls != value)
                {
                    this._excludeNulls = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonArraySortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<ISortEncodingOption> sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                // List comparison is by reference, so assigning a different list with the same
                // items still replaces it. The list is stored as given, not copied, so changes the
                // caller makes to it afterwards are visible through sort.
                if (this._sort != value)
                {
                    this._sort = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
        public IFilterEncodingOption filter
        {
            get
            {
                return this._filter;
            }
            set
            {
                // The filter object is compared and kept by reference, so edits made later through
                // the caller's reference change this option's filter too.
                if (this._filter != value)
                {
                    this._filter = value;
                }
            }
        }

        /// <summary>
        /// The base receives null rather than option, so the base constructor does not deserialize,
        /// and JSON is applied only once, here, after the defaults are in place.
        /// </summary>
        public _FieldsValueEncodingOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._field = null;
            this._label = null;
            this._aggregate = null;
            this._excludeNulls = false;
            this._sort = null;
            this._filter = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
