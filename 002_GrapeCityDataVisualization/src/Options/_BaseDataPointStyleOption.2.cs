/*
 * Holds the per-data-point styling options of a chart (background, symbol style, symbol shape and
 * size, border radius, quadrangle style and line style) in private fields that are reached in two
 * ways. The public properties are the ones the JSON converter attributes target, and the
 * symbolSize setter also runs a validator. The _get/_set pairs read and write the fields directly.
 * The constructor clears every field and then, only when a JSON element is given, hands this
 * object and the strict-mode flag to the option deserialization utility; _copyDataPointStyleTo
 * runs the inherited style copy and then gives the target its own clones of each nested option
 * object.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Abstract, so only subclasses are built, and they reach the shared copy logic through the
    /// protected _copyDataPointStyleTo.
    /// </summary>
    public abstract class _BaseDataPointStyleOption : _BaseStyleOption, IDataPointStyleOption, IInternalDataPointStyleOption
    {
        #region IDataPointStyleOption

        /// <summary>
        /// Backing field shared by the backgroundStyle property and the
        /// _getBackgroundStyle/_setBackgroundStyle pair; the other six fields follow the same
        /// pattern.
        /// </summary>
        private IStyleOption backgroundStyleField;
        /// <summary>
        /// backgroundStyle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)] 
        public IStyleOption backgroundStyle
        {
            get
            {
                return this.backgroundStyleField;
            }
            set
            {
                // Both operands are interface-typed, so != is a reference comparison here and the
                // field is replaced only when a different instance or null is assigned.
                if (this.backgroundStyleField != value)
                {
                    this.backgroundStyleField = value;
                }
            }
        }

        private IStyleOption symbolStyleField;
        /// <summary>
        /// symbolStyle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)] 
        public IStyleOption symbolStyle
        {
            get
            {
                return this.symbolStyleField;
            }
            set
            {
                if (this.symbolStyleField != value)
                {
                    this.symbolStyleField = value;
                }
            }
        }

        private string symbolShapeField;
        /// <summary>
        /// symbolShape
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)] 
        public string symbolShape
        {
            get
            {
                return this.symbolShapeField;
            }
            set
            {
                // For string, != compares by value, so assigning an equal string keeps the
                // existing instance.
                if (this.symbolShapeField != value)
                {
                    this.symbolShapeField = value;
                }
            }
        }

        private double? symbolSizeField;
        /// <summary>
        /// symbolSize
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)] 
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? symbolSize
        {
            get
            {
                return this.symbolSizeField;
            }
            set
            {
                // The argument is replaced by whatever the validator returns, and that result is
                // what gets compared and stored; the Validator attribute above carries the same
                // leading arguments as this call.
                value = new _NumberOrNullValidator(false, 0, null, true, false, false, false).validate(value, "symbolSize", this);
                // This is a lifted comparison on double?: two nulls count as equal, and null
                // differs from any number.
                if (this.symbolSizeField != value)
                {
                    this.symbolSizeField = value;
                }
            }
        }

        private IBorderRadiusOption borderRadiusField;
        /// <summary>
        /// borderRadius
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")] 
        public IBorderRadiusOption borderRadius
        {
            get
            {
                return this.borderRadiusField;
            }
            set
            {
                if (this.borderRadiusField != value)
                {
                    this.borderRadiusField = value;
                }
            }
        }

        private IQuadrangleStyleOption quadrangleStyleField;
        /// <summary>
        /// quadrangleStyle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_QuadrangleStyleOption")] 
        public IQuadrangleStyleOption quadrangleStyle
        {
            get
            {
                return this.quadrangleStyleField;
            }
            set
            {
                if (this.quadrangleStyleField != value)
                {
                    this.quadrangleStyleField = value;
                }
            }
        }

        private IStyleOption lineStyleField;
        /// <summary>
        /// lineStyle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)] 
        public IStyleOption lineStyle
        {
            get
            {
                return this.lineStyleField;
            }
            set
            {
                if (this.lineStyleField != value)
                {
                    this.lineStyleField = value;
                }
            }
        }
        #endregion

        #region IInternalDataPointStyleOption 
        /// <summary>
        /// These accessors touch the fields directly, so _setSymbolSize stores its argument without
        /// the _NumberOrNullValidator call that the symbolSize setter makes.
        /// </summary>
        public IStyleOption _getBackgroundStyle() {
            return this.backgroundStyleField;
        }
        public void _setBackgroundStyle(IStyleOption value) {
            this.backgroundStyleField = value;
        }
        public IStyleOption _getSymbolStyle() {
            return this.symbolStyleField;
        }
        public void _setSymbolStyle(IStyleOption value) {
            this.symbolStyleField = value;
        }
        public string _getSymbolShape() {
            return this.symbolShapeField;
        }
        public void _setSymbolShape(string value) {
            this.symbolShapeField = value;
        }
        public double? _getSymbolSize() {
            return this.symbolSizeField;
        }
        public void _setSymbolSize(double? value) {
            this.symbolSizeField = value;
        }
        public IBorderRadiusOption _getBorderRadius() {
            return this.borderRadiusField;
        }
        public void _setBorderRadius(IBorderRadiusOption value) {
            this.borderRadiusField = value;
        }
        public IQuadrangleStyleOption _getQuadrangleStyle() {
            return this.quadrangleStyleField;
        }
        public void _setQuadrangleStyle(IQuadrangleStyleOption value) {
            this.quadrangleStyleField = value;
        }
        public IStyleOption _getLineStyle() {
            return this.lineStyleField;
        }
        public void _setLineStyle(IStyleOption value) {
            this.lineStyleField = value;
        }
        #endregion

        /// <summary>
        /// base receives null instead of option, so the inherited constructor is not given the
        /// JSON; this constructor applies it itself once its own fields have their defaults.
        /// </summary>
        public _BaseDataPointStyleOption(Nullable<JsonElement> option = null, Nullable<bool> strictMode = null) : base(null, strictMode)
        {
            #region IDataPointStyleOption

            // Every field starts as null, meaning unset. These assignments run before
            // deserialization, so nothing the deserializer assigns is overwritten afterwards.
            this.backgroundStyleField = null;

            this.symbolStyleField = null;

            this.symbolShapeField = null;

            this.symbolSizeField = null;

            this.borderRadiusField = null;

            this.quadrangleStyleField = null;

            this.lineStyleField = null;
            #endregion

            // With no JSON element, the object keeps the all-null state set above.
            if (!option.HasValue)
                return;

            _JsonOptionDeserializationUtility._deserializeOption<_BaseDataPointStyleOption>(this, option, strictMode);
        }

        protected void _copyDataPointStyleTo(_BaseDataPointStyleOption other)
        {
            // The inherited style fields are copied first, then the fields declared in this class.
            this._copyStyleTo(other);

            #region IDataPointStyleOption
            // Each nested option object goes through a clone maker so that the target does not
            // hold the source's instance; a null field is kept as null without calling the clone
            // maker.
            other.backgroundStyleField = this.backgroundStyleField == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.backgroundStyleField);

            other.symbolStyleField = this.symbolStyleField == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.symbolStyleField);

            // A string is immutable and double? is a value type, so plain assignment already
            // leaves the source and target independent.
            other.symbolShapeField = this.symbolShapeField;

            other.symbolSizeField = this.symbolSizeField;

            // Border radius and quadrangle style each use their own clone maker rather than the
            // style one.
            other.borderRadiusField = this.borderRadiusField == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(this.borderRadiusField);

            other.quadrangleStyleField = this.quadrangleStyleField == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(this.quadrangleStyleField);

            other.lineStyleField = this.lineStyleField == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.lineStyleField);
            #endregion
        }

    }
}
