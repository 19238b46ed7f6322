/*
 * Holds three option objects for chart settings that are filled from JSON: a size-legend option
 * with a minimum and maximum size, and two data-label options for swapped bars. One label option
 * holds alignment, shape, angle, offset and a connecting-line style; the other holds inner and
 * outer padding and a connecting-line style. Each constructor passes no JSON to its base, sets its
 * own field defaults, and only then hands any supplied element to JsonOption.to. Numeric and
 * offset setters validate before storing. The two data-label types clone by copying base label
 * state through _copyDataLabelTo and deep-copying the line style.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Each size is validated on its own in its setter; no code here relates minSize to maxSize.
    /// </summary>
    public class _BelrovanSizeLegendOption : _Option, IBelrovanSizeLegendOption, IOption
    {
        private double _minSize;
        private double _maxSize;
        public _BelrovanSizeLegendOption(System.Nullable<System.Text.Json.JsonElement> option = default, System.Nullable<bool> strictMode = default) : base(default, strictMode)
        {
            // Defaults are written straight into the fields, so they never pass through the
            // setters' validators.
            this._minSize = ds.d(1);
            this._maxSize = ds.d(28);
            // JSON is applied after the defaults are in place, so any value it supplies is the one
            // that remains; without an element the defaults stand.
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double minSize
        {
            get
            {
                return this._minSize;
            }
            set
            {
                // The stored value is whatever the validator returns, not the raw input; the
                // validator also receives a key from dt.j and this instance.
                value = new _NumberValidator(ds.a(0) != 0, new double?(ds.d(0)), default, ds.a(1) != 0, ds.a(0) != 0).validate(value, dt.j("", 61012), this);
                // Assignment happens only when the validated value differs from the current one,
                // so setting an equal value leaves the field as it is.
                if (this._minSize != value)
                {
                    this._minSize = value;
                }
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double maxSize
        {
            get
            {
                return this._maxSize;
            }
            set
            {
                // Same validation as minSize, but with its own key passed to the validator.
                value = new _NumberValidator(ds.a(0) != 0, new double?(ds.d(0)), default, ds.a(1) != 0, ds.a(0) != 0).validate(value, dt.j("", 57566), this);
                if (this._maxSize != value)
                {
                    this._maxSize = value;
                }
            }
        }
    }
    /// <summary>
    /// Label settings for swapped bars: vertical and horizontal alignment, an optional shape and
    /// angle, an offset string, and a connecting-line style, on top of the state kept by
    /// _BaseDataLabelOption.
    /// </summary>
    public class _BELROVANSwappedBarAlignmentDataLabelOverlayOption : _BaseDataLabelOption, IGCESSwappedBarAlignmentDataLabelOption, IDataLabelOption, IOption, GrapeCity.DataVisualization.Chart.ICloneable<IGCESSwappedBarAlignmentDataLabelOption>
    {
        private VAlign _vAlign;
        private SwapBarHAlign _hAlign;
        private System.Nullable<DataLabelShapeType> _shape;
        private string _offset;
        private System.Nullable<double> _angle;
        private IStyleOption _connectingLineStyle;
        public _BELROVANSwappedBarAlignmentDataLabelOverlayOption(System.Nullable<System.Text.Json.JsonElement> option = default, System.Nullable<bool> strictMode = default) : base(default, strictMode)
        {
            // Null and default values mean nothing was set; JSON, if given, then overwrites them.
            this._offset = null;
            this._vAlign = default(VAlign);
            this._hAlign = default(SwapBarHAlign);
            this._shape = default;
            this._angle = default;
            this._connectingLineStyle = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelShapeType))]
        public System.Nullable<DataLabelShapeType> shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                System.Nullable<DataLabelShapeType> nullable = this._shape;
                System.Nullable<DataLabelShapeType> nullable2 = value;
                // Two nullables count as equal only when both their values and their HasValue
                // flags match. For example, a current null and a new 0 give equal
                // GetValueOrDefault results but different HasValue flags, so the new value is
                // stored. The non-short-circuit & evaluates both sides.
                if ((nullable.GetValueOrDefault() == nullable2.GetValueOrDefault()) & (nullable.HasValue == nullable2.HasValue))
                {
                    return;
                }
                this._shape = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public System.Nullable<double> angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                double? nullable = this._angle;
                System.Nullable<double> nullable2 = value;
                // The same nullable test as shape: going from null to 0.0 counts as a change,
                // while 2.5 to 2.5 returns early.
                if ((nullable.GetValueOrDefault() == nullable2.GetValueOrDefault()) & (nullable.HasValue == nullable2.HasValue))
                {
                    return;
                }
                this._angle = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign vAlign
        {
            get
            {
                return this._vAlign;
            }
            set
            {
                // Enum values compare by their underlying value, so assigning the same member is
                // skipped.
                if (this._vAlign != value)
                    this._vAlign = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SwapBarHAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SwapBarHAlign))]
        public SwapBarHAlign hAlign
        {
            get
            {
                return this._hAlign;
            }
            set
            {
                if (this._hAlign != value)
                    this._hAlign = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                // String == and != in C# compare content, so an equal string from the validator
                // leaves the field unchanged even if it is a different instance.
                value = new _CoordinateValueValidator(ds.a(0) != 0).validate(value, dt.j("", 63543), this);
                if (this._offset != value)
                    this._offset = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle
        {
            get
            {
                return this._connectingLineStyle;
            }
            set
            {
                // == on an interface type compares references, so a different style object with
                // identical settings still replaces the current one.
                if (this._connectingLineStyle == value)
                    return;
                this._connectingLineStyle = value;
            }
        }
        /// <summary>
        /// Builds the copy with no JSON and the same strict mode, then overwrites its fields
        /// directly, skipping the setters and their validators.
        /// </summary>
        public IGCESSwappedBarAlignmentDataLabelOption clone()
        {
            _BELROVANSwappedBarAlignmentDataLabelOverlayOption copy = new _BELROVANSwappedBarAlignmentDataLabelOverlayOption(new System.Nullable<JsonElement>(), this._strictMode);
            // Carries over the option state returned by option() before the base label fields and
            // this class's own fields are copied.
            copy._setOption(this.option());
            // Copies the fields held by the base data-label class; the lines after this handle
            // only this class's own fields.
            this._copyDataLabelTo(copy);
            copy._offset = this._offset;
            copy._vAlign = this._vAlign;
            copy._hAlign = this._hAlign;
            copy._angle = this._angle;
            copy._shape = this._shape;
            // The style is cloned rather than shared, so changing the copy's style does not affect
            // the source; null stays null.
            copy._connectingLineStyle = (this._connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle));
            return copy;
        }
    }
    /// <summary>
    /// Label settings for floating swapped-bar labels: a minimum padding inside the bar, a padding
    /// outside it, and a connecting-line style.
    /// </summary>
    public class _BELROVANSwappedBarFloatingDataLabelOption : _BaseDataLabelOption, IGCESSwappedBarFloatingDataLabelOption, IDataLabelOption, IOption, GrapeCity.DataVisualization.Chart.ICloneable<IGCESSwappedBarFloatingDataLabelOption>
    {
        private double _minPaddingInside;
        private double _paddingOutside;
        private IStyleOption _connectingLineStyle;
        public _BELROVANSwappedBarFloatingDataLabelOption(System.Nullable<System.Text.Json.JsonElement> option = default, System.Nullable<bool> strictMode = default) : base(default, strictMode)
        {
            // Both paddings start from ds.d(0) and are assigned directly, without validation.
            this._minPaddingInside = ds.d(0);
            this._paddingOutside = ds.d(0);
            this._connectingLineStyle = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double minPaddingInside
        {
            get
            {
                return this._minPaddingInside;
            }
            set
            {
                // Both padding setters build the validator with the same arguments and differ only
                // in the key passed to validate.
                value = new _NumberValidator(ds.a(1) != 0, new double?(ds.d(0)), default, ds.a(1) != 0, ds.a(0) != 0).validate(value, dt.j("", 59474), this);
                // An unchanged value returns early, so the field is written only on a real change.
                if (value == this._minPaddingInside)
                    return;
                this._minPaddingInside = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double paddingOutside
        {
            get
            {
                return this._paddingOutside;
            }
            set
            {
                value = new _NumberValidator(ds.a(1) != 0, new double?(ds.d(0)), default, ds.a(1) != 0, ds.a(0) != 0).validate(value, dt.j("", 61248), this);
                if (value == this._paddingOutside)
                    return;
                this._paddingOutside = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle
        {
            get
            {
                return this._connectingLineStyle;
            }
            set
            {
                if (this._connectingLineStyle == value)
                    return;
                this._connectingLineStyle = value;
            }
        }
        /// <summary>
        /// Follows the same order as the alignment clone: an empty instance, then option state,
        /// then base label fields, then the two paddings and a deep-copied style.
        /// </summary>
        public IGCESSwappedBarFloatingDataLabelOption clone()
        {
            _BELROVANSwappedBarFloatingDataLabelOption copy = new _BELROVANSwappedBarFloatingDataLabelOption(new System.Nullable<JsonElement>(), this._strictMode);
            copy._setOption(this.option());
            this._copyDataLabelTo(copy);
            copy._minPaddingInside = this._minPaddingInside;
            copy._paddingOutside = this._paddingOutside;
            copy._connectingLineStyle = (this._connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle));
            return copy;
        }
    }
}
