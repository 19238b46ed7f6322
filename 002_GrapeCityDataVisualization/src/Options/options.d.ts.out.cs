// Copies kept out of the build, moved unchanged from options.d.ts.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option object holding a single number, space, which starts at 0 and may be filled from JSON.
    /// </summary>
    public class _PointSpacePolicyPluginArgumentsOption : global::GrapeCity.DataVisualization.Options._Option, global::GrapeCity.DataVisualization.Options.IPointSpacePolicyPluginArgumentsOption
    {
        private double _space;
        /// <summary>
        /// The attribute names the converter the JSON reader may use for this number.
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        public double space
        {
            get
            {
                return this._space;
            }
            set
            {
                // The value is stored only when it differs from the current one.
                if (this._space != (value))
                    this._space = value;
            }
        }

        /// <summary>
        /// The base is given no JSON, so it reads nothing. The defaults are set in this body, which
        /// runs after the base constructor. Only then is the JSON applied. If the base read the
        /// JSON, the assignments below would reset what it had read. With no JSON the object keeps
        /// space = 0.
        /// </summary>
        public _PointSpacePolicyPluginArgumentsOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            this._space = 0;
            if (option != null)
                _Option.initFromJson(this, option, strictMode);
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option for a polynomial trendline overlay: its order, an optional intercept, an optional
    /// forecast, and a type that stays fixed.
    /// </summary>
    public class _PolynomialTrendlineOverlayOption : global::GrapeCity.DataVisualization.Options._TrendlineOverlayOption, global::GrapeCity.DataVisualization.Options.IPolynomialTrendlineOverlayOption
    {
        private double _order;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonIntegerConverter), true)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._NumberValidator), false, 2, 6, true, true)]
        public double order
        {
            get
            {
                return this._order;
            }
            set
            {
                // Every assignment goes through a _NumberValidator built with the bounds 2 and 6,
                // matching the Validator attribute above. What validate returns is what gets
                // stored. The constructor writes _order directly, so its default of 0 never passes
                // through here.
                value = new global::GrapeCity.DataVisualization.Chart._NumberValidator(false != false, 2, 6, true != false, true != false)
                    .validate(value, "order", this);
                if (this._order != (value))
                    this._order = value;
            }
        }

        /// <summary>
        /// Null means no intercept is set. The two converter attributes let the JSON give either a
        /// number or null.
        /// </summary>
        private double? _intercept;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public double? intercept
        {
            get
            {
                return this._intercept;
            }
            set
            {
                if (this._intercept != (value))
                    this._intercept = value;
            }
        }

        private global::GrapeCity.DataVisualization.Options.ITrendlineForecastOption _forecast;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        public global::GrapeCity.DataVisualization.Options.ITrendlineForecastOption forecast
        {
            get
            {
                return this._forecast;
            }
            set
            {
                // Forecast options are compared by reference, not by content. A different object
                // with equal settings still replaces the stored one.
                if (!ReferenceEquals(this._forecast, (value)))
                    this._forecast = value;
            }
        }

        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public override string type
        {
            get
            {
                return this.__type;
            }
            // The setter discards its value, so an assignment through type leaves it unchanged.
            // The getter keeps returning what the constructor put in __type.
            set
            {
            }
        }

        /// <summary>
        /// Follows the same order as the other option constructors here. The base gets no JSON. The
        /// type name and defaults are set directly on the fields. Then initFromJson applies the
        /// given JSON, if any.
        /// </summary>
        public _PolynomialTrendlineOverlayOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            this.__type = "polynomialTrendline";
            this._order = 0;
            this._intercept = default(double?);
            this._forecast = null;
            if (option != null)
                _Option.initFromJson(this, option, strictMode);
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option for a power trendline overlay. Apart from its fixed type, it holds only an optional
    /// forecast.
    /// </summary>
    public class _PowerTrendlineOverlayOption : global::GrapeCity.DataVisualization.Options._TrendlineOverlayOption, global::GrapeCity.DataVisualization.Options.IPowerTrendlineOverlayOption
    {
        private global::GrapeCity.DataVisualization.Options.ITrendlineForecastOption _forecast;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        public global::GrapeCity.DataVisualization.Options.ITrendlineForecastOption forecast
        {
            get
            {
                return this._forecast;
            }
            set
            {
                if (!ReferenceEquals(this._forecast, (value)))
                    this._forecast = value;
            }
        }

        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public override string type
        {
            get
            {
                return this.__type;
            }
            set
            {
            }
        }

        /// <summary>
        /// The type is fixed to "powerTrendline" before any JSON is read. The type setter ignores
        /// input, so the JSON cannot change it through that property.
        /// </summary>
        public _PowerTrendlineOverlayOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            this.__type = "powerTrendline";
            this._forecast = null;
            if (option != null)
                _Option.initFromJson(this, option, strictMode);
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Describes one aggregate in a query: the data field, the aggregate applied to it, and a key
    /// for the aggregated value.
    /// </summary>
    public class _QueryAggregateOption : global::GrapeCity.DataVisualization.Options.IQueryAggregateOption
    {
        private Aggregate _aggregate;
        public Aggregate aggregate
        {
            get
            {
                return this._aggregate;
            }
            private set
            {
                this._aggregate = value;
            }
        }

        private string _aggregateValueKey;
        public string aggregateValueKey
        {
            get
            {
                return this._aggregateValueKey;
            }
            private set
            {
                this._aggregateValueKey = value;
            }
        }

        /// <summary>
        /// aggregateValueKey is built once, from the field and aggregate passed in, by
        /// _QueryUtility._buildAggregateFieldKey. Both properties have private setters, so the key
        /// stays tied to the pair given here.
        /// </summary>
        public _QueryAggregateOption(global::GrapeCity.DataVisualization.Chart.IDataField dataField, Aggregate aggregate)
        {
            this._dataField = dataField;
            this.aggregate = aggregate;
            this.aggregateValueKey = (global::GrapeCity.DataVisualization.Chart._QueryUtility._buildAggregateFieldKey(dataField, aggregate));
        }

        private global::GrapeCity.DataVisualization.Chart.IDataField _dataField;
        public string _getDataFieldName()
        {
            // The name is read from the field on each call, not stored. A null field makes this
            // call fail.
            return this._dataField._getName();
        }
        public global::GrapeCity.DataVisualization.Chart.IDataField _getDataField()
        {
            return this._dataField;
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Describes one sort in a query: the sort definition and a fallback data field.
    /// </summary>
    public class _QueryOrderByOption : global::GrapeCity.DataVisualization.Options.IQueryOrderByOption
    {
        private global::GrapeCity.DataVisualization.Chart.ISortDefinition _sortDefinition;
        public global::GrapeCity.DataVisualization.Chart.ISortDefinition sortDefinition
        {
            get
            {
                return this._sortDefinition;
            }
            private set
            {
                this._sortDefinition = value;
            }
        }

        public _QueryOrderByOption(global::GrapeCity.DataVisualization.Chart.ISortDefinition sortDefinition, global::GrapeCity.DataVisualization.Chart.IDataField dataField)
        {
            this.sortDefinition = sortDefinition;
            this._dataField = dataField;
        }

        public bool _isAscending()
        {
            // The direction comes straight from the sort definition, so this needs a non-null
            // definition.
            return sortDefinition._isAscending;
        }

        private global::GrapeCity.DataVisualization.Chart.IDataField _dataField;
        public string _getDataFieldName()
        {
            // Goes through _getDataField, so the name follows the same choice of field described
            // there.
            return this._getDataField()._getName();
        }
        /// <summary>
        /// A field sort definition carries its own field, and that field is preferred. Only other
        /// kinds of sort definition fall back to the field passed to the constructor.
        /// </summary>
        public global::GrapeCity.DataVisualization.Chart.IDataField _getDataField()
        {
            if (this.sortDefinition is global::GrapeCity.DataVisualization.Chart.IFieldSortDefinition)
                return ((global::GrapeCity.DataVisualization.Chart.IFieldSortDefinition)(this.sortDefinition))._dataField;
            return this._dataField;
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Describes one selected field in a query. It only wraps the field and reads its name.
    /// </summary>
    public class _QuerySelectOption : global::GrapeCity.DataVisualization.Options.IQuerySelectOption
    {
        public _QuerySelectOption(global::GrapeCity.DataVisualization.Chart.IDataField dataField)
        {
            this._dataField = dataField;
        }

        private global::GrapeCity.DataVisualization.Chart.IDataField _dataField;
        public string _getDataFieldName()
        {
            return this._dataField._getName();
        }
        public global::GrapeCity.DataVisualization.Chart.IDataField _getDataField()
        {
            return this._dataField;
        }
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option holding a nullable radius for a radial cartesian layout. Null is its default.
    /// </summary>
    public class _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption : global::GrapeCity.DataVisualization.Options._Option, global::GrapeCity.DataVisualization.Options.IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption
    {
        private double? _radius;
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 0, 1, true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public double? radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                // Every assignment passes through a _NumberOrNullValidator built with the bounds 0
                // and 1, matching the Validator attribute. Its result is what gets stored.
                value = new global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true != false, 0, 1, true != false, false != false, false != false, false != false)
                    .validate(value, "radius", this);
                if (this._radius != (value))
                    this._radius = value;
            }
        }

        /// <summary>
        /// _radius is set directly, so the null default skips the validator. JSON values arrive
        /// afterwards through initFromJson.
        /// </summary>
        public _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            this._radius = default(double?);
            if (option != null)
                _Option.initFromJson(this, option, strictMode);
        }

    }
}
