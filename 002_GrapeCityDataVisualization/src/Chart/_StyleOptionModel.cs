/*
 * Holds the fill and stroke settings of a style (two opacities, two colors, a width and a dash
 * pattern) as nullable values. The public property setters validate numeric and dash input, store
 * a value only when it differs, and notify through _onPropertyChanged, which also marks the object
 * as changed for _isChanged. The _get/_set method pairs read and write the same fields directly,
 * with no validation, no notification and no change flag.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _StyleOptionModel : _NotifyPropertyChangeOptionModel, IStyleOption, IInternalStyleOption
    {
        /// <summary>
        /// This is set on the first notified property change, and nothing in this class clears it.
        /// </summary>
        private bool _isChangedField = false;

        private double? fillOpacityField;
        private double? strokeOpacityField;
        private IColorOption strokeField;
        private double? strokeWidthField;
        private string strokeDasharrayField;
        private IColorOption fillField;

        /// <summary>
        /// Returns a new instance on each call, so callers never share one empty model.
        /// </summary>
        public static  _StyleOptionModel _buildEmptyStyleOption() {
            return new _StyleOptionModel(null);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), canConvertFromString:true)]
        [Validator(typeof(_NumberOrNullValidator), additionalParameters:new object[] {false, 0, 1, true})]
        public double? fillOpacity
        {
            get
            {
                return fillOpacityField;
            }
            set
            {
                // The validated value replaces the input before the comparison, so what gets
                // stored is whatever the validator returns. The attribute above lists the same
                // bounds, 0 and 1.
                value = _Validators.number(0, 1, true, false, false).validate(value, "fillOpacity", this);

                // This is a lifted nullable comparison: null against null is equal and raises
                // nothing, while null against 0.5, or 0.5 against null, counts as a change.
                if(fillOpacityField != value)
                {
                    fillOpacityField = value;

                    _onPropertyChanged("fillOpacity");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), canConvertFromString:true)]
        [Validator(typeof(_NumberOrNullValidator), additionalParameters:new object[] {false, 0, 1, true})]
        public double? strokeOpacity
        {
            get
            {
                return strokeOpacityField;
            }
            set
            {
                // Uses the same 0 to 1 validation as fillOpacity, applied before the comparison.
                value = _Validators.number(0, 1, true, false, false).validate(value, "strokeOpacity", this);

                if(strokeOpacityField != value)
                {
                    strokeOpacityField = value;

                    _onPropertyChanged("strokeOpacity");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), canConvertFromString:true)]
        public IColorOption stroke
        {
            get
            {
                return strokeField;
            }
            set
            {
                // Colors are compared by reference, so assigning an equal but distinct color
                // object still notifies and sets the change flag.
                if(strokeField != value)
                {
                    strokeField = value;

                    _onPropertyChanged("stroke");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), canConvertFromString:true)]
        [Validator(typeof(_NumberOrNullValidator), additionalParameters:new object[] {false, 0, null, true})]
        public double? strokeWidth
        {
            get
            {
                return strokeWidthField;
            }
            set
            {
                // Only the lower bound 0 is given; null is passed as the upper bound, matching the
                // null in the attribute's parameters.
                value = _Validators.number(0, null, true, false, false).validate(value, "strokeWidth", this);

                if(strokeWidthField != value)
                {
                    strokeWidthField = value;

                    _onPropertyChanged("strokeWidth");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), canConvertFromString:true)]
        [Validator(typeof(_StrokeDasharrayValidator), additionalParameters:new object[] {false})]
        public string strokeDasharray
        {
            get
            {
                return strokeDasharrayField;
            }
            set
            {
                // The value is validated before the comparison. String inequality compares
                // contents, so setting the same dash text again raises no notification.
                value = _Validators.strokeDasharray(false).validate(value, "strokeDasharray", this);

                if (strokeDasharrayField != value)
                {
                    strokeDasharrayField = value;

                    _onPropertyChanged("strokeDasharray");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), canConvertFromString:true)]
        public IColorOption fill
        {
            get
            {
                return fillField;
            }
            set
            {
                if (fillField != value)
                {
                    fillField = value;

                    _onPropertyChanged("fill");
                }
            }
        }

        /// <summary>
        /// The accessor pairs below work on the backing fields directly. Writes through the _set
        /// methods skip validation and notification and leave _isChanged untouched, so such values
        /// are neither range-checked nor reported as changes.
        /// </summary>
        public double? _getFillOpacity()
        {
            return fillOpacityField;
        }

        public void _setFillOpacity(double? value)
        {
            // Unlike the fillOpacity setter, this accepts any value, including values outside 0 to
            // 1.
            fillOpacityField = value;
        }

        public double? _getStrokeOpacity()
        {
            return strokeOpacityField;
        }

        public void _setStrokeOpacity(double? value)
        {
            strokeOpacityField = value;
        }

        public IColorOption _getStroke()
        {
            return strokeField;
        }

        public void _setStroke(IColorOption value)
        {
            strokeField = value;
        }

        public double? _getStrokeWidth()
        {
            return strokeWidthField;
        }

        public void _setStrokeWidth(double? value)
        {
            strokeWidthField = value;
        }

        public string _getStrokeDasharray()
        {
            return strokeDasharrayField;
        }

        public void _setStrokeDasharray(string value)
        {
            strokeDasharrayField = value;
        }

        public IColorOption _getFill()
        {
            return fillField;
        }

        public void _setFill(IColorOption value)
        {
            fillField = value;
        }

        public override void _onPropertyChanged(string propertyName)
        {
            // The flag is set before the base notification, so any handler run by the base call
            // already sees _isChanged() as true. Border notifications from the quadrangle subclass
            // also pass through here.
            _isChangedField = true;

            base._onPropertyChanged(propertyName);
        }

        /// <summary>
        /// Virtual so that composite models can include their nested parts; this version reports
        /// only this object's own flag.
        /// </summary>
        public virtual bool _isChanged()
        {
            return _isChangedField;
        }
    }
}
