/*
 * Stores the common stroke and fill style values for style options: fill and stroke opacity,
 * stroke color, stroke width, dash pattern and fill color. Each public setter runs its value
 * through a validator where one is declared, then writes through the matching _set method only
 * when the value differs from what the _get method returns. Getters read through the same _get
 * methods, so the private fields are the only store. The constructor clears every field before
 * applying any JSON input. _copyStyleTo duplicates the values into another instance and clones the
 * color objects.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    using static GrapeCity.DataVisualization.Chart._TokenProxyUtility;
    public abstract class _BaseStyleOption : _Option, IStyleOption, IOption, IInternalStyleOption
    {
        /// <summary>
        /// A null in any of these fields means the value is unset; the constructor starts them all
        /// at null.
        /// </summary>
        private double? _fillOpacity;
        private double? _strokeOpacity;
        private IColorOption _stroke;
        private double? _strokeWidth;
        private string _strokeDasharray;
        private IColorOption _fill;

        /// <summary>
        /// JSON input may be null or a number, and the validator restricts the number to the range
        /// 0 to 1.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? fillOpacity
        {
            get
            {
                return this._getFillOpacity();
            }
            set
            {
                // The validator's return value replaces the incoming value, so whatever validate
                // returns is what gets stored; this instance is passed along as context.
                value = new _NumberOrNullValidator(false, 0, 1, false, false, true, false).validate(value, token(200351939), this)
;
                {
                    // Lifted != on double? treats null and null as equal and null and a number as
                    // different, so setting 0.5 over 0.5, or null over null, skips the write.
                    if (this._getFillOpacity() != value)
                    {
                        this._setFillOpacity(value);
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? strokeOpacity
        {
            get
            {
                return this._getStrokeOpacity();
            }
            set
            {
                // Same validation and range as fillOpacity, but keyed with its own token for this
                // property.
                value = new _NumberOrNullValidator(false, 0, 1, false, false, true, false).validate(value, token(63574186), this)
;
                {
                    if (this._getStrokeOpacity() != value)
                    {
                        this._setStrokeOpacity(value);
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public virtual IColorOption stroke
        {
            get
            {
                return this._getStroke();
            }
            set
            {
                {
                    // IColorOption is an interface, so != here compares references; an equal but
                    // separate color object still triggers a write.
                    if (this._getStroke() != value)
                    {
                        this._setStroke(value);
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? strokeWidth
        {
            get
            {
                return this._getStrokeWidth();
            }
            set
            {
                value = new _NumberOrNullValidator(false, 0, null, false, false, true, false).validate(value, token(200345350), this)
;
                {
                    if (this._getStrokeWidth() != value)
                    {
                        this._setStrokeWidth(value);
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StrokeDasharrayValidator), false)]
        public string strokeDasharray
        {
            get
            {
                return this._getStrokeDasharray();
            }
            set
            {
                // The string comparison below is by value, so assigning an identical pattern does
                // not rewrite the field.
                value = new _StrokeDasharrayValidator(false).validate(value, token(200350679), this)
;
                {
                    if (this._getStrokeDasharray() != value)
                    {
                        this._setStrokeDasharray(value);
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public virtual IColorOption fill
        {
            get
            {
                return this._getFill();
            }
            set
            {
                {
                    if (this._getFill() != value)
                    {
                        this._setFill(value);
                    }
                }
            }
        }

        /// <summary>
        /// These raw accessors skip validation and the change check, and the public properties are
        /// built on them.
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

        /// <summary>
        /// Null is passed to the base instead of option, so the JSON is applied here only after the
        /// field resets below have run.
        /// </summary>
        public _BaseStyleOption(JsonElement? option = null, bool? strictMode = null)
 : base(null, strictMode)
        {
            this._fillOpacity = null;
            this._strokeOpacity = null;
            this._stroke = null;
            this._strokeWidth = null;
            this._strokeDasharray = null;
            this._fill = null;
            // Without input, every style value stays null.
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Numbers and the string are copied as they are, and each non-null color is cloned, so the
        /// two options never share a color object; null colors stay null.
        /// </summary>
        protected void _copyStyleTo(_BaseStyleOption other)
        {
            other._fillOpacity = this._fillOpacity;
            other._strokeOpacity = this._strokeOpacity;
            other._stroke = (this._stroke != null ? _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(this._stroke) : null);
            other._strokeWidth = this._strokeWidth;
            other._strokeDasharray = this._strokeDasharray;
            other._fill = (this._fill != null ? _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(this._fill) : null);
        }
    }
}
