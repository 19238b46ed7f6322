/*
 * Holds the settings for a reference-line overlay: the axis, the data fields, an aggregate or
 * fixed value, the label, style, legend text, detail key and level, and extra arguments. The
 * constructor sets every field to its default and fixes the overlay type, then passes any given
 * JSON to JsonOption.to, so the JSON values override those defaults. Most setters store a value
 * only when it differs. The field setter validates first, detailKey swaps null for a one-element
 * list, and the type setter ignores its input.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ReferenceLineOverlayOption : _OverlayOption, IReferenceLineOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            // The setter has an empty body, so any assignment is dropped and type keeps the value
            // the constructor stored.
            get => __type;
            set { }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string legendText
        {
            get => _legendText;
            set
            {
                if (_legendText != value)
                {
                    _legendText = value;
                }
            }
        }
        private string _legendText;
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayDataValueTypeArrayConverter), true)]
        public List<DataValueType> detailKey
        {
            get => _detailKey;
            set
            {
                // A null assignment becomes a list holding a single null entry, so once it has
                // been set the property never returns null; the constructor still leaves it null
                // until then.
                if (value == null)
                {
                    value = new List<DataValueType>() { null };
                }
                // There is no equality check here, so every assignment replaces the list, even one
                // equal to the current list.
                _detailKey = value;
            }
        }
        private List<DataValueType> _detailKey;

        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
        [Validator(typeof(_StringArrayValidator), true)]
        public List<string> field
        {
            get => _field;
            set
            {
                // The validator's result replaces the incoming list before the comparison, so the
                // stored list is whatever the validator returns.
                value = new _StringArrayValidator(true, false, false, true, true, null).validate(value, "ReferenceLine", this);
                if (_field != value)
                {
                    _field = value;
                }
            }
        }
        private List<string> _field;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisType))]
        public AxisType axis
        {
            get => _axis;
            set
            {
                if (_axis != value)
                {
                    _axis = value;
                }
            }
        }
        private AxisType _axis;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get => _style;
            set
            {
                if (_style != value)
                {
                    _style = value;
                }
            }
        }
        private IStyleOption _style;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ReferenceLineAggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ReferenceLineAggregate))]
        public ReferenceLineAggregate? aggregate
        {
            get => _aggregate;
            set
            {
                if (_aggregate != value)
                {
                    _aggregate = value;
                }
            }
        }
        private ReferenceLineAggregate? _aggregate;

        public object value
        {
            get => _value;
            set
            {
                // Inside the setter, value is the incoming argument, not this property. The !=
                // between two object references compares identity, so two separately boxed equal
                // numbers still count as a change and get stored.
                if (value != _value)
                {
                    _value = value;
                }
            }
        }
        private object _value;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringOverlayLabelOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_ReferenceLineLabelOption")]
        public IOverlayLabelOption label
        {
            get => _label;
            set
            {
                // The label is compared by reference, so assigning a different object with the
                // same settings still replaces it.
                if (value != _label)
                {
                    _label = value;
                }
            }
        }
        private IOverlayLabelOption _label;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DetailLevel))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DetailLevel))]
        public DetailLevel detailLevel
        {
            get => _detailLevel;
            set
            {
                if (_detailLevel != value)
                {
                    _detailLevel = value;
                }
            }
        }
        private DetailLevel _detailLevel;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ReferenceLineOverlayArgumentsOption")]
        public IReferenceLineOverlayArgumentsOption arguments
        {
            get => _arguments;
            set
            {
                if (_arguments != value)
                {
                    _arguments = value;
                }
            }
        }
        private IReferenceLineOverlayArgumentsOption _arguments;

        /// <summary>
        /// The base is given null, not option, so the JSON is applied here after the defaults below
        /// are set; setting __type first ensures type already reports "ReferenceLine" while the
        /// JSON is read.
        /// </summary>
        public _ReferenceLineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "ReferenceLine";
            _legendText = null;
            _detailKey = null;
            _field = null;
            // Unless the JSON says otherwise, the line belongs to the X axis and uses group detail
            // level; the remaining fields start out null.
            _axis = AxisType.X;
            _style = null;
            _aggregate = null;
            _value = null;
            _label = null;
            _detailLevel = DetailLevel.Group;
            _arguments = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
