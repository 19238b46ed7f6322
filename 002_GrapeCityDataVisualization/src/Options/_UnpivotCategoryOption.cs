/*
 * Holds the category part of an unpivot transform: a list of field names in from and a single name
 * in fieldAs. from is run through _StringArrayValidator on each property write. Both start as null
 * before any JSON element is applied with JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _UnpivotCategoryOption : _Option, IUnpivotCategoryOption, IOption
    {
        private List<string> _from;
        private string _fieldAs;

        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), new object[] { true })]
        [Validator(typeof(_StringArrayValidator), new object[] { true })]
        public List<string> from
        {
            get { return _from; }
            set
            {
                value = new _StringArrayValidator(true, false, false, true, true, (double?)null).validate(value, "", this);
                // Reference comparison: a new list holding the same strings still replaces the
                // stored one.
                if ((object)_from != (object)value)
                    _from = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string fieldAs
        {
            get { return _fieldAs; }
            set
            {
                if (value != _fieldAs)
                    _fieldAs = value;
            }
        }

        public _UnpivotCategoryOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Assigning the field skips the validator, so null becomes the start value without a
            // validation pass.
            _from = null;
            fieldAs = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
