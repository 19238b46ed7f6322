/*
 * Holds chart style options as change-tracking models: a style model keeps fill, stroke, opacity,
 * width and dash settings, and a quadrangle model adds one such style per border. Both
 * constructors copy values from any given option, or start empty on null, without validating or
 * notifying. Later edits go through the property setters, which validate where a validator is
 * declared, store the value and call _onPropertyChanged. That sets a sticky changed flag, and the
 * quadrangle model reports a change when its own style or any of its four borders has changed.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Each border field always holds a model, never null, because the constructor and every border
    /// setter go through _buildStyleOption; _isChanged relies on this to call the borders without
    /// null checks.
    /// </summary>
    public class _QuadrangleStyleOptionModel :
        _StyleOptionModel,
        IQuadrangleStyleOption
    {
        /// <summary>
        /// Passing null makes every option?. read yield null, so the result has all style values
        /// null and four empty border models.
        /// </summary>
        public static _QuadrangleStyleOptionModel _buildEmptyQuadrangleStyleOption()
        {
            return new _QuadrangleStyleOptionModel(null);
        }

        private _StyleOptionModel _leftBorder;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption leftBorder
        {
            get
            {
                return this._leftBorder;
            }
            set
            {
                // The comparison is by reference against the stored model: assigning the same
                // model does nothing, but assigning an IStyleOption that is not a model always
                // wraps it in a new model and raises the notification, even when its values match.
                if (this._leftBorder != value)
                {
                    // Assigning null stores an empty style model, so the getter does not return
                    // null after a set.
                    this._leftBorder = this._buildStyleOption(value);
                    this._onPropertyChanged("leftBorder");
                }
            }
        }

        private _StyleOptionModel _topBorder;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption topBorder
        {
            get
            {
                return this._topBorder;
            }
            set
            {
                if (this._topBorder != value)
                {
                    this._topBorder = this._buildStyleOption(value);
                    this._onPropertyChanged("topBorder");
                }
            }
        }

        private _StyleOptionModel _rightBorder;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption rightBorder
        {
            get
            {
                return this._rightBorder;
            }
            set
            {
                if (this._rightBorder != value)
                {
                    this._rightBorder = this._buildStyleOption(value);
                    this._onPropertyChanged("rightBorder");
                }
            }
        }

        private _StyleOptionModel _bottomBorder;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption bottomBorder
        {
            get
            {
                return this._bottomBorder;
            }
            set
            {
                if (this._bottomBorder != value)
                {
                    this._bottomBorder = this._buildStyleOption(value);
                    this._onPropertyChanged("bottomBorder");
                }
            }
        }

        /// <summary>
        /// Null becomes a fresh empty model. An existing _StyleOptionModel is kept as the same
        /// instance, so its later changes show up in this object's _isChanged. Any other
        /// implementation is copied into a new model, so later edits to the source object are not
        /// seen.
        /// </summary>
        private _StyleOptionModel _buildStyleOption(IStyleOption styleOption)
        {
            if (styleOption == null)
                return _StyleOptionModel._buildEmptyStyleOption();

            return styleOption is _StyleOptionModel
                ? styleOption as _StyleOptionModel
                : new _StyleOptionModel(styleOption);
        }


        /// <summary>
        /// The base constructor copies the quadrangle's own fill and stroke values, then each
        /// border is normalized the same way the setters do it; a null option gives four empty
        /// borders.
        /// </summary>
        public _QuadrangleStyleOptionModel(IQuadrangleStyleOption option)
            : base(option)
        {
            this._leftBorder = this._buildStyleOption(option?.leftBorder);
            this._topBorder = this._buildStyleOption(option?.topBorder);
            this._rightBorder = this._buildStyleOption(option?.rightBorder);
            this._bottomBorder = this._buildStyleOption(option?.bottomBorder);
        }

        public override bool _isChanged()
        {
            // A border counts through its own changed flag, which may already have been set before
            // that model was assigned here.
            return base._isChanged() ||
                    this._leftBorder._isChanged() ||
                    this._topBorder._isChanged() ||
                    this._rightBorder._isChanged() ||
                    this._bottomBorder._isChanged();
        }
    }

    public partial class _StyleOptionModel :
        _NotifyPropertyChangeOptionModel,
        IStyleOption,
        IInternalStyleOption
    {
        /// <summary>
        /// A model whose six values are all null and whose changed flag is false.
        /// </summary>
        public static _StyleOptionModel _buildEmptyStyleOption()
        {
            return new _StyleOptionModel(null);
        }

        /// <summary>
        /// Values are copied through the _set methods, which skip the validators and do not call
        /// _onPropertyChanged, so a newly built model reports _isChanged as false.
        /// </summary>
        public _StyleOptionModel(IStyleOption option)
        {
            this._setFillOpacity(option?.fillOpacity);
            this._setStrokeOpacity(option?.strokeOpacity);
            this._setStroke(option?.stroke);
            this._setStrokeWidth(option?.strokeWidth);
            this._setStrokeDasharray(option?.strokeDasharray);
            this._setFill(option?.fill);
        }

        /// <summary>
        /// Sticky flag set by _onPropertyChanged; no member of this class clears it.
        /// </summary>
        private bool _changed = false;

        private double? _fillOpacity;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? fillOpacity
        {
            get
            {
                return this._fillOpacity;
            }
            set
            {
                // The validator runs with the same arguments as the Validator attribute and its
                // return value replaces the input, so both the comparison and the stored value use
                // the validated number.
                value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "fillOpacity", this);
                if (this._fillOpacity != value)
                {
                    this._fillOpacity = value;
                    this._onPropertyChanged("fillOpacity");
                }
            }
        }

        private double? _strokeOpacity;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? strokeOpacity
        {
            get
            {
                return this._strokeOpacity;
            }
            set
            {
                value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "opacity", this);
                if (this._strokeOpacity != value)
                {
                    this._strokeOpacity = value;
                    this._onPropertyChanged("opacity");
                }
            }
        }

        private IColorOption _stroke;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public IColorOption stroke
        {
            get
            {
                return this._stroke;
            }
            set
            {
                // Color options are compared by reference, so a different object describing the
                // same color still counts as a change and raises the notification.
                if (this._stroke != value)
                {
                    this._stroke = value;
                    this._onPropertyChanged("stroke");
                }
            }
        }

        private double? _strokeWidth;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? strokeWidth
        {
            get
            {
                return this._strokeWidth;
            }
            set
            {
                // Same validator as for the opacities, but with null in place of the 1 they pass,
                // matching this property's Validator attribute.
                value = new _NumberOrNullValidator(false, 0, null, true, false, false, false).validate(value, "strokeWidth", this);
                if (this._strokeWidth != value)
                {
                    this._strokeWidth = value;
                    this._onPropertyChanged("strokeWidth");
                }
            }
        }

        private string _strokeDasharray;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StrokeDasharrayValidator), false)]
        public string strokeDasharray
        {
            get
            {
                return this._strokeDasharray;
            }
            set
            {
                // The dash string is checked by _StrokeDasharrayValidator, and its result is
                // compared by string value, not by reference.
                value = new _StrokeDasharrayValidator(false).validate(value, "strokeDasharray", this);
                if (this._strokeDasharray != value)
                {
                    this._strokeDasharray = value;
                    this._onPropertyChanged("strokeDasharray");
                }
            }
        }

        private IColorOption _fill;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public IColorOption fill
        {
            get
            {
                return this._fill;
            }
            set
            {
                if (this._fill != value)
                {
                    this._fill = value;
                    this._onPropertyChanged("fill");
                }
            }
        }

        /// <summary>
        /// The _get and _set pairs read and write the backing fields directly, with no validation
        /// and no change tracking; the constructor uses the setters, so copying an option does not
        /// mark the model changed.
        /// </summary>
        public double? _getFillOpacity()
        {
            return this._fillOpacity;
        }

        public void _setFillOpacity(double? value)
        {
            this._fillOpacity = value;
        }

        public double? _getStrokeOpacity()
        {
            return this._strokeOpacity;
        }

        public void _setStrokeOpacity(double? value)
        {
            this._strokeOpacity = value;
        }

        public IColorOption _getStroke()
        {
            return this._stroke;
        }

        public void _setStroke(IColorOption value)
        {
            this._stroke = value;
        }

        public double? _getStrokeWidth()
        {
            return this._strokeWidth;
        }

        public void _setStrokeWidth(double? value)
        {
            this._strokeWidth = value;
        }

        public string _getStrokeDasharray()
        {
            return this._strokeDasharray;
        }

        public void _setStrokeDasharray(string value)
        {
            this._strokeDasharray = value;
        }

        public IColorOption _getFill()
        {
            return this._fill;
        }

        public void _setFill(IColorOption value)
        {
            this._fill = value;
        }

        public override void _onPropertyChanged(string propertyName)
        {
            // The flag is set before the base notification runs, so any handler that calls
            // _isChanged during the notification already sees true.
            this._changed = true;
            base._onPropertyChanged(propertyName);
        }

        /// <summary>
        /// Virtual so the quadrangle model can combine its own flag with its borders' flags.
        /// </summary>
        public virtual bool _isChanged()
        {
            return this._changed;
        }
    }

}
