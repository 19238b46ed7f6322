/*
 * Defines chart option classes that are filled from JSON. Each constructor first resets its
 * backing fields to fixed defaults and then, only when a JsonElement is supplied, passes itself,
 * the element and the strictMode flag to JsonOption.to. Public properties wrap private fields and
 * carry _JsonDeserializerConverter attributes naming the converters tied to each property, and a
 * few also carry a Validator attribute. The setters of palette, shapes, plotAreas and plots run
 * the incoming value through a new validator and store its result. The other setters store the
 * value unchanged. _ConfigOption groups header, footer, palette, plot areas, legend, selection
 * styling, padding, shapes and plugins, while the remaining classes hold plugin entries, content
 * encoding and coordinate system settings.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    /// <summary>
    /// Configuration root whose properties are nested option interfaces, lists of option
    /// interfaces, or the SelectionMode enum; every field starts null except _selectionMode, which
    /// starts at SelectionMode.None.
    /// </summary>
    public class _ConfigOption : _Option, IConfigOption, IOption {
        
        private IHeaderOption _header;
        
        private IFooterOption _footer;
        
        private System.Collections.Generic.List<IPaletteItemOption> _palette;
        
        private System.Collections.Generic.List<IPlotAreaOption> _plotAreas;
        
        private IPlotAreaLayoutOption _plotAreaLayout;
        
        private IStyleOption _dvStyle;
        
        private IGlobalLegendOption _legend;
        
        /// <summary>
        /// Held as a plain enum rather than a nullable one, so "not set" cannot be told apart from
        /// SelectionMode.None once the constructor has run.
        /// </summary>
        private SelectionMode _selectionMode;
        
        private ISelectionStyleOption _selectedStyle;
        
        private ISelectionStyleOption _unselectedStyle;
        
        private ITextStyleOption _selectedTextStyle;
        
        private ITextStyleOption _unselectedTextStyle;
        
        private IStyleOption _style;
        
        private ITextStyleOption _textStyle;
        
        private IBarOption _bar;
        
        private IPaddingOption _padding;
        
        private System.Collections.Generic.List<ISymbolItemOption> _shapes;
        
        private System.Collections.Generic.List<IConfigPluginOption> _plugins;
        
        /// <summary>
        /// Both converters pass false as their second argument, as do most single-object properties
        /// here; dvStyle and style pass true instead, so keep that flag when copying this pattern
        /// to a new property.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BarOption")]
        public IBarOption bar {
            get {
                return _bar;
            }
            set {
                if ((_bar != value)) {
                    _bar = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_HeaderOption")]
        public IHeaderOption header {
            get {
                return this._header;
            }
            set {
                if ((this._header != value)) {
                    this._header = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_FooterOption")]
        public IFooterOption footer {
            get {
                return this._footer;
            }
            set {
                if ((this._footer != value)) {
                    this._footer = value;
                }
            }
        }
        
        /// <summary>
        /// This property lists six converters, one per converter type named after a JSON value
        /// kind, so a palette may arrive in several shapes; all of them pass true, matching the
        /// list-valued properties below.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanPaletteItemOptionArrayConverter), true)]
        [Validator(typeof(_PaletteItemOptionsValidator), false)]
        public System.Collections.Generic.List<IPaletteItemOption> palette {
            get {
                return this._palette;
            }
            set {
                // The validator runs before the equality check, so the stored list is whatever
                // validate returns, not necessarily the caller's instance; "palette" is the
                // property name handed to the validator, together with this owning option.
                value = new _PaletteItemOptionsValidator(false).validate(value, "palette", this);
                // For lists and interface types != compares references, so assigning an equal but
                // distinct list still replaces the field; assigning the same instance is a no-op.
                if ((this._palette != value)) {
                    this._palette = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonArraySymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_SymbolShapesValidator), false)]
        public System.Collections.Generic.List<ISymbolItemOption> shapes {
            get {
                return _shapes;
            }
            set {
                // Same pattern as palette: a new _SymbolShapesValidator built with false filters
                // the value, and its return is what gets stored.
                value = new _SymbolShapesValidator(false).validate(value, "shapes", this);
                if ((_shapes != value)) {
                    _shapes = value;
                }
            }
        }
        
        /// <summary>
        /// The array and object converters both name "_PlotAreaOption" as the element type, so a
        /// single object and an array of objects are both accepted forms for this list.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotAreaOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotAreaOption")]
        [Validator(typeof(_PlotAreasValidator), true)]
        public System.Collections.Generic.List<IPlotAreaOption> plotAreas {
            get {
                return this._plotAreas;
            }
            set {
                // Unlike palette and shapes, this validator is constructed with true, matching the
                // true in its Validator attribute; changing one without the other makes the
                // attribute and the setter disagree.
                value = new _PlotAreasValidator(true).validate(value, "plotAreas", this);
                if ((this._plotAreas != value)) {
                    this._plotAreas = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotAreaLayoutOption")]
        public IPlotAreaLayoutOption plotAreaLayout {
            get {
                return this._plotAreaLayout;
            }
            set {
                if ((this._plotAreaLayout != value)) {
                    this._plotAreaLayout = value;
                }
            }
        }
        
        /// <summary>
        /// The dvStyle and style properties use the dedicated _JsonObjectStyleOptionConverter
        /// instead of the generic object converter with a type name.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption dvStyle {
            get {
                return this._dvStyle;
            }
            set {
                if ((this._dvStyle != value)) {
                    this._dvStyle = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_GlobalLegendOption")]
        public IGlobalLegendOption legend {
            get {
                return this._legend;
            }
            set {
                if ((this._legend != value)) {
                    this._legend = value;
                }
            }
        }
        
        /// <summary>
        /// Only string and number enum converters are listed, with no null converter, which fits a
        /// non-nullable enum property.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SelectionMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SelectionMode))]
        public SelectionMode selectionMode {
            get {
                return _selectionMode;
            }
            set {
                if ((_selectionMode != value)) {
                    _selectionMode = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption selectedStyle {
            get {
                return _selectedStyle;
            }
            set {
                if ((_selectedStyle != value)) {
                    _selectedStyle = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption unselectedStyle {
            get {
                return _unselectedStyle;
            }
            set {
                if ((_unselectedStyle != value)) {
                    _unselectedStyle = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption selectedTextStyle {
            get {
                return _selectedTextStyle;
            }
            set {
                if ((_selectedTextStyle != value)) {
                    _selectedTextStyle = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption unselectedTextStyle {
            get {
                return _unselectedTextStyle;
            }
            set {
                if ((_unselectedTextStyle != value)) {
                    _unselectedTextStyle = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style {
            get {
                return this._style;
            }
            set {
                if ((this._style != value)) {
                    this._style = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle {
            get {
                return this._textStyle;
            }
            set {
                if ((this._textStyle != value)) {
                    this._textStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Padding accepts null, string, number or object input; the object converter takes a
        /// fourth true argument that the other object converters in this class do not pass.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding {
            get {
                return _padding;
            }
            set {
                if ((_padding != value)) {
                    _padding = value;
                }
            }
        }
        
        /// <summary>
        /// Plugins take the same array and object converter pair as plotAreas, naming
        /// "_ConfigPluginOption", but this setter runs no validator.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
        public System.Collections.Generic.List<IConfigPluginOption> plugins {
            get {
                return this._plugins;
            }
            set {
                if ((this._plugins != value)) {
                    this._plugins = value;
                }
            }
        }
        
        /// <summary>
        /// The JsonElement is not forwarded to the base constructor (null is passed); only
        /// strictMode reaches it, and the element is applied below after the fields are reset.
        /// </summary>
        public _ConfigOption(System.Nullable<JsonElement> option = null, System.Nullable<bool> strictMode = null) : 
                base(null, strictMode) {
            // These resets must come before JsonOption.to; moving them after it would overwrite
            // every value just read from JSON with null or None.
            this._header = null;
            this._footer = null;
            this._palette = null;
            this._plotAreas = null;
            this._plotAreaLayout = null;
            this._dvStyle = null;
            this._legend = null;
            // This is the one non-null default in this class; a JSON document without
            // selectionMode leaves it at None.
            this._selectionMode = SelectionMode.None;
            this._selectedStyle = null;
            this._unselectedStyle = null;
            this._selectedTextStyle = null;
            this._unselectedTextStyle = null;
            this._style = null;
            this._textStyle = null;
            this._bar = null;
            this._padding = null;
            this._shapes = null;
            this._plugins = null;
            // Without an element the object stays in its default state, which is how an empty
            // option is constructed.
            if ((option != null)) {
                // The fields above are written directly rather than through the setters, so the
                // validators run only for values assigned through the properties.
                JsonOption.to(this, option, strictMode);
            }
        }
    }
    
    /// <summary>
    /// Plugin entry holding two strings and an arbitrary nested option for its arguments, all null
    /// until JSON or a caller sets them.
    /// </summary>
    public class _ConfigPluginOption : _Option, IConfigPluginOption, IOption {
        
        private string _name;
        
        private string _type;
        
        private IOption _arguments;
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string name {
            get {
                return this._name;
            }
            set {
                if ((this._name != value)) {
                    this._name = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type {
            get {
                return this._type;
            }
            set {
                if ((this._type != value)) {
                    this._type = value;
                }
            }
        }
        
        /// <summary>
        /// Arguments are read with the generic "_Option" type name, so any object shape is held
        /// without a more specific option type.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_Option")]
        public IOption arguments {
            get {
                return _arguments;
            }
            set {
                if ((_arguments != value)) {
                    _arguments = value;
                }
            }
        }
        
        /// <summary>
        /// Follows the same reset-then-deserialize order as _ConfigOption, passing only strictMode
        /// to the base constructor.
        /// </summary>
        public _ConfigPluginOption(System.Nullable<JsonElement> option = null, System.Nullable<bool> strictMode = null) : 
                base(null, strictMode) {
            this._name = null;
            this._type = null;
            this._arguments = null;
            if ((option != null)) {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
    
    /// <summary>
    /// Derives from _EncodingOption rather than _Option and adds a nullable aggregate and an alias
    /// string on top of what the base holds.
    /// </summary>
    public class _ContentEncodingOption : _EncodingOption, IContentEncodingOption, IEncodingOption, IOption {
        
        private System.Nullable<Aggregate> _aggregate;
        
        private string _alias;
        
        /// <summary>
        /// Aggregate is nullable, so the null converter sits alongside the string and number enum
        /// converters, and an absent aggregate stays distinguishable from any enum value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public System.Nullable<Aggregate> aggregate {
            get {
                return this._aggregate;
            }
            set {
                // When nothing is stored yet, any value including null is accepted at once without
                // comparing.
                if ((this._aggregate.HasValue == false)) {
                    this._aggregate = value;
                    return;
                }
                // Comparing a plain Aggregate to a Nullable<Aggregate> is a lifted comparison, so
                // passing null while a value is stored counts as different and clears the field;
                // passing the same value leaves it untouched.
                if ((this._aggregate.GetValueOrDefault() != value)) {
                    this._aggregate = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string alias {
            get {
                return this._alias;
            }
            set {
                if ((this._alias != value)) {
                    this._alias = value;
                }
            }
        }
        
        /// <summary>
        /// Resets aggregate and alias to null before applying the element, in the same order as the
        /// other constructors.
        /// </summary>
        public _ContentEncodingOption(System.Nullable<JsonElement> option = null, System.Nullable<bool> strictMode = null) : 
                base(null, strictMode) {
            this._aggregate = null;
            this._alias = null;
            if ((option != null)) {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
    
    /// <summary>
    /// Layout wrapper with a single padding property; its converters mirror _ConfigOption.padding
    /// but use the coordinate-system padding converter types and "_CoordinateSystemPaddingOption".
    /// </summary>
    public class _CoordinateSystemLayoutOption : _Option, ICoordinateSystemLayoutOption, IOption {
        
        private IPaddingOption _padding;
        
        /// <summary>
        /// Null, string, number and object input are each accepted, with the object form again
        /// taking the extra true argument.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringCoordinateSystemPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberCoordinateSystemPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_CoordinateSystemPaddingOption", true)]
        public IPaddingOption padding {
            get {
                return _padding;
            }
            set {
                if ((_padding != value)) {
                    _padding = value;
                }
            }
        }
        
        public _CoordinateSystemLayoutOption(System.Nullable<JsonElement> option = null, System.Nullable<bool> strictMode = null) : 
                base(null, strictMode) {
            this._padding = null;
            if ((option != null)) {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
    
    /// <summary>
    /// Holds a list of plot names and a layout mode string for a coordinate system; plots starts as
    /// an empty list rather than null.
    /// </summary>
    public class _CoordinateSystemOption : _Option, ICoordinateSystemOption, IOption {
        
        private System.Collections.Generic.List<string> _plots;
        
        private string _layoutMode;
        
        /// <summary>
        /// The string converter takes "," as an argument, so besides an array of strings a single
        /// string form is accepted for this list.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
        [Validator(typeof(_NameArrayOptionValidator), false)]
        public System.Collections.Generic.List<string> plots {
            get {
                return this._plots;
            }
            set {
                // Values assigned through this setter go through _NameArrayOptionValidator built
                // with false, and its result is what gets stored.
                value = new _NameArrayOptionValidator(false).validate(value, "plots", this);
                if ((this._plots != value)) {
                    this._plots = value;
                }
            }
        }
        
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string layoutMode {
            get {
                return _layoutMode;
            }
            set {
                // A null current value or any differing string leads to the assignment; string !=
                // compares contents, so re-assigning an equal string changes nothing observable.
                if (((_layoutMode == null) 
                            || (_layoutMode != value))) {
                    _layoutMode = value;
                }
            }
        }
        
        public _CoordinateSystemOption(System.Nullable<JsonElement> option = null, System.Nullable<bool> strictMode = null) : 
                base(null, strictMode) {
            // The empty list is written straight to the field, bypassing the validator, so plots
            // reads as an empty list rather than null when the JSON element sets nothing for it.
            this._plots = new System.Collections.Generic.List<string>();
            this._layoutMode = null;
            if ((option != null)) {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
