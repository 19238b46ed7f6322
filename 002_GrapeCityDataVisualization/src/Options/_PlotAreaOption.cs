/*
 * Holds the settings for one chart plot area: grid row and column, axes, legends, several styles,
 * padding, coordinate systems, plugins, plot margins and a minimum inner size. Attributes on each
 * property name the JSON converters and, for some, a validator. The constructor resets every
 * backing field and then passes this instance and the optional JsonElement to JsonOption.to. The
 * row, column and plotsMargin setters run a validator before storing; the other setters store the
 * value directly. queryInterface returns this object for exactly two interface names.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _PlotAreaOption : _Option, IPlotAreaOption, IOption, IPlotAreaCustomOption, IQueryInterface
    {
        /// <summary>
        /// The base constructor receives null instead of option, so the JSON is applied only at the
        /// end of this constructor, after every default below has been set.
        /// </summary>
        public _PlotAreaOption(JsonElement? option = default, bool? strictMode = default) : base(null, strictMode)
        {
            _row = null;
            _column = null;
            _axes = null;
            _legend = null;
            _legends = null;
            _plotAreaStyle = null;
            _innerPlotAreaStyle = null;
            _padding = null;
            _style = null;
            _textStyle = null;
            // Only coordinateSystems starts as an empty list; every other field starts null, so
            // callers must expect null from those getters on a fresh instance.
            _coordinateSystems = new List<ICoordinateSystemOption>();
            _plugins = null;
            _plotsMargin = null;
            _innerMinSize = null;

            // Without a JsonElement the object keeps the defaults above, for example row null and
            // an empty coordinateSystems list; strictMode is forwarded to JsonOption.to as given.
            if (option != null)
                JsonOption.to(this, option, strictMode);
        }

        private int? _row;
        /// <summary>
        /// The validator attribute's arguments match the ones the setter passes to the validator it
        /// builds, so the attribute and the setter apply the same settings.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_IntegerOrNullValidator), true, null, 0, null)]
        public int? row
        {
            get { return _row; }
            set
            {
                // The setter stores whatever the validator returns, not the raw incoming value,
                // and it builds a new validator on every assignment.
                value = new _IntegerOrNullValidator(true, null, 0, null, false).validate(value, "row", this);
                // Nullable int comparison: null against null, or 3 against 3, counts as equal and
                // skips the write.
                if (_row != value)
                {
                    _row = value;
                }
            }
        }

        private int? _column;
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_IntegerOrNullValidator), true, null, 0, null)]
        public int? column
        {
            get { return _column; }
            set
            {
                // Same validation as row, reported under the name "column".
                value = new _IntegerOrNullValidator(true, null, 0, null, false).validate(value, "column", this);
                if (_column != value)
                {
                    _column = value;
                }
            }
        }

        private List<IAxisOption> _axes;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, nameof(_AxisOption))]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, nameof(_AxisOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<IAxisOption> axes
        {
            get { return _axes; }
            set
            {
                // Interface and list comparisons here are by reference, so assigning the same list
                // again does nothing; the caller's list object itself is kept, and later edits to
                // it show through this property.
                if (_axes != value)
                {
                    _axes = value;
                }
            }
        }

        private IGlobalLegendOption _legend;
        /// <summary>
        /// Unlike axes and legends, this property's converters take false as their second argument.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_GlobalLegendOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IGlobalLegendOption legend
        {
            get { return _legend; }
            set
            {
                if (_legend != value)
                {
                    _legend = value;
                }
            }
        }

        private List<ILegendOption> _legends;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, nameof(_LegendOption))]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, nameof(_LegendOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<ILegendOption> legends
        {
            get { return _legends; }
            set
            {
                if (_legends != value)
                {
                    _legends = value;
                }
            }
        }

        private IStyleOption _plotAreaStyle;
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public IStyleOption plotAreaStyle
        {
            get { return _plotAreaStyle; }
            set
            {
                if (_plotAreaStyle != value)
                {
                    _plotAreaStyle = value;
                }
            }
        }

        private IStyleOption _innerPlotAreaStyle;
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public IStyleOption innerPlotAreaStyle
        {
            get { return _innerPlotAreaStyle; }
            set
            {
                if (_innerPlotAreaStyle != value)
                {
                    _innerPlotAreaStyle = value;
                }
            }
        }

        private IPaddingOption _padding;
        /// <summary>
        /// padding accepts four converter kinds, more than most properties here.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_PaddingOption), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IPaddingOption padding
        {
            get { return _padding; }
            set
            {
                if (_padding != value)
                {
                    _padding = value;
                }
            }
        }

        private IStyleOption _style;
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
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

        private ITextStyleOption _textStyle;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_TextStyleOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public ITextStyleOption textStyle
        {
            get { return _textStyle; }
            set
            {
                if (_textStyle != value)
                {
                    _textStyle = value;
                }
            }
        }

        private List<ICoordinateSystemOption> _coordinateSystems;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, nameof(_CoordinateSystemOption))]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, nameof(_CoordinateSystemOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<ICoordinateSystemOption> coordinateSystems
        {
            get { return _coordinateSystems; }
            set
            {
                // Makes sure a list exists before the null substitution below uses it.
                if (_coordinateSystems == null)
                    _coordinateSystems = new List<ICoordinateSystemOption>();

                // Assigning null does not clear the property: it keeps the current list. If the
                // list holds two entries and null is assigned, value becomes that same list, the
                // comparison finds no change, and both entries remain. Because the constructor and
                // this setter only ever store non-null lists, the getter does not return null.
                if (value == null)
                    value = _coordinateSystems;

                if (_coordinateSystems != value)
                {
                    _coordinateSystems = value;
                }
            }
        }

        private List<IConfigPluginOption> _plugins;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, nameof(_ConfigPluginOption))]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, nameof(_ConfigPluginOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<IConfigPluginOption> plugins
        {
            get { return _plugins; }
            set
            {
                if (_plugins != value)
                {
                    _plugins = value;
                }
            }
        }

        private IMarginOption _plotsMargin;
        /// <summary>
        /// The string margin converter takes an extra false argument, unlike the string padding
        /// converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_MarginOption), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberMarginOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringMarginOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_PlotsMarginValidator), false)]
        public IMarginOption plotsMargin
        {
            get { return _plotsMargin; }
            set
            {
                // The validated result is what reaches the field, and the validator also receives
                // this instance along with the property name.
                value = new _PlotsMarginValidator(false).validate(value, "plotsMargin", this);

                // Writes when the field is still null or the validated value is a different
                // reference; assigning the same margin object again leaves the field as it is.
                if (_plotsMargin == null || _plotsMargin != value)
                {
                    _plotsMargin = value;
                }
            }
        }

        private ISizeOption _innerMinSize;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_SizeOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public ISizeOption innerMinSize
        {
            get { return _innerMinSize; }
            set
            {
                if (_innerMinSize != value)
                {
                    _innerMinSize = value;
                }
            }
        }

        /// <summary>
        /// Exposes this object through the IQueryInterface lookup.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // The comparison is ordinal and case-sensitive, so "plotAreaOption" or
            // "iPlotAreaOption" return this instance, while "PlotAreaOption" or an empty name
            // return null.
            if (name != "plotAreaOption" && name != "iPlotAreaOption")
                return null;

            return this;
        }
    }
}
