/*
 * Holds the settings of a chart legend as nullable properties that JSON deserialization fills in.
 * The constructor resets every backing field and then, when a JsonElement is given, hands the
 * instance to JsonOption.to with the strict-mode flag. The converter attributes on each property
 * list the JSON shapes it accepts, such as null, a string, a number or an object. Some setters run
 * a validator or rebuild the list before storing, and the rest store the assigned value as given.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Implementing both ILegendOption and ILegendsOption lets one instance be used wherever either
    /// interface is expected; the _Option base receives null instead of the JSON in the constructor
    /// below.
    /// </summary>
    public class _LegendOption : _Option, ILegendOption, IOption, ILegendsOption {
        /// <summary>
        /// Backing fields for type and orientation, whose properties are declared further down the
        /// class.
        /// </summary>
        private LegendType? _type;
        private GrapeCity.DataVisualization.Chart.Orientation? _orientation;
        private IValueOption _itemSpace;
        /// <summary>
        /// itemSpace can be read from JSON null, a number, a string or an object, each through its
        /// own converter, and the Validator attribute names the same validator type that the setter
        /// uses.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelValidator), false)]
        public IValueOption itemSpace {
            get {
                return this._itemSpace;
            }
            set {
                // The assigned value is replaced by whatever
                // _ValueOptionWithPixelValidator.validate returns, with the property name and this
                // instance passed along, so the stored object need not be the one assigned.
                IValueOption newValue = new _ValueOptionWithPixelValidator(false).validate(value, "itemSpace", this);
                // The comparison is by reference and skips only storing the object the field
                // already holds, so it never blocks a real change.
                if (this._itemSpace != newValue) {
                    this._itemSpace = newValue;
                }
            }
        }

        private List<IMergeLegendTypeOption> _merge;
        /// <summary>
        /// merge accepts a JSON array, null, a string or an object; the object form goes through
        /// _JsonObjectOptionArrayConverter with the type name _MergeLegendTypeOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayMergeLegendTypeOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringMergeLegendTypeOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_MergeLegendTypeOption", true)]
        public List<IMergeLegendTypeOption> merge {
            get {
                return this._merge;
            }
            set {
                // Assigning the list instance already held does nothing, so that list is neither
                // rebuilt nor filtered again.
                if (this._merge != value) {
                    // Null clears the setting directly, without building an empty list.
                    if (value == null) {
                        this._merge = null;
                        return;
                    }
                    // A fresh list is stored instead of the caller's, so adding to or removing
                    // from the passed list later does not change this option.
                    List<IMergeLegendTypeOption> newValue = new List<IMergeLegendTypeOption>();
                    foreach (var item in value) {
                        // The lambda counts a kept entry as a duplicate only when both entries are
                        // non-null and share plotName and type; against a kept entry with plotName
                        // "A" and type X, an incoming ("A", X) matches while ("A", Y) does not. An
                        // item is pushed only when some returns false, and a null item never
                        // satisfies the lambda.
                        if (!newValue.some(existing => {
                            return (existing != null) && (item != null) && (existing.plotName == item.plotName) && (existing.type == item.type);
                        })) {
                            newValue.push(item);
                        }
                    }
                    this._merge = newValue;
                }
            }
        }

        private IMarginOption _margin;
        /// <summary>
        /// margin accepts null, a string, a number or an object, and the object form is read as
        /// _MarginOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringMarginOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberMarginOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_MarginOption", true)]
        public IMarginOption margin {
            get {
                return this._margin;
            }
            set {
                // The inequality test compares references and only skips storing the identical
                // object, so any value, null included, is stored without validation as the same
                // reference.
                if (this._margin != value) {
                    this._margin = value;
                }
            }
        }
        private IPaddingOption _groupPadding;
        /// <summary>
        /// groupPadding takes null, a string, a number or an object, with _PaddingOption as the
        /// object type.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption groupPadding {
            get {
                return this._groupPadding;
            }
            set {
                if (this._groupPadding != value) {
                    this._groupPadding = value;
                }
            }
        }
        private GrapeCity.DataVisualization.Chart.Orientation? _groupOrientation;
        /// <summary>
        /// An enum property may come from JSON as null, a string or a number, and each enum
        /// converter is given Orientation as the type to map to.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        public GrapeCity.DataVisualization.Chart.Orientation? groupOrientation {
            get {
                return this._groupOrientation;
            }
            set {
                // The condition is true unless the field already equals value, and in that case
                // storing would change nothing, so the field always ends up equal to value, null
                // included; the other nullable enum setters below behave the same way.
                if ((this._groupOrientation == null) || (this._groupOrientation != value)) {
                    this._groupOrientation = value;
                }
            }
        }
        private Nullable<double> _left;

        /// <summary>
        /// left is read from JSON null or a number, and the Validator attribute carries the same 0
        /// and 1 arguments that the setter passes to _NumberOrNullValidator.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0, 1)]
        public Nullable<double> left {
            get {
                return this._left;
            }
            set {
                // The assigned number, or null, is replaced by the result of
                // _NumberOrNullValidator.validate, built with true, 0 and 1 followed by four false
                // flags, and only that result is stored.
                Nullable<double> newValue = new _NumberOrNullValidator(true, 0, 1, false, false, false, false).validate(value, "left", this);
                // As with the enum setters, the field ends up equal to the validated value in
                // every case.
                if ((this._left == null) || (this._left != newValue)) {
                    this._left = newValue;
                }
            }
        }
        private Nullable<double> _top;

        /// <summary>
        /// top is handled exactly like left, with "top" as the name passed to the validator.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0, 1)]
        public Nullable<double> top {
            get {
                return this._top;
            }
            set {
                Nullable<double> newValue = new _NumberOrNullValidator(true, 0, 1, false, false, false, false).validate(value, "top", this);
                if ((this._top == null) || (this._top != newValue)) {
                    this._top = newValue;
                }
            }
        }
        private HAlign? _groupHAlign;
        /// <summary>
        /// groupHAlign takes null, a string or a number naming an HAlign value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign? groupHAlign {
            get {
                return this._groupHAlign;
            }
            set {
                if ((this._groupHAlign == null) || (this._groupHAlign != value)) {
                    this._groupHAlign = value;
                }
            }
        }
        /// <summary>
        /// groupVAlign accepts the same three shapes as groupHAlign, mapped to VAlign.
        /// </summary>
        private VAlign? _groupVAlign;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign? groupVAlign {
            get {
                return this._groupVAlign;
            }
            set {
                if ((this._groupVAlign == null) || (this._groupVAlign != value)) {
                    this._groupVAlign = value;
                }
            }
        }
        /// <summary>
        /// labelPosition and titlePosition both use the Position enum but are held in separate
        /// fields.
        /// </summary>
        private Position? _labelPosition;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Position))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Position))]
        public Position? labelPosition {
            get {
                return this._labelPosition;
            }
            set {
                if ((this._labelPosition == null) || (this._labelPosition != value)) {
                    this._labelPosition = value;
                }
            }
        }
        /// <summary>
        /// hAlign and vAlign have their own fields, apart from groupHAlign and groupVAlign, so
        /// setting one pair leaves the other untouched.
        /// </summary>
        private HAlign? _hAlign;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign? hAlign {
            get {
                return this._hAlign;
            }
            set {
                if ((this._hAlign == null) || (this._hAlign != value)) {
                    this._hAlign = value;
                }
            }
        }

        private VAlign? _vAlign;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign? vAlign {
            get {
                return this._vAlign;
            }
            set {
                if ((this._vAlign == null) || (this._vAlign != value)) {
                    this._vAlign = value;
                }
            }
        }
        private string _template;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string template {
            get {
                return this._template;
            }
            set {
                // A null assignment is ignored, so once a template string is stored it stays until
                // another non-null string replaces it; an empty string is still stored.
                if (value != null) {
                    this._template = value;
                }
            }
        }

        private List<ILegendItemOption> _items;
        /// <summary>
        /// items is read from a JSON array or a single object, both converted as _LegendItemOption,
        /// or from null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_LegendItemOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_LegendItemOption")]
        public List<ILegendItemOption> items {
            get {
                return this._items;
            }
            set {
                // The comparison is by reference and the assigned list is kept as is, so later
                // changes to that list show through this option; plugins behaves the same way.
                if (this._items != value) {
                    this._items = value;
                }
            }
        }
        /// <summary>
        /// Unlike the other enum settings, sortOrder is not nullable and has no null converter, so
        /// it always holds a SortOrder value, default(SortOrder) until set.
        /// </summary>
        private SortOrder _sortOrder;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SortOrder))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SortOrder))]
        public SortOrder sortOrder {
            get {
                return this._sortOrder;
            }
            set {
                if (this._sortOrder != value) {
                    this._sortOrder = value;
                }
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LegendType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LegendType))]
        public LegendType? type {
            get {
                return this._type;
            }
            set {
                if ((this._type == null) || (this._type != value)) {
                    this._type = value;
                }
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        public GrapeCity.DataVisualization.Chart.Orientation? orientation {
            get {
                return this._orientation;
            }
            set {
                if ((this._orientation == null) || (this._orientation != value)) {
                    this._orientation = value;
                }
            }
        }
        /// <summary>
        /// position uses LegendPosition, a different enum from the Position used by labelPosition
        /// and titlePosition.
        /// </summary>
        private LegendPosition? _position;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LegendPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LegendPosition))]
        public LegendPosition? position {
            get {
                return this._position;
            }
            set {
                if ((this._position == null) || (this._position != value)) {
                    this._position = value;
                }
            }
        }
        private string _title;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string title {
            get {
                return this._title;
            }
            set {
                // The string comparison is by value, and as with the enum setters the field always
                // ends up equal to value, so unlike template a null title is stored.
                if ((this._title == null) || (this._title != value)) {
                    this._title = value;
                }
            }
        }
        private Position? _titlePosition;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Position))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Position))]
        public Position? titlePosition {
            get {
                return this._titlePosition;
            }
            set {
                if ((this._titlePosition == null) || (this._titlePosition != value)) {
                    this._titlePosition = value;
                }
            }
        }

        /// <summary>
        /// style is read only from null or from an object converted as _LegendStyleOption; no
        /// string or number form is accepted.
        /// </summary>
        private ILegendStyleOption _style;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_LegendStyleOption")]
        public ILegendStyleOption style {
            get {
                return this._style;
            }
            set {
                if (this._style != value) {
                    this._style = value;
                }
            }
        }
        /// <summary>
        /// textStyle, titleStyle and hoverStyle share the object type _TextStyleOption but live in
        /// separate fields, so one instance assigned to two of them is shared by reference.
        /// </summary>
        private ITextStyleOption _textStyle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle {
            get {
                return this._textStyle;
            }
            set {
                if (this._textStyle != value) {
                    this._textStyle = value;
                }
            }
        }
        private ITextStyleOption _titleStyle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption titleStyle {
            get {
                return this._titleStyle;
            }
            set {
                if (this._titleStyle != value) {
                    this._titleStyle = value;
                }
            }
        }
        private ITextStyleOption _hoverStyle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption hoverStyle {
            get {
                return this._hoverStyle;
            }
            set {
                if (this._hoverStyle != value) {
                    this._hoverStyle = value;
                }
            }
        }

        private List<ILegendRangeOption> _ranges;
        /// <summary>
        /// ranges accepts a JSON array, a single object converted as _LegendRangeOption with two
        /// extra flags, or null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayLegendRangeOptionArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), false, "_LegendRangeOption", false, true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_LegendRangeOptionsValidator), false)]
        public List<ILegendRangeOption> ranges {
            get {
                return this._ranges;
            }
            set {
                // The setter stores what _LegendRangeOptionsValidator.validate returns for the
                // assigned list rather than the list itself, and the reference check below only
                // skips storing the list already held.
                List<ILegendRangeOption> newValue = new _LegendRangeOptionsValidator(false).validate(value, "ranges", this);
                if (this._ranges != newValue) {
                    this._ranges = newValue;
                }
            }
        }
        private ILegendGradientOption _gradient;
        /// <summary>
        /// gradient can also be given as a JSON boolean, handled by
        /// _JsonBooleanLegendGradientOptionConverter, besides null or an object read as
        /// _LegendGradientOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanLegendGradientOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_LegendGradientOption")]
        public ILegendGradientOption gradient {
            get {
                return this._gradient;
            }
            set {
                if (this._gradient != value) {
                    this._gradient = value;
                }
            }
        }
        /// <summary>
        /// padding, itemPadding and groupPadding are three separate fields of the same type, each
        /// accepting the same JSON shapes and each stored as assigned.
        /// </summary>
        private IPaddingOption _padding;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding {
            get {
                return this._padding;
            }
            set {
                if (this._padding != value) {
                    this._padding = value;
                }
            }
        }
        private IPaddingOption _itemPadding;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption itemPadding {
            get {
                return this._itemPadding;
            }
            set {
                if (this._itemPadding != value) {
                    this._itemPadding = value;
                }
            }
        }
        private IValueOption _width;

        /// <summary>
        /// width accepts a pixel or percentage form from a string or a number, an object, or null,
        /// and the Validator attribute lists the same 0 and 1 arguments that the setter uses.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption width {
            get {
                return this._width;
            }
            set {
                // The validator result replaces the assigned value; height, maxWidth and maxHeight
                // run the identical validator, each with its own property name.
                IValueOption newValue = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "width", this);
                if (this._width != newValue) {
                    this._width = newValue;
                }
            }
        }
        private IValueOption _height;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption height {
            get {
                return this._height;
            }
            set {
                IValueOption newValue = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "height", this);
                if (this._height != newValue) {
                    this._height = newValue;
                }
            }
        }

        private IValueOption _maxWidth;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxWidth {
            get {
                return this._maxWidth;
            }
            set {
                IValueOption newValue = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "maxWidth", this);
                if (this._maxWidth != newValue) {
                    this._maxWidth = newValue;
                }
            }
        }
        private IValueOption _maxHeight;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxHeight {
            get {
                return this._maxHeight;
            }
            set {
                IValueOption newValue = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "maxHeight", this);
                if (this._maxHeight != newValue) {
                    this._maxHeight = newValue;
                }
            }
        }
        private List<IConfigPluginOption> _plugins;
        /// <summary>
        /// plugins is read from a JSON array or a single object, both converted as
        /// _ConfigPluginOption, or from null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
        public List<IConfigPluginOption> plugins {
            get {
                return this._plugins;
            }
            set {
                if (this._plugins != value) {
                    this._plugins = value;
                }
            }
        }

        /// <summary>
        /// The base constructor gets null rather than option, and the JSON is applied only after
        /// the body has reset every field; if the base applied it, the resets here would run
        /// afterwards and wipe the loaded values.
        /// </summary>
        public _LegendOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            // Each backing field is set to null or its type's default, the same value C# already
            // gives fields, so every option starts unset before any JSON is read.
            this._type = default(LegendType?);
            this._orientation = default(GrapeCity.DataVisualization.Chart.Orientation?);
            this._width = null;
            this._height = null;
            this._position = default(LegendPosition?);
            this._title = null;
            this._titlePosition = default(Position?);
            this._style = null;
            this._textStyle = null;
            this._titleStyle = null;
            this._hoverStyle = null;
            this._maxWidth = null;
            this._maxHeight = null;
            this._ranges = null;
            this._gradient = null;
            this._padding = null;
            this._itemPadding = null;
            this._groupPadding = null;
            this._margin = null;
            this._top = default(Nullable<double>);
            this._groupOrientation = default(GrapeCity.DataVisualization.Chart.Orientation?);
            this._itemSpace = null;
            this._items = null;
            // sortOrder starts at default(SortOrder), the enum's zero value, because it cannot be
            // null.
            this._sortOrder = default(SortOrder);
            this._template = null;
            this._hAlign = default(HAlign?);
            this._vAlign = default(VAlign?);
            this._labelPosition = default(Position?);
            this._merge = null;
            this._groupHAlign = default(HAlign?);
            this._groupVAlign = default(VAlign?);
            this._left = default(Nullable<double>);
            this._plugins = null;
            // Without a JsonElement the instance keeps every setting unset; with one,
            // JsonOption.to fills it using the strictMode passed in, which may itself be null.
            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

    }
}
