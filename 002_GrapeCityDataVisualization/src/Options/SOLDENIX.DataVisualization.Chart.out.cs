// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option classes for trend line overlays, value encodings and filter encodings that are filled
    /// from JSON, plus a ToJson extension. Each constructor passes null as the option to its base,
    /// sets its own defaults, and only then reads the given JSON with fromJson. If the base read
    /// the JSON instead, the default assignments that run after it would wipe the values it had
    /// read. The type properties return a literal set in the constructor and ignore assignment.
    /// Setters store a value only when it differs, and period and intercept first pass it through a
    /// validator. The attributes list the converters tried for each JSON property.
    /// </summary>
    public class _ExponentialMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, IExponentialMovingAverageTrendlineOverlayOption
    {
        // (type, literal type = "ExponentialMovingAverage")
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get { return __type; }
            // Ignoring the value keeps the literal fixed, whether it is assigned in code or read
            // from JSON.
            set
            {
                // Do nothing!
            }
        }

        // (period, @optional, type = number)
        private int? _period;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_IntegerOrNullValidator), true)]
        public int? period
        {
            get { return _period; }
            set
            {
                // The validator's result replaces the incoming value before the comparison, so
                // whatever it returns is what gets stored.
                value = new _IntegerOrNullValidator(true, 1, null, null, false).validate(value, "period", this);
                // Nullable comparison, so assigning null when the field is already null stores
                // nothing.
                if (_period != value)
                {
                    _period = value;
                }
            }
        }

        public _ExponentialMovingAverageTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Set before fromJson so that the type is already fixed while the JSON is read.
            __type = "ExponentialMovingAverage";
            _period = null;
            if (option.HasValue)
            {
                this.fromJson(option, strictMode);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public class _ExponentialTrendlineOverlayOption : _TrendlineOverlayOption, IExponentialTrendlineOverlayOption
    {
        // (type, literal type = "Exponential")
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get { return __type; }
            set
            {
                // Do nothing!
            }
        }

        // (forecast, optional, type = _TrendlineForecastOption)
        private ITrendlineForecastOption _forecast;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        public ITrendlineForecastOption forecast
        {
            get { return _forecast; }
            set
            {
                // Reference comparison: reassigning the same instance does nothing.
                if (_forecast != value)
                {
                    _forecast = value;
                }
            }
        }

        // (intercept, @optional, type = number)
        private double? _intercept;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_InterceptValidator), true)]
        public double? intercept
        {
            get { return _intercept; }
            set
            {
                // As with period, the stored value is the one the validator returns.
                value = new _InterceptValidator(false).validate(value, "intercept", this);
                if (_intercept != value)
                {
                    _intercept = value;
                }
            }
        }

        public _ExponentialTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "Exponential";
            _forecast = null;
            _intercept = null;
            if (option.HasValue)
            {
                this.fromJson(option, strictMode);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public static class Extensions
    {
        /// <summary>
        /// Serializes through one default converter, with all four serializer settings false.
        /// </summary>
        public static string ToJson(this IDvOption dvOption)
        {
            List<IJsonSerializerConverter> converters = new List<IJsonSerializerConverter>()
            {
                _DefaultOptionJsonSerializerConverter._defaultConverter
            };
            using (_JsonWriter writer = new _JsonWriter())
            {
                _JsonSerializer serializer = new _JsonSerializer(new _JsonSerializerSettings(false, false, false, false), converters);
                serializer._serialize(writer, dvOption);
                // The text is read inside the using block, before the writer is disposed.
                return writer.ToString();
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public class _FieldsValueEncodingOption : _ValueEncodingOption, IFieldsValueEncodingOption
    {
        // (field, type = string)
        private string _field;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string field
        {
            get { return this._field; }
            set
            {
                if (this._field != value)
                {
                    this._field = value;
                }
            }
        }

        // (label, type = string)
        private string _label;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string label
        {
            get { return this._label; }
            set
            {
                if (this._label != value)
                {
                    this._label = value;
                }
            }
        }

        // (aggregate, @optional, type = Aggregate)
        private Aggregate? _aggregate;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get { return this._aggregate; }
            set
            {
                if (this._aggregate != value)
                {
                    this._aggregate = value;
                }
            }
        }

        // (excludeNulls, @optional, type = boolean)
        private bool _excludeNulls;
        /// <summary>
        /// Has no null converter and is a non-nullable bool, so it stays false unless the JSON
        /// supplies a boolean.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool excludeNulls
        {
            get { return _excludeNulls; }
            set
            {
                if (_excludeNulls != value)
                {
                    _excludeNulls = value;
                }
            }
        }

        // (sort, @optional, type = SortEncodingOption[])
        private List<ISortEncodingOption> _sort;
        /// <summary>
        /// One converter is listed for each JSON shape the sort may take: array, string, number,
        /// object or null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArraySortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<ISortEncodingOption> sort
        {
            get { return _sort; }
            set
            {
                if (_sort != value)
                {
                    _sort = value;
                }
            }
        }

        // (filter, @optional, type = FilterEncodingOption)
        private IFilterEncodingOption _filter;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
        public IFilterEncodingOption filter
        {
            get { return _filter; }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                }
            }
        }

        /// <summary>
        /// Every field is reset to its default before fromJson runs, so JSON values overwrite them
        /// and are not themselves overwritten.
        /// </summary>
        public _FieldsValueEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _field = null;
            _label = null;
            _aggregate = null;
            _excludeNulls = false;
            _sort = null;
            _filter = null;
            if (option.HasValue)
            {
                this.fromJson(option, strictMode);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public class _FilterConditionsEncodingOption : _FilterEncodingOption, IFilterConditionsEncodingOption
    {
        // (conditions, type = FilterEncodingOption[])
        private List<IFilterEncodingOption> _conditions;
        /// <summary>
        /// The conditions are a list of filter options, so conditions can be nested.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayFilterEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<IFilterEncodingOption> conditions
        {
            get { return _conditions; }
            set
            {
                if (_conditions != value)
                {
                    _conditions = value;
                }
            }
        }

        /// <summary>
        /// Passes null to _FilterEncodingOption, whose own option check then skips fromJson. The
        /// JSON is read once, here, after _conditions is defaulted.
        /// </summary>
        public _FilterConditionsEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _conditions = null;
            if (option.HasValue)
            {
                this.fromJson(option, strictMode);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _FilterEncodingOption : _EncodingOption, IFilterEncodingOption
    {
        // (operate, @optional, type = string)
        private string _operate;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string operate
        {
            get { return _operate; }
            set
            {
                if (_operate != value)
                {
                    _operate = value;
                }
            }
        }

        /// <summary>
        /// Abstract, but it still reads JSON when given an option. The subclass shown passes null,
        /// so here the reading happens in the subclass.
        /// </summary>
        public _FilterEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _operate = null;
            if (option.HasValue)
            {
                this.fromJson(option, strictMode);
            }
        }
    }
}
