/*
 * Defines chart option classes (a line overlay, two trendline overlays, a margin, a legend merge
 * entry, a multi-functional data label and a multi-row tick label layout) whose values can be
 * filled from a JSON element. Each constructor passes null to its base, sets its own defaults, and
 * only then calls JsonOption.to when JSON is given, so values in the JSON override the defaults.
 * Each setting lives in a private field behind an explicit interface property that runs any
 * validator and stores the value. The matching public property forwards to that interface
 * property, so callers and JSON loading go through the same validation. The public properties also
 * carry the converter and validator attributes for each setting.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Line annotation overlay holding two coordinate strings, start and end, with its type string
    /// fixed to "line".
    /// </summary>
    public class _LineOverlayOption : _AnnotationOverlayOption, ILineOverlayOption {
        /// <summary>
        /// The base gets a null option, so JSON, if any, is applied below only after this class's
        /// own defaults are in place.
        /// </summary>
        public _LineOverlayOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            // Sets the backing field that the type override returns; nothing else in this class
            // changes it.
            this.__type = @"line";
            // Writes the fields directly, so the null defaults skip the coordinate validator that
            // the properties would run.
            this._start = null;
            this._end = null;

            if (option != null) {
                // strictMode is passed on along with the JSON so loading uses the same mode the
                // base was given.
                JsonOption.to(this, option, strictMode);
            }
        }

        private string _start;
        string ILineOverlayOption.start {
            get {
                return this._start;
            }
            set {
                // The validator runs before the comparison and its return value is what gets
                // stored, so it can replace what the caller passed in.
                value = new _CoordinateValueValidator(false).validate(value, "start", this);
                // The check stores only on a change; with a plain field this gives the same end
                // state as always assigning.
                if (this._start != value) {
                    this._start = value;
                }
            }
        }

        private string _end;
        string ILineOverlayOption.end {
            get {
                return this._end;
            }
            set {
                value = new _CoordinateValueValidator(false).validate(value, "end", this);
                if (this._end != value) {
                    this._end = value;
                }
            }
        }        
        /// <summary>
        /// The getter returns the value fixed in the constructor and the setter discards its input,
        /// so a "type" value from JSON or a caller never changes this overlay's type.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public override string type {//different from parent
            get { return __type; }
            set { }
        }

        /// <summary>
        /// The new modifier hides an inherited member named start; the interface cast reaches the
        /// explicit property so the coordinate validator still runs.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public new string start {
            get { return ((ILineOverlayOption)this).start; }
            set { ((ILineOverlayOption)this).start = value; }
        }

        /// <summary>
        /// Like start, this hides an inherited end member and routes through the validating
        /// interface setter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public new string end {
            get { return ((ILineOverlayOption)this).end; }
            set { ((ILineOverlayOption)this).end = value; }
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Logarithmic trendline overlay, with its type fixed to "logarithmic" and an optional forecast
    /// setting.
    /// </summary>
    public class _LogarithmicTrendlineOverlayOption : _TrendlineOverlayOption, ILogarithmicTrendlineOverlayOption {
        public _LogarithmicTrendlineOverlayOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            this.__type = @"logarithmic";
            // Goes through the public property rather than the field; the setter has no validator,
            // so the result is the same null.
            this.forecast = null;

            if (option != null) {
                // JSON members are applied after the null forecast default, so a forecast object
                // in the JSON replaces it.
                JsonOption.to(this, option, strictMode);
            }
        }

        private ITrendlineForecastOption _forecast;
        ITrendlineForecastOption ILogarithmicTrendlineOverlayOption.forecast {
            get {
                return this._forecast;
            }
            set {
                // Compares references, so assigning a different forecast object with equal content
                // still replaces the stored one.
                if (this._forecast != value) {
                    this._forecast = value;
                }
            }
        }        
        /// <summary>
        /// As in the other overlays, the type setter ignores its value and the getter returns
        /// "logarithmic".
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public override string type {//different from parent
            get { return __type; }
            set { }
        }

        /// <summary>
        /// The forecast is read from a JSON object by the object option converter named with the
        /// forecast option class, or set to null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public new ITrendlineForecastOption forecast {
            get { return ((ILogarithmicTrendlineOverlayOption)this).forecast; }
            set { ((ILogarithmicTrendlineOverlayOption)this).forecast = value; }
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Four margin values, left, right, top and bottom, each a plain double defaulting to 0.
    /// </summary>
    public class _MarginOption : _Option, IMarginOption {
        public _MarginOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            // The zero defaults go through the public properties; there is no validator, so any
            // double, including negatives, is stored as is.
            this.left = 0;
            this.right = 0;
            this.top = 0;
            this.bottom = 0;

            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

        private double _left;
        double IMarginOption.left {
            get {
                return this._left;
            }
            set {
                if (this._left != value) {
                    this._left = value;
                }
            }
        }
        private double _top;
        double IMarginOption.top {
            get {
                return this._top;
            }
            set {
                if (this._top != value) {
                    this._top = value;
                }
            }
        }
        private double _right;
        double IMarginOption.right {
            get {
                return this._right;
            }
            set {
                if (this._right != value) {
                    this._right = value;
                }
            }
        }
        private double _bottom;
        double IMarginOption.bottom {
            get {
                return this._bottom;
            }
            set {
                if (this._bottom != value) {
                    this._bottom = value;
                }
            }
        }        

        /// <summary>
        /// Only a number converter is listed for each side, with no null converter, since these
        /// doubles cannot hold null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        // number
        public double left {
            get { return ((IMarginOption)this).left; }
            set { ((IMarginOption)this).left = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        // number
        public double top {
            get { return ((IMarginOption)this).top; }
            set { ((IMarginOption)this).top = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        // number
        public double right {
            get { return ((IMarginOption)this).right; }
            set { ((IMarginOption)this).right = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        // number
        public double bottom {
            get { return ((IMarginOption)this).bottom; }
            set { ((IMarginOption)this).bottom = value; }
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Pairs a plot name with an optional legend type, both null until set or loaded from JSON.
    /// </summary>
    public class _MergeLegendTypeOption : _Option, IMergeLegendTypeOption {
        public _MergeLegendTypeOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            this.plotName = null;
            // Setting type to null leaves the nullable enum with no value rather than its first
            // member.
            this.type = null;

            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

        private string _plotName;
        string IMergeLegendTypeOption.plotName {
            get {
                return this._plotName;
            }
            set {
                if (this._plotName != value) {
                    this._plotName = value;
                }
            }
        }
        /// <summary>
        /// Nullable enum field; the != below treats null and any value as different and compares
        /// values when both are present.
        /// </summary>
        private LegendType? _type;
        LegendType? IMergeLegendTypeOption.type {
            get {
                return this._type;
            }
            set {
                if (this._type != value) {
                    this._type = value;
                }
            }
        }        

        /// <summary>
        /// The plot name is read as a JSON string or null and is stored without any check.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // string
        public string plotName {
            get { return ((IMergeLegendTypeOption)this).plotName; }
            set { ((IMergeLegendTypeOption)this).plotName = value; }
        }

        /// <summary>
        /// The legend type can come from JSON as an enum name, as a number, or as null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LegendType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LegendType))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // LegendType
        public LegendType? type {
            get { return ((IMergeLegendTypeOption)this).type; }
            set { ((IMergeLegendTypeOption)this).type = value; }
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Moving annual total trendline overlay, with its type fixed to "moving annual total" and an
    /// optional period.
    /// </summary>
    public class _MovingAnnualTotalTrendlineOverlayOption : _TrendlineOverlayOption, IMovingAnnualTotalTrendlineOverlayOption {
        public _MovingAnnualTotalTrendlineOverlayOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            this.__type = @"moving annual total";
            // Writes the field directly, so the null default does not pass through the validator
            // used by the property setter.
            this._period = null;

            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

        private System.Nullable<double> _period;
        System.Nullable<double> IMovingAnnualTotalTrendlineOverlayOption.period {
            get {
                return this._period;
            }
            set {
                // The period passes through a number-or-null validator whose returned value is
                // what gets stored.
                value = new _NumberOrNullValidator(true, 2, null, false, true, false, false).validate(value, "period", this);
                if (this._period != value) {
                    this._period = value;
                }
            }
        }        
        /// <summary>
        /// The type setter ignores its value, keeping the trendline type fixed to the constructor's
        /// string.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public override string type {//different from parent
            get { return __type; }
            set { }
        }

        /// <summary>
        /// The period is read from JSON with the integer converter or as null and then stored in a
        /// nullable double.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        // number | null (default: null)
        public new System.Nullable<double> period {
            get { return ((IMovingAnnualTotalTrendlineOverlayOption)this).period; }
            set { ((IMovingAnnualTotalTrendlineOverlayOption)this).period = value; }
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Data label options for overlays (offset, angles, placement, position, connecting line style
    /// and shape), with clone producing an independent copy.
    /// </summary>
    public class _MultiFunctionalDataLabelOverlayOption : _BaseDataLabelOption, IMultiFunctionalDataLabelOption, ICloneable<IMultiFunctionalDataLabelOption> {
        public _MultiFunctionalDataLabelOverlayOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            // The offset field is set directly, skipping the coordinate validator; the other
            // defaults go through their property setters.
            this._offset = null;
            this.relativeAngle = null;
            this.angle = null;
            // default(Placement) is the enum's zero value, not a member picked by name.
            this.placement = default(Placement);
            // Labels start outside unless the JSON or a caller sets another position.
            this.position = AnnotationPosition.Outside;
            this.connectingLineStyle = null;
            this.shape = null;

            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

        private string _offset;
        string IMultiFunctionalDataLabelOption.offset {
            get {
                return this._offset;
            }
            set {
                // Offset is checked with the same coordinate validator that the line overlay uses
                // for start and end.
                value = new _CoordinateValueValidator(false).validate(value, "offset", this);
                if (this._offset != value) {
                    this._offset = value;
                }
            }
        }
        /// <summary>
        /// Relative angle and angle are optional numbers stored without range checks; null means
        /// unset.
        /// </summary>
        private System.Nullable<double> _relativeAngle;
        System.Nullable<double> IMultiFunctionalDataLabelOption.relativeAngle {
            get {
                return this._relativeAngle;
            }
            set {
                if (this._relativeAngle != value) {
                    this._relativeAngle = value;
                }
            }
        }
        private System.Nullable<double> _angle;
        System.Nullable<double> IMultiFunctionalDataLabelOption.angle {
            get {
                return this._angle;
            }
            set {
                if (this._angle != value) {
                    this._angle = value;
                }
            }
        }
        private Placement _placement;
        Placement IMultiFunctionalDataLabelOption.placement {
            get {
                return this._placement;
            }
            set {
                if (this._placement != value) {
                    this._placement = value;
                }
            }
        }
        private AnnotationPosition _position;
        AnnotationPosition IMultiFunctionalDataLabelOption.position {
            get {
                return this._position;
            }
            set {
                if (this._position != value) {
                    this._position = value;
                }
            }
        }
        private IStyleOption _connectingLineStyle;
        IStyleOption IMultiFunctionalDataLabelOption.connectingLineStyle {
            get {
                return this._connectingLineStyle;
            }
            set {
                // Compares references, so a new style object always replaces the stored one even
                // if it has the same content.
                if (this._connectingLineStyle != value) {
                    this._connectingLineStyle = value;
                }
            }
        }
        private System.Nullable<DataLabelShapeType> _shape;
        System.Nullable<DataLabelShapeType> IMultiFunctionalDataLabelOption.shape {
            get {
                return this._shape;
            }
            set {
                if (this._shape != value) {
                    this._shape = value;
                }
            }
        }        

        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string offset {
            get { return ((IMultiFunctionalDataLabelOption)this).offset; }
            set { ((IMultiFunctionalDataLabelOption)this).offset = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // number | null (default: null)
        public System.Nullable<double> relativeAngle {
            get { return ((IMultiFunctionalDataLabelOption)this).relativeAngle; }
            set { ((IMultiFunctionalDataLabelOption)this).relativeAngle = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // number | null (default: null)
        public System.Nullable<double> angle {
            get { return ((IMultiFunctionalDataLabelOption)this).angle; }
            set { ((IMultiFunctionalDataLabelOption)this).angle = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))]
        // Placement
        public Placement placement {
            get { return ((IMultiFunctionalDataLabelOption)this).placement; }
            set { ((IMultiFunctionalDataLabelOption)this).placement = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationPosition))]
        // AnnotationPosition
        public AnnotationPosition position {
            get { return ((IMultiFunctionalDataLabelOption)this).position; }
            set { ((IMultiFunctionalDataLabelOption)this).position = value; }
        }

        /// <summary>
        /// The connecting line style can be loaded from a JSON object, a boolean, or null; each
        /// converter builds the IStyleOption that gets stored.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // IStyleOption | string | boolean | null
        public IStyleOption connectingLineStyle {
            get { return ((IMultiFunctionalDataLabelOption)this).connectingLineStyle; }
            set { ((IMultiFunctionalDataLabelOption)this).connectingLineStyle = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        // DataLabelShapeType | null (default: null)
        public new System.Nullable<DataLabelShapeType> shape {
            get { return ((IMultiFunctionalDataLabelOption)this).shape; }
            set { ((IMultiFunctionalDataLabelOption)this).shape = value; }
        }

        /// <summary>
        /// The copy starts from defaults, then takes the stored option, the base data label
        /// settings and this class's fields.
        /// </summary>
        public IMultiFunctionalDataLabelOption clone() {
            // The clone gets no JSON but keeps this instance's strict mode.
            var op = new _MultiFunctionalDataLabelOverlayOption(null, _strictMode);
            op._setOption(option());
            // Base data label settings are copied by the shared helper, and the fields below are
            // assigned directly, skipping setters and validators.
            this._copyDataLabelTo(op);

            // Strings and nullable or enum values are copied as they are, since none of them can
            // be changed through the copy.
            op._offset = this._offset;
            op._shape = this._shape;
            op._relativeAngle = this._relativeAngle;
            op._angle = this._angle;
            op._placement = this._placement;
            op._position = this._position;
            // The style is the only reference field copied here and is deep-copied by the clone
            // maker, so changing the clone's style leaves the original's unchanged; null stays
            // null.
            op._connectingLineStyle = (this._connectingLineStyle == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle); 
            return op;
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Plugin option holding an optional row count or index for multi-row tick label layout.
    /// </summary>
    public class _MultiRowTickLabelLayoutPluginOption : _Option, IMultiRowTickLabelLayoutPluginOption {
        public _MultiRowTickLabelLayoutPluginOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null, strictMode) {
            // Sets the field directly, so the null default skips the integer-or-null validator in
            // the property setter.
            this._row = null;

            if (option != null) {
                JsonOption.to(this, option, strictMode);
            }
        }

        private System.Nullable<int> _row;
        System.Nullable<int> IMultiRowTickLabelLayoutPluginOption.row {
            get {
                return this._row;
            }
            set {
                // The value passes through an integer-or-null validator and its returned value is
                // what is stored.
                value = new _IntegerOrNullValidator(false, 2, 0, null, false).validate(value, "row", this);
                if (this._row != value) {
                    this._row = value;
                }
            }
        }        

        /// <summary>
        /// Row is read from JSON with the integer converter or as null, then goes through the
        /// validating interface setter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_IntegerOrNullValidator), false, 2, 0, null)]
        // number | null
        public System.Nullable<int> row {
            get { return ((IMultiRowTickLabelLayoutPluginOption)this).row; }
            set { ((IMultiRowTickLabelLayoutPluginOption)this).row = value; }
        }
    }
}
