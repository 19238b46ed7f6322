/*
 * Holds the style settings of one chart data point (opacities, fill and stroke colors, stroke
 * width and dash pattern, symbol shape and size, border radius) and five nested style objects, and
 * tracks whether any of them changed. The constructor copies values from any IStyleOption through
 * the raw _set methods, which skip validation and notification. Settings specific to data points
 * are copied only when the source also implements IDataPointStyleOption. The public property
 * setters validate numeric input, store it and call _onPropertyChanged, which latches a changed
 * flag before passing the notification on to the base class. _isChanged reports that flag or a
 * change inside any nested model, and the _set methods keep those nested models non-null by
 * substituting empty models for null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //DataPointStyle配置数据模型
    public partial class _DataPointStyleOptionModel :
        _NotifyPropertyChangeOptionModel,
        IDataPointStyleOption,
        IInternalDataPointStyleOption
    {
        /// <summary>
        /// 构造一个空的数据点样式配置对象。
        /// </summary>
        public static _DataPointStyleOptionModel _buildEmptyDataPointStyleOption()
        {
            // With a null source every scalar setting is null, while each nested style still
            // receives an empty model, so _isChanged can always call into them.
            return new _DataPointStyleOptionModel(null);
        }

        /// <summary>
        /// Copies each setting through the _set methods rather than the properties, so no
        /// validation runs, no notification is raised and _isChanged reports false for a freshly
        /// built model unless an adopted nested model already reports a change.
        /// </summary>
        public _DataPointStyleOptionModel(IStyleOption option)
        {
            // This is null when option is only a plain IStyleOption, so the reads below pass null
            // and every nested style falls back to an empty model.
            var dataPointOption = option as IDataPointStyleOption;
            this._setFillOpacity(option?.fillOpacity);
            this._setStrokeOpacity(option?.strokeOpacity);
            this._setFill(option?.fill);
            this._setStroke(option?.stroke);
            this._setStrokeWidth(option?.strokeWidth);
            this._setStrokeDasharray(option?.strokeDasharray);
            this._setBackgroundStyle(dataPointOption?.backgroundStyle);
            this._setSymbolStyle(dataPointOption?.symbolStyle);
            this._setSymbolShape(dataPointOption?.symbolShape);
            this._setSymbolSize(dataPointOption?.symbolSize);
            this._setBorderRadius(dataPointOption?.borderRadius);
            this._setQuadrangleStyle(dataPointOption?.quadrangleStyle);
            this._setLineStyle(dataPointOption?.lineStyle);
            this._setAltStyle(dataPointOption?.altStyle);
        }

        //填充区域的透明度
        private double? _fillOpacity;
        /// <summary>
        /// Each property lists its JSON deserialization converters, and the validated ones also
        /// carry a Validator attribute whose arguments match the validator instance that the setter
        /// builds.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? fillOpacity
        {
            get
            {
                return _fillOpacity;
            }
            set
            {
                // The validator's return value replaces the input, so what gets stored is whatever
                // it returns, not necessarily what the caller passed.
                value = (new _NumberOrNullValidator(false, 0, 1, true)).validate(value, string.Empty, this);

                // Only a null-to-null assignment is skipped; setting the same number again, for
                // example 0.5 over 0.5, still stores it, raises a notification and marks the model
                // changed.
                if (!_fillOpacity.HasValue && value == null)
                    return;

                this._fillOpacity = value;
                this._onPropertyChanged(nameof(fillOpacity));
            }
        }

        //线条区域的透明度
        private double? _strokeOpacity;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? strokeOpacity
        {
            get { return _strokeOpacity; }
            set
            {
                // Same validation and null-to-null skip as fillOpacity, so a repeated equal number
                // still notifies.
                value = (new _NumberOrNullValidator(false, 0, 1, true)).validate(value, string.Empty, this);

                if (!_strokeOpacity.HasValue && value == null)
                    return;

                this._strokeOpacity = value;
                this._onPropertyChanged(nameof(strokeOpacity));
            }
        }

        //填充颜色
        private IColorOption _fill = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public IColorOption fill
        {
            get { return _fill; }
            set
            {
                // Interface values compare by reference, so a different color object with the same
                // content still counts as a change.
                if (this._fill != value)
                {
                    this._fill = value;
                    this._onPropertyChanged(nameof(fill));
                }
            }
        }

        //填充图形
        private _StyleOptionModel _backgroundStyle = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption backgroundStyle
        {
            get { return _backgroundStyle; }
            set
            {
                // After construction the stored model is never null, so assigning null always
                // passes this check and installs a fresh empty model; a style that is not a
                // _StyleOptionModel also always differs and is wrapped in a new model.
                if (this._backgroundStyle != value)
                {
                    this._setBackgroundStyle(value);
                    this._onPropertyChanged(nameof(backgroundStyle));
                }
            }
        }

        //线条颜色
        private IColorOption _stroke = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        public IColorOption stroke
        {
            get { return _stroke; }
            set
            {
                if (this._stroke != value)
                {
                    this._stroke = value;
                    this._onPropertyChanged(nameof(stroke));
                }
            }
        }

        //线条宽度
        private double? _strokeWidth = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? strokeWidth
        {
            get { return _strokeWidth; }
            set
            {
                // The fourth validator argument is null here, where the opacities pass 1, and the
                // returned value replaces the input.
                value = (new _NumberOrNullValidator(false, 0, null, true)).validate(value, string.Empty, this);
                //如果值不改变直接返回
                if (_strokeWidth == value) return;
                // The equality check above returns early when both values are null or hold the
                // same number, so unlike the opacities, an equal value raises no notification.
                this._strokeWidth = value;
                this._onPropertyChanged(nameof(strokeWidth));
            }
        }

        //线条样式
        private string _strokeDasharray = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StrokeDasharrayValidator))]
        public string strokeDasharray
        {
            get { return _strokeDasharray; }
            set
            {
                // Unlike the numeric setters, this passes the property name to the validator; the
                // returned string replaces the input before the comparison.
                value = new _StrokeDasharrayValidator().validate(value, nameof(strokeDasharray), this);

                // change it only if value changed.
                if (_strokeDasharray != value)
                {
                    this._strokeDasharray = value;
                    this._onPropertyChanged(nameof(strokeDasharray));
                }
            }
        }

        //符号图形
        private _StyleOptionModel _symbolStyle = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption symbolStyle
        {
            get { return _symbolStyle; }
            set
            {
                // As with backgroundStyle, null or a style that is not a _StyleOptionModel always
                // counts as a change, because the stored model is never null and a wrapped copy is
                // a new object.
                if (this._symbolStyle != value)
                {
                    this._setSymbolStyle(value);
                    this._onPropertyChanged(nameof(symbolStyle));
                }
            }
        }

        //符号形状
        private string _symbolShape = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string symbolShape
        {
            get { return _symbolShape; }
            set
            {
                // change it only if value changed.
                if (_symbolShape != value)
                {
                    // The shape is not validated, and the string comparison above is by value, so
                    // an equal string is ignored.
                    this._symbolShape = value;
                    this._onPropertyChanged(nameof(symbolShape));
                }
            }
        }

        //符号大小
        private double? _symbolSize = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? symbolSize
        {
            get { return _symbolSize; }
            set
            {
                // Same rule as strokeWidth: the value is validated first, then an equal value,
                // including null over null, returns before any notification.
                value = (new _NumberOrNullValidator(false, 0, null, true)).validate(value, string.Empty, this);

                // change it only if value changed.
                if (_symbolSize == value) return;
                this._symbolSize = value;
                this._onPropertyChanged(nameof(symbolSize));
            }
        }

        // 边框的半径
        private IBorderRadiusOption _borderRadius = null;
        /// <summary>
        /// The second attribute argument is false for this property, while every other property in
        /// this model passes true.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_BorderRadiusOption))]
        public IBorderRadiusOption borderRadius
        {
            get { return this._borderRadius; }
            set
            {
                // This returns early only when a non-null value is assigned again by reference, so
                // assigning null over null still raises a notification and marks the model
                // changed.
                if (this._borderRadius != null && this._borderRadius == value)
                    return;
                this._borderRadius = value;
                this._onPropertyChanged(nameof(borderRadius));
            }
        }

        // 决定构建矩形的4个顶点的绘制方式
        private _QuadrangleStyleOptionModel _quadrangleStyle = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, nameof(_QuadrangleStyleOption))]
        public IQuadrangleStyleOption quadrangleStyle
        {
            get { return this._quadrangleStyle; }
            set
            {
                // This compares by reference against the stored model, so null or any object other
                // than that exact model proceeds to _setQuadrangleStyle and notifies.
                if (this._quadrangleStyle == value)
                    return;
                this._setQuadrangleStyle(value);
                this._onPropertyChanged(nameof(quadrangleStyle));
            }
        }

        //线条图形
        private _StyleOptionModel _lineStyle = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption lineStyle
        {
            get { return this._lineStyle; }
            set
            {
                // Same rule as quadrangleStyle: each null assignment installs a new empty model
                // and notifies.
                if (this._lineStyle == value)
                    return;
                this._setLineStyle(value);
                this._onPropertyChanged(nameof(lineStyle));
            }
        }

        //交替条纹填充图形
        private _StyleOptionModel _altStyle = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption altStyle
        {
            get { return this._altStyle; }
            set
            {
                // Handled the same way as lineStyle.
                if (this._altStyle == value)
                    return;
                this._setAltStyle(value);
                this._onPropertyChanged(nameof(altStyle));
            }
        }

        public double? _getFillOpacity()
        {
            return _fillOpacity;
        }

        /// <summary>
        /// The _set methods are raw stores with no validation, no equality check and no
        /// notification, so values written through them do not set the changed flag.
        /// </summary>
        public void _setFillOpacity(double? value)
        {
            _fillOpacity = value;
        }

        public double? _getStrokeOpacity()
        {
            return _strokeOpacity;
        }

        public void _setStrokeOpacity(double? value)
        {
            _strokeOpacity = value;
        }

        public IColorOption _getFill()
        {
            return _fill;
        }

        public void _setFill(IColorOption value)
        {
            _fill = value;
        }

        public IStyleOption _getBackgroundStyle()
        {
            return _backgroundStyle;
        }

        /// <summary>
        /// Normalizes the nested style: null becomes an empty model, an existing model is adopted
        /// by reference so that its own changes appear in _isChanged, and any other IStyleOption is
        /// copied into a new model.
        /// </summary>
        public void _setBackgroundStyle(IStyleOption value)
        {
            if (value == null)
            {
                _backgroundStyle = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                _backgroundStyle = value as _StyleOptionModel;
            }
            else
            {
                _backgroundStyle = new _StyleOptionModel(value);
            }

        }

        public IColorOption _getStroke()
        {
            return _stroke;
        }

        public void _setStroke(IColorOption value)
        {
            _stroke = value;
        }

        public double? _getStrokeWidth()
        {
            return _strokeWidth;
        }

        public void _setStrokeWidth(double? value)
        {
            _strokeWidth = value;
        }

        public string _getStrokeDasharray()
        {
            return _strokeDasharray;
        }

        public void _setStrokeDasharray(string value)
        {
            _strokeDasharray = value;
        }

        public IStyleOption _getSymbolStyle()
        {
            return _symbolStyle;
        }

        /// <summary>
        /// Same normalization as _setBackgroundStyle, applied to the symbol style.
        /// </summary>
        public void _setSymbolStyle(IStyleOption value)
        {
            if (value == null)
            {
                _symbolStyle = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                _symbolStyle = value as _StyleOptionModel;
            }
            else
            {
                _symbolStyle = new _StyleOptionModel(value);
            }
        }

        public string _getSymbolShape()
        {
            return _symbolShape;
        }

        public void _setSymbolShape(string value)
        {
            _symbolShape = value;
        }

        public double? _getSymbolSize()
        {
            return _symbolSize;
        }

        public void _setSymbolSize(double? value)
        {
            _symbolSize = value;
        }

        public IBorderRadiusOption _getBorderRadius()
        {
            return this._borderRadius;
        }

        public void _setBorderRadius(IBorderRadiusOption value)
        {
            // Unlike the nested styles, null is stored as is, and the border radius plays no part
            // in _isChanged.
            this._borderRadius = value;
        }

        public IQuadrangleStyleOption _getQuadrangleStyle()
        {
            return this._quadrangleStyle;
        }

        /// <summary>
        /// Mirrors the style setters with quadrangle models, so a null value still leaves a model
        /// that _isChanged can call into.
        /// </summary>
        public void _setQuadrangleStyle(IQuadrangleStyleOption value)
        {
            if (value == null)
            {
                this._quadrangleStyle = _QuadrangleStyleOptionModel._buildEmptyQuadrangleStyleOption();
            }
            else if (value is _QuadrangleStyleOptionModel)
            {
                this._quadrangleStyle = value as _QuadrangleStyleOptionModel;
            }
            else
            {
                this._quadrangleStyle = new _QuadrangleStyleOptionModel(value);
            }
        }

        public IStyleOption _getLineStyle()
        {
            return this._lineStyle;
        }

        /// <summary>
        /// Same normalization as _setBackgroundStyle, applied to the line style.
        /// </summary>
        public void _setLineStyle(IStyleOption value)
        {
            if (value == null)
            {
                this._lineStyle = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                this._lineStyle = value as _StyleOptionModel;
            }
            else
            {
                this._lineStyle = new _StyleOptionModel(value);
            }
        }

        public IStyleOption _getAltStyle()
        {
            return this._altStyle;
        }

        /// <summary>
        /// Same normalization as _setBackgroundStyle, applied to the alternating-stripe style.
        /// </summary>
        public void _setAltStyle(IStyleOption value)
        {
            if (value == null)
            {
                this._altStyle = _StyleOptionModel._buildEmptyStyleOption();
            }
            else if (value is _StyleOptionModel)
            {
                this._altStyle = value as _StyleOptionModel;
            }
            else
            {
                this._altStyle = new _StyleOptionModel(value);
            }
        }

        /// <summary>
        /// Any notifying setter latches this to true, and nothing in this class resets it.
        /// </summary>
        private bool _isValueChanged = false;

        /// <summary>
        /// The flag is set before the base notification runs, so _isChanged already returns true
        /// while that notification is in progress.
        /// </summary>
        public override void _onPropertyChanged(string propertyName)
        {
            _isValueChanged = true;
            base._onPropertyChanged(propertyName);
        }

        public bool _isChanged()
        {
            // Combines this model's flag with each nested model's _isChanged and stops at the
            // first true; it relies on all five nested fields being non-null, which the _set
            // methods ensure.
            return _isValueChanged || _backgroundStyle._isChanged() || _symbolStyle._isChanged() || _quadrangleStyle._isChanged() || _lineStyle._isChanged() || _altStyle._isChanged();
        }

    }
}
