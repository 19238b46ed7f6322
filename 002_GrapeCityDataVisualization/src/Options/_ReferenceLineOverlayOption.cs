/*
 * Holds the settings of a reference line overlay as properties that JSON fills through the
 * converter attributes on each one. Several converters on one property cover the different JSON
 * forms the value may arrive in, such as a string, a number, an object, an array or null. The
 * constructor sets the type to an empty string, resets defaults, then applies any JSON option, so
 * values present in the JSON replace the defaults. Only field runs a validator when set; the other
 * setters store what they are given.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public partial class _ReferenceLineOverlayOption : _OverlayOption, IReferenceLineOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter))]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            {
            }
        }

        private string _legendText;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter))]
        public string legendText
        {
            get { return _legendText; }
            set
            {
                if (_legendText != value)
                {
                    _legendText = value;
                }
            }
        }

        private List<DataValueType> _detailKey;
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeArrayConverter))]
        [_JsonDeserializerConverter(typeof(_JsonArrayDataValueTypeArrayConverter))]
        public List<DataValueType> detailKey
        {
            get { return _detailKey; }
            // A null assignment is not stored as null: it becomes a one-element list whose only
            // entry is null, so readers see a list with Count 1 rather than a null reference. Any
            // other list is stored as given.
            set { _detailKey = value == null ? new List<DataValueType>() { null } : value; }
        }

        private List<string> _field;
        /// <summary>
        /// JSON may supply this as a string, with the string converter given ',' as its argument,
        /// as an array or as null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), ",")]
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [Validator(typeof(_StringArrayValidator), true)]
        public List<string> field
        {
            set
            {
                // Every assignment first goes through _StringArrayValidator with null, empty lists
                // and empty strings all allowed, and the validator's return value is what gets
                // stored.
                value = new _StringArrayValidator(allowNull: true, allowEmpty: true, allowEmptyString: true).validate(value, nameof(field), this);
                if (_field != value)
                {
                    _field = value;
                }
            }
            get
            {
                return _field;
            }
        }

        private AxisType _axis;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), typeof(AxisType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), typeof(AxisType))]
        public AxisType axis
        {
            get
            {
                return _axis;
            }
            set
            {
                if (_axis != value)
                {
                    _axis = value;
                }
            }
        }

        private IStyleOption _style;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter))]
        public IStyleOption style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                {
                    _style = value;
                }
            }
        }

        /// <summary>
        /// Nullable so that "no aggregate" stays distinct from every enum member; JSON may give it
        /// as an enum name, a number or null.
        /// </summary>
        private ReferenceLineAggregate? _aggregate;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), typeof(ReferenceLineAggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), typeof(ReferenceLineAggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        public ReferenceLineAggregate? aggregate
        {
            get
            {
                return _aggregate;
            }
            set
            {
                if (_aggregate != value)
                {
                    _aggregate = value;
                }
            }
        }

        private IOverlayLabelOption _label;
        /// <summary>
        /// The label may come from a JSON object, built as _ReferenceLineLabelOption, from a string
        /// through the overlay-label string converter, or from null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), nameof(_ReferenceLineLabelOption))]
        [_JsonDeserializerConverter(typeof(_JsonStringOverlayLabelOptionConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        public IOverlayLabelOption label
        {
            get { return _label; }
            set
            {
                if (value != _label)
                {
                    _label = value;
                }
            }
        }

        public object value
        {
            get
            {
                return _value;
            }
            set
            {
                // The comparison is on object references, so a boxed number equal in value to the
                // current one still counts as different and is stored.
                if (value != _value)
                {
                    _value = value;
                }
            }
        }
        private object _value;

        private DetailLevel _detailLevel;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), typeof(DetailLevel))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), typeof(DetailLevel))]
        public DetailLevel detailLevel
        {
            get
            {
                return _detailLevel;
            }
            set
            {
                if (_detailLevel != value)
                {
                    _detailLevel = value;
                }
            }
        }

        private IReferenceLineOverlayArgumentsOption _arguments;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), nameof(_ReferenceLineOverlayArgumentsOption), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IReferenceLineOverlayArgumentsOption arguments
        {
            get
            {
                return _arguments;
            }
            set
            {
                if (_arguments != value)
                {
                    _arguments = value;
                }
            }
        }


        /// <summary>
        /// Passes null rather than option to the base, so the JSON is applied here, after __type is
        /// set and _ResetDefaults has run.
        /// </summary>
        public _ReferenceLineOverlayOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "";

            // Defaults are reset before the JSON is read; swapping these steps would overwrite the
            // values taken from the JSON.
            _ResetDefaults();

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
