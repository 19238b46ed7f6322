/*
 * Holds the style settings for a chart data point: nullable numbers for opacity, stroke width and
 * symbol size, dash and symbol-shape strings, color and border-radius options, and four nested
 * style models. Each public property setter first runs its attached validator, if any, and uses
 * the validator's result. It skips the write when its equality check finds no change; otherwise it
 * stores the value and calls _onPropertyChanged, which sets a local changed flag before passing
 * the name to the base class. The _get and _set methods read and write the fields directly, with
 * no validation and no notification. _isChanged combines the local flag with the flags of the four
 * nested models.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public partial class _DataPointStyleOptionModel : _NotifyPropertyChangeOptionModel, IDataPointStyleOption, IStyleOption, IOption, IInternalDataPointStyleOption, IInternalStyleOption
    {
        private double? fillOpacity_field = null;

        private double? strokeOpacity_field = null;

        private IColorOption fill_field = null;

        private IColorOption stroke_field = null;

        private double? strokeWidth_field = null;

        private string strokeDasharray_field = null;

        /// <summary>
        /// The four nested models start null. Their setters replace a null argument with an empty
        /// model, and _isChanged calls into all four, so each must be assigned before _isChanged
        /// runs.
        /// </summary>
        private _StyleOptionModel backgroundStyle_field = null;

        private _StyleOptionModel symbolStyle_field = null;

        private string symbolShape_field = null;

        private double? symbolSize_field = null;

        private IBorderRadiusOption borderRadius_field = null;

        private _QuadrangleStyleOptionModel quadrangleStyle_field = null;

        private _StyleOptionModel lineStyle_field = null;

        /// <summary>
        /// Set only by _onPropertyChanged. The direct _set methods leave it untouched, so changes
        /// made through them are not reported by _isChanged unless a nested model reports them.
        /// </summary>
        private bool ___changed_field = false;

        public static _DataPointStyleOptionModel _buildEmptyDataPointStyleOption()
        {
            return new _DataPointStyleOptionModel(null);
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? fillOpacity
        {
            get
            {
                return this.fillOpacity_field;
            }
            set
            {
                // Whatever the validator returns replaces the incoming value and is what gets
                // compared and stored. The lower and upper bounds passed are 0 and 1.
                value = new _NumberOrNullValidator(false, new double?(0), new double?(1), true, false, false, false).validate(value, nameof(fillOpacity), this);
                // A null field counts as changed even when the new value is also null, so
                // assigning null to an unset opacity still raises the event. Assigning 0.5 over a
                // stored 0.5 is skipped.
                if (!this.fillOpacity_field.HasValue || this.fillOpacity_field != value)
                {
                    this.fillOpacity_field = value;
                    this._onPropertyChanged(nameof(fillOpacity));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? strokeOpacity
        {
            get
            {
                return this.strokeOpacity_field;
            }
            set
            {
                // Same bounds as fillOpacity, and the same rule that null over null still
                // notifies.
                value = new _NumberOrNullValidator(false, new double?(0), new double?(1), true, false, false, false).validate(value, nameof(strokeOpacity), this);
                if (!this.strokeOpacity_field.HasValue || this.strokeOpacity_field != value)
                {
                    this.strokeOpacity_field = value;
                    this._onPropertyChanged(nameof(strokeOpacity));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonObjectColorOptionConverter), true)]
        public IColorOption fill
        {
            get
            {
                return this.fill_field;
            }
            set
            {
                // Both operands are typed as the interface, so this is a reference comparison. A
                // distinct color object describing the same color still counts as a change.
                if (this.fill_field != value)
                {
                    this.fill_field = value;
                    this._onPropertyChanged(nameof(fill));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        public IStyleOption backgroundStyle
        {
            get
            {
                return this.backgroundStyle_field;
            }
            set
            {
                // Compares the stored model with the argument by reference. _setBackgroundStyle
                // wraps any value that is not a _StyleOptionModel in a new model, so assigning the
                // same such value again never matches and notifies every time. Assigning null also
                // always notifies, because after the first null the field holds a non-null empty
                // model.
                if ((object)this.backgroundStyle_field != (object)value)
                {
                    // The wrapping happens before the event, so handlers that read the getter see
                    // the stored model rather than the raw argument.
                    this._setBackgroundStyle(value);
                    this._onPropertyChanged(nameof(backgroundStyle));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonObjectColorOptionConverter), true)]
        public IColorOption stroke
        {
            get
            {
                return this.stroke_field;
            }
            set
            {
                // Reference comparison, as for fill.
                if (this.stroke_field != value)
                {
                    this.stroke_field = value;
                    this._onPropertyChanged(nameof(stroke));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? strokeWidth
        {
            get
            {
                return this.strokeWidth_field;
            }
            set
            {
                // Only a lower bound of 0 is given; the upper bound is null.
                value = new _NumberOrNullValidator(false, new double?(0), default(double?), true, false, false, false).validate(value, nameof(strokeWidth), this);
                // Plain nullable comparison, unlike the opacity setters. Null over null and 2 over
                // 2 both skip the event.
                if (this.strokeWidth_field != value)
                {
                    this.strokeWidth_field = value;
                    this._onPropertyChanged(nameof(strokeWidth));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StrokeDasharrayValidator), false)]
        public string strokeDasharray
        {
            get
            {
                return this.strokeDasharray_field;
            }
            set
            {
                // The validated string is compared by content with !=, so assigning an equal
                // string does not notify.
                value = new _StrokeDasharrayValidator(false).validate(value, nameof(strokeDasharray), this);
                if (this.strokeDasharray_field != value)
                {
                    this.strokeDasharray_field = value;
                    this._onPropertyChanged(nameof(strokeDasharray));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        public IStyleOption symbolStyle
        {
            get
            {
                return this.symbolStyle_field;
            }
            set
            {
                // Same reference check and wrapping behaviour as backgroundStyle, here through
                // _setSymbolStyle.
                if ((object)this.symbolStyle_field != (object)value)
                {
                    this._setSymbolStyle(value);
                    this._onPropertyChanged(nameof(symbolStyle));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public string symbolShape
        {
            get
            {
                return this.symbolShape_field;
            }
            set
            {
                // String contents are compared, so an equal shape string is skipped.
                if (this.symbolShape_field != value)
                {
                    this.symbolShape_field = value;
                    this._onPropertyChanged(nameof(symbolShape));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? symbolSize
        {
            get
            {
                return this.symbolSize_field;
            }
            set
            {
                // Lower bound 0 and no upper bound, as for strokeWidth.
                value = new _NumberOrNullValidator(false, new double?(0), default(double?), true, false, false, false).validate(value, nameof(symbolSize), this);
                // Unlike strokeWidth, an unset size notifies even when null is assigned again.
                if (!this.symbolSize_field.HasValue || this.symbolSize_field != value)
                {
                    this.symbolSize_field = value;
                    this._onPropertyChanged(nameof(symbolSize));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonStringBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonNumberBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
        public IBorderRadiusOption borderRadius
        {
            get
            {
                return this.borderRadius_field;
            }
            set
            {
                // A null field always counts as changed, so null over null notifies. Otherwise the
                // fields are compared by reference, because both are typed as the interface.
                if (this.borderRadius_field == null || this.borderRadius_field != value)
                {
                    this.borderRadius_field = value;
                    this._onPropertyChanged(nameof(borderRadius));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), true, "_QuadrangleStyleOption")]
        public IQuadrangleStyleOption quadrangleStyle
        {
            get
            {
                return this.quadrangleStyle_field;
            }
            set
            {
                // _setQuadrangleStyle wraps non-model values in a new _QuadrangleStyleOptionModel,
                // so the same reference rules as backgroundStyle apply.
                if ((object)this.quadrangleStyle_field != (object)value)
                {
                    this._setQuadrangleStyle(value);
                    this._onPropertyChanged(nameof(quadrangleStyle));
                }
            }
        }

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        public IStyleOption lineStyle
        {
            get
            {
                return this.lineStyle_field;
            }
            set
            {
                // Same reference check and wrapping behaviour as backgroundStyle, here through
                // _setLineStyle.
                if ((object)this.lineStyle_field != (object)value)
                {
                    this._setLineStyle(value);
                    this._onPropertyChanged(nameof(lineStyle));
                }
            }
        }

        public double? _getFillOpacity()
        {
            return this.fillOpacity_field;
        }

        /// <summary>
        /// Writes the field directly. It skips the 0 to 1 validation, the change event and the
        /// changed flag.
        /// </summary>
        public void _setFillOpacity(double? value)
        {
            this.fillOpacity_field = value;
        }

        public double? _getStrokeOpacity()
        {
            return this.strokeOpacity_field;
        }

        public void _setStrokeOpacity(double? value)
        {
            // Direct write, with no validation or notification.
            this.strokeOpacity_field = value;
        }

        public IColorOption _getFill()
        {
            return this.fill_field;
        }

        public void _setFill(IColorOption value)
        {
            this.fill_field = value;
        }

        public IStyleOption _getBackgroundStyle()
        {
            return this.backgroundStyle_field;
        }

        public void _setBackgroundStyle(IStyleOption value)
        {
            // Three cases. A null value becomes a fresh empty model. An existing _StyleOptionModel
            // is kept as the same reference, so its own changed state is what _isChanged later
            // reads. Any other IStyleOption is handed to the constructor of a new
            // _StyleOptionModel.
            if (!(value != null))
            {
                this.backgroundStyle_field = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                this.backgroundStyle_field = (value as _StyleOptionModel);
            }
            else
            {
                this.backgroundStyle_field = new _StyleOptionModel(value);
            }
        }

        public IColorOption _getStroke()
        {
            return this.stroke_field;
        }

        public void _setStroke(IColorOption value)
        {
            this.stroke_field = value;
        }

        public double? _getStrokeWidth()
        {
            return this.strokeWidth_field;
        }

        public void _setStrokeWidth(double? value)
        {
            // Direct write; the nonnegative check in the strokeWidth setter is not applied.
            this.strokeWidth_field = value;
        }

        public string _getStrokeDasharray()
        {
            return this.strokeDasharray_field;
        }

        public void _setStrokeDasharray(string value)
        {
            // Direct write; the dash-array validator is not applied.
            this.strokeDasharray_field = value;
        }

        public IStyleOption _getSymbolStyle()
        {
            return this.symbolStyle_field;
        }

        public void _setSymbolStyle(IStyleOption value)
        {
            // Same three cases as _setBackgroundStyle: null gives an empty model, a model is kept
            // and any other value is wrapped.
            if (!(value != null))
            {
                this.symbolStyle_field = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                this.symbolStyle_field = (value as _StyleOptionModel);
            }
            else
            {
                this.symbolStyle_field = new _StyleOptionModel(value);
            }
        }

        public string _getSymbolShape()
        {
            return this.symbolShape_field;
        }

        public void _setSymbolShape(string value)
        {
            this.symbolShape_field = value;
        }

        public double? _getSymbolSize()
        {
            return this.symbolSize_field;
        }

        public void _setSymbolSize(double? value)
        {
            // Direct write; the nonnegative check in the symbolSize setter is not applied.
            this.symbolSize_field = value;
        }

        public IBorderRadiusOption _getBorderRadius()
        {
            return this.borderRadius_field;
        }

        public void _setBorderRadius(IBorderRadiusOption value)
        {
            // Stored as given. Unlike the nested style setters, null is not replaced.
            this.borderRadius_field = value;
        }

        public IQuadrangleStyleOption _getQuadrangleStyle()
        {
            return this.quadrangleStyle_field;
        }

        public void _setQuadrangleStyle(IQuadrangleStyleOption value)
        {
            // Same three cases as _setBackgroundStyle, using the quadrangle model type and its
            // empty builder.
            if (!(value != null))
            {
                this.quadrangleStyle_field = _QuadrangleStyleOptionModel._buildEmptyQuadrangleStyleOption();
            }
            else if (value is _QuadrangleStyleOptionModel)
            {
                this.quadrangleStyle_field = (value as _QuadrangleStyleOptionModel);
            }
            else
            {
                this.quadrangleStyle_field = new _QuadrangleStyleOptionModel(value);
            }
        }

        public IStyleOption _getLineStyle()
        {
            return this.lineStyle_field;
        }

        public void _setLineStyle(IStyleOption value)
        {
            // Same three cases as _setBackgroundStyle.
            if (!(value != null))
            {
                this.lineStyle_field = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                this.lineStyle_field = (value as _StyleOptionModel);
            }
            else
            {
                this.lineStyle_field = new _StyleOptionModel(value);
            }
        }

        public override void _onPropertyChanged(string propertyName)
        {
            // The flag is set before the base call, so anything triggered by the base notification
            // already sees _isChanged return true.
            this.___changed_field = true;
            base._onPropertyChanged(propertyName);
        }

        public bool _isChanged()
        {
            // The check short-circuits. Once the local flag is set, the nested models are not
            // consulted. Otherwise each nested model is asked in turn, and any one of them
            // reporting a change makes the result true.
            return (
            this.___changed_field ||
            this.backgroundStyle_field._isChanged() ||
            this.symbolStyle_field._isChanged() ||
            this.quadrangleStyle_field._isChanged() ||
            this.lineStyle_field._isChanged());
        }
    }
}
