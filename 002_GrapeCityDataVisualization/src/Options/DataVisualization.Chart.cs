/*
 * Holds the configuration of one plot area in a chart: a grid position, axes, legends, styles,
 * padding, margins, coordinate systems and plugins. Every value lives in a private field behind a
 * property, and the JSON converter and validator attributes on each property describe how it is
 * read. Only row, column and plotsMargin run a validator inside their setters. The other setters
 * store the new value only when it differs by reference. The constructor first resets every field
 * to a default and only then applies an optional JsonElement, and queryInterface returns the
 * instance for two fixed names.
 */
namespace GrapeCity.DataVisualization.Options {
    public class _PlotAreaOption : _Option, IPlotAreaOption, IOption, IPlotAreaCustomOption, GrapeCity.DataVisualization.Chart.IQueryInterface
    {
        /// <summary>
        /// Nullable grid position; null means no row was set, and the constructor starts it at
        /// null.
        /// </summary>
        private int? _row;

        private int? _column;

        /// <summary>
        /// Starts as null, not as an empty list, so code that reads axes must handle null; the same
        /// holds for legends and plugins.
        /// </summary>
        private System.Collections.Generic.List<IAxisOption> _axes;

        private IGlobalLegendOption _legend;

        private System.Collections.Generic.List<ILegendOption> _legends;

        private IStyleOption _plotAreaStyle;

        private IStyleOption _innerPlotAreaStyle;

        private IPaddingOption _padding;

        private IStyleOption _style;

        private ITextStyleOption _textStyle;

        /// <summary>
        /// Unlike the other list fields, this one starts as an empty list, and its setter never
        /// leaves it null.
        /// </summary>
        private System.Collections.Generic.List<ICoordinateSystemOption> _coordinateSystems;

        private System.Collections.Generic.List<IConfigPluginOption> _plugins;

        private IMarginOption _plotsMargin;

        private ISizeOption _innerMinSize;

        /// <summary>
        /// The Validator attribute arguments match the first four arguments the setter passes when
        /// it builds the validator, so a change to one place should be made in the other as well.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonIntegerConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._IntegerOrNullValidator), new object[] { true, null, 0, null })]
        public int? row
        {
            get
            {
                return _row;
            }
            set
            {
                // The stored value is whatever the validator returns, not the raw argument; the
                // validator also receives this instance and a name string.
                value = new GrapeCity.DataVisualization.Chart._IntegerOrNullValidator(true, null, 0, null, false).validate(value, dq.j("", 61116), this);
                // Nullable comparison: null then 3 differ, so 3 is stored; 3 then 3 do not differ,
                // so the write is skipped; the field ends the same either way.
                if (_row != value)
                {
                    _row = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonIntegerConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._IntegerOrNullValidator), new object[] { true, null, 0, null })]
        public int? column
        {
            get
            {
                return _column;
            }
            set
            {
                // Same validation as row, with a different name string; the validator's result
                // replaces value before the comparison below.
                value = new GrapeCity.DataVisualization.Chart._IntegerOrNullValidator(true, null, 0, null, false).validate(value, dq.j("", 62906), this);
                if (_column != value)
                {
                    _column = value;
                }
            }
        }

        /// <summary>
        /// Each list property carries an array converter, a null converter and an object-array
        /// converter, and all of them take the same element type string, so changing the element
        /// type means updating all three.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), new object[] { true, "_AxisOption" })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), new object[] { true, "_AxisOption" })]
        public System.Collections.Generic.List<IAxisOption> axes
        {
            get
            {
                return _axes;
            }
            set
            {
                // The check compares references only, so a new list with identical items still
                // replaces the old one, while adding to the current list in place never reaches
                // this setter.
                if (((object)(_axes)) != ((object)(value)))
                {
                    _axes = value;
                }
            }
        }

        /// <summary>
        /// The single legend and the legends list are separate fields; setting one does not clear
        /// or update the other.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), new object[] { false, "_GlobalLegendOption" })]
        public IGlobalLegendOption legend
        {
            get
            {
                return _legend;
            }
            set
            {
                if (((object)(_legend)) != ((object)(value)))
                {
                    _legend = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), new object[] { true, "_LegendOption" })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), new object[] { true, "_LegendOption" })]
        public System.Collections.Generic.List<ILegendOption> legends
        {
            get
            {
                return _legends;
            }
            set
            {
                if (((object)(_legends)) != ((object)(value)))
                {
                    _legends = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption plotAreaStyle
        {
            get
            {
                return _plotAreaStyle;
            }
            set
            {
                if (((object)(_plotAreaStyle)) != ((object)(value)))
                {
                    _plotAreaStyle = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption innerPlotAreaStyle
        {
            get
            {
                return _innerPlotAreaStyle;
            }
            set
            {
                if (((object)(_innerPlotAreaStyle)) != ((object)(value)))
                {
                    _innerPlotAreaStyle = value;
                }
            }
        }

        /// <summary>
        /// Padding carries four converters, two more than the style properties, so several JSON
        /// shapes are covered by its attribute set.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), new object[] { false, "_PaddingOption", true })]
        public IPaddingOption padding
        {
            get
            {
                return _padding;
            }
            set
            {
                if (((object)(_padding)) != ((object)(value)))
                {
                    _padding = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption style
        {
            get
            {
                return this._style;
            }
            set
            {
                if (((object)(this._style)) != ((object)(value)))
                {
                    this._style = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
        public ITextStyleOption textStyle
        {
            get
            {
                return this._textStyle;
            }
            set
            {
                if (((object)(this._textStyle)) != ((object)(value)))
                {
                    this._textStyle = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), new object[] { true, "_CoordinateSystemOption" })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), new object[] { true, "_CoordinateSystemOption" })]
        public System.Collections.Generic.List<ICoordinateSystemOption> coordinateSystems
        {
            get
            {
                return _coordinateSystems;
            }
            set
            {
                // Before the incoming value is looked at, a null field is replaced by an empty
                // list.
                if (((object)(_coordinateSystems)) == null)
                {
                    _coordinateSystems = new System.Collections.Generic.List<ICoordinateSystemOption>();
                }

                // A null value is ignored: setting null on a populated list leaves it unchanged,
                // and setting null while the field is null leaves the empty list from the previous
                // step.
                if (((object)(value)) != null && ((object)(_coordinateSystems)) != ((object)(value)))
                {
                    _coordinateSystems = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), new object[] { true, "_ConfigPluginOption" })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { true })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), new object[] { true, "_ConfigPluginOption" })]
        public System.Collections.Generic.List<IConfigPluginOption> plugins
        {
            get
            {
                return this._plugins;
            }
            set
            {
                if (((object)(this._plugins)) != ((object)(value)))
                {
                    this._plugins = value;
                }
            }
        }

        /// <summary>
        /// Apart from row and column, this is the only property with a Validator attribute; its
        /// false argument matches the one the setter passes.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringMarginOptionConverter), new object[] { false, false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberMarginOptionConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), new object[] { false, "_MarginOption", true })]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._PlotsMarginValidator), new object[] { false })]
        public IMarginOption plotsMargin
        {
            get
            {
                return _plotsMargin;
            }
            set
            {
                // The validator's output replaces the incoming margin before anything is stored,
                // so the field may hold a different object than the caller passed.
                value = new GrapeCity.DataVisualization.Chart._PlotsMarginValidator(false).validate(value, dq.j("", 61192), this);
                // Besides a reference change, this also assigns when the field is null; if both
                // are null it writes null again, so the result matches a plain reference check.
                if (((object)(_plotsMargin)) == null || ((object)(_plotsMargin)) != ((object)(value)))
                {
                    _plotsMargin = value;
                }
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), new object[] { false })]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), new object[] { false, "_SizeOption" })]
        public ISizeOption innerMinSize
        {
            get
            {
                return _innerMinSize;
            }
            set
            {
                if (((object)(_innerMinSize)) != ((object)(value)))
                {
                    _innerMinSize = value;
                }
            }
        }

        /// <summary>
        /// The base constructor receives default instead of the option, so the JsonElement is
        /// handled only by this constructor, after the fields below are set.
        /// </summary>
        public _PlotAreaOption(System.Nullable<System.Text.Json.JsonElement> option = default, bool? strictMode = default) : base(default, strictMode)
        {
            // Every field gets an explicit starting value here, so the state seen by the option
            // step below does not depend on field initializers.
            _row = default;
            _column = default;
            _axes = null;
            _legend = null;
            _legends = null;
            _plotAreaStyle = null;
            _innerPlotAreaStyle = null;
            _padding = null;
            this._style = null;
            this._textStyle = null;
            // Starting with an empty list keeps coordinateSystems non-null from construction on,
            // matching what its setter enforces.
            _coordinateSystems = new System.Collections.Generic.List<ICoordinateSystemOption>();
            this._plugins = null;
            _plotsMargin = null;
            _innerMinSize = null;
            // Without a JsonElement the instance keeps the defaults above; with one, it is applied
            // only after all fields are reset, so none of the assignments above run after it.
            if (option.HasValue)
            {
                d.a<_PlotAreaOption>(this, option, strictMode);
            }
        }

        /// <summary>
        /// Returns this instance when the name matches either of two fixed strings, and returns
        /// null for any other name, so callers must check the result for null.
        /// </summary>
        public GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(string name)
        {
            // String == compares by value, so a name built at run time matches as long as its
            // characters are equal.
            if (name == dq.j("", 61868) || name == dq.j("", 62366))
            {
                return this;
            }

            // Every name that does not match either string ends here, so this method never returns
            // any object other than this instance.
            return null;
        }
    }
}
