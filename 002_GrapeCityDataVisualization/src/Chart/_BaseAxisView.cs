/*
 * Base for chart axis views. It holds an axis option definition, builds an ordinal, linear, log or
 * time scale through an axis data model, and exposes the scale's ticks as label, tick and grid
 * line views that it lays out, hit-tests and draws. The constructor wires the definition, the
 * title and unit label views, a data model gathered from every plot's text encodings, and
 * plugin-aware policies for label layout, grid line display, string formatting and label overlap.
 * After _createAxisScale stores a scale in the shared _scaleModel, label views, label formats and
 * shapes all read that model. _layout resets label visibility before subclasses place content, and
 * _drawView renders everything inside one styled group, with some parts drawn only when the render
 * context's _renderLabel flag is set and others only when it is not.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract partial class _BaseAxisView<
        TDefinition,
        TOwnerView>
        : _BaseView<TOwnerView>, IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest,
          IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel,
          ITickValueModelBuilder, IWithLabelViewTraversal, IWithAxisDataModel, IShapeModel
        where TDefinition : class, IAxisDefinition
        where TOwnerView : class, ICoordinateSystemView
    {
        /// <summary>
        /// Builds every collaborator the axis needs, in dependency order, so the later steps can
        /// read what the earlier ones set.
        /// </summary>
        public _BaseAxisView(
            TOwnerView coordinateSystemView,
            TDefinition axisDefinition)
            : base(coordinateSystemView)
        {
            __rectangle = _Rectangle.ReadOnlyRect;
            _isForwardDirection = null;
            _autoAngle = null;
            _autoOverflow = null;
            ___categoryValueViews = null;

            // Must be assigned before the factory calls below, because _createUnitLabelView,
            // _createAxisDataModel and _overlappingLabels all read _definition._option. These are
            // virtual calls made inside a constructor, so a derived override runs before the
            // derived class's own constructor body.
            _definition = axisDefinition;

            __titleView = _createTitleView();
            __unitLabelView = _createUnitLabelView();

            __majorGridLineViews = new List<IGridLineView>();
            __minorGridLineViews = new List<IGridLineView>();

            __majorTickViews = new List<IAxisTickView>();
            __minorTickViews = new List<IAxisTickView>();

            _defaultRateOfDistance = _Constants.DIGITS_1;

            // The data model is created after the base constructor has set _owner, because
            // _createAxisDataModel walks the plot views of the owning coordinate system.
            _axisDataModel = _createAxisDataModel();
            _scaleModel = new _AxisScaleModel();

            var buildInAxisLabelLayoutPolicyBuilders = 
                _BuildInAxisLabelLayoutPolicyBuilderCollection
                .defaultBuildInAxisLabelLayoutPolicyBuilders();

            // The label layout policy receives this view, so the policy is bound to the axis as
            // well as to the option's plugins and the definition's plugin collection.
            _axisLabelLayoutPolicy = buildInAxisLabelLayoutPolicyBuilders._axisLabelLayoutPolicy(this, _definition._option.plugins, _definition._pluginCollection);

            var buildInGridLineDisplayPolicyBuilders = 
                _BuildInGridLineDisplayPolicyBuilderCollection
                ._defaultBuildInGridLineDisplayPolicyBuilders();

            _gridLineDisplayPolicy = buildInGridLineDisplayPolicyBuilders._gridLineDisplayPolicy(_definition._option.plugins, _definition._pluginCollection);

            var buildInstringFormatBuilders = 
                _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders();

            _stringFormatting = buildInstringFormatBuilders._stringFormating(_definition._option.plugins, _definition._pluginCollection);

            // Chosen once from the option's overlappingLabels value, so changing that option later
            // does not replace the policy.
            _axisLabelViewOverlapPolicy = _createOverlapPolicy(_overlappingLabels());
        }

        /// <summary>
        /// Fallback rate used by _getTickHeightBelowAxis for tick marks that its switch does not
        /// list.
        /// </summary>
        private readonly double _defaultRateOfDistance;
        private IRectangle __rectangle;
        /// <summary>
        /// Origin fixed by _adjustOrigin; while it is null, _getAcutalOrigin reads the origin from
        /// the option instead.
        /// </summary>
        private double? _actualOrigin;
        /// <summary>
        /// Null until _setIsForwardDirection stores a value; _isMirror reports only whether a value
        /// has been stored.
        /// </summary>
        private bool? _isForwardDirection;

        private readonly IAxisTitleView __titleView;
        private readonly IAxisUnitLabelView __unitLabelView;

        private readonly List<IGridLineView> __majorGridLineViews;
        private readonly List<IGridLineView> __minorGridLineViews;

        private readonly List<IAxisTickView> __majorTickViews;
        private readonly List<IAxisTickView> __minorTickViews;

        protected readonly IStringFormatting _stringFormatting;
        protected readonly ILabelViewOverlapPolicy _axisLabelViewOverlapPolicy;

        protected IAxisDataModel _axisDataModel;

        /// <summary>
        /// Plain flag kept for callers through _getExpand and _setExpand; nothing else in this
        /// class reads it.
        /// </summary>
        private bool _expand = false;

        protected readonly TDefinition _definition;

        protected readonly IAxisLabelLayoutPolicy _axisLabelLayoutPolicy;
        protected readonly IGridLineDisplayPolicy _gridLineDisplayPolicy;

        /// <summary>
        /// Public and writable, so other code can store an angle that _getCorrectAngle uses when
        /// the option gives no label angle.
        /// </summary>
        public double? _autoAngle { get; set; }
        public TextOverflow? _autoOverflow { get; set;}

        /// <summary>
        /// Shared scale state: _createAxisScale stores the built scale here, and label formats,
        /// min/max/unit properties and tick label views all read it.
        /// </summary>
        public IAxisScaleModel _scaleModel { get; set; }

        /// <summary>
        /// Subclasses turn one tick, its formatted label, its data value and its label keys into
        /// the concrete tick label view.
        /// </summary>
        protected abstract IAxisTickLabelView _createAxisTickLabelView(
            string label, double tick, DataValueType value, List<DataValueType> keys);

        protected abstract void _renderContentGroup(IRender groupRender, IRenderContext context);

        protected abstract void _renderAxisLine(IRender render, IRenderContext context);

        public abstract IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize);

        public IRectangle _rectangle()
        {
            return __rectangle;
        }
        protected void _updateRectangle(IRectangle value)
        {
            __rectangle = value;
        }

        /// <summary>
        /// Picks a label format by falling through four sources in order: the axis option's format
        /// value, the data model's format for the given keys, a format derived from the scale
        /// spacing for numeric values, and finally the string formatter's default number or date
        /// format. Each later source is consulted only while the result is still null.
        /// </summary>
        public string? _getLabelFormat(DataValueType value, List<DataValueType> keys)
        {
            string? valueFormat =
                _getDefinition()._option.format is IFormatOption option ? option.value : null;

            if (valueFormat == null)
            {
                valueFormat = _axisDataModel._getLabelFormat(keys);
            }

            if (valueFormat == null &&
                _DataValueTypeUtility._isNumber(value))
            {
                // The spacing starts as (maximum − minimum) / tick count, with nulls read as 0,
                // and is replaced by the major unit when that is not NaN. Example: max 100, min 0,
                // 4 ticks gives 25, which has no fraction, so the format is "g".
                var maximum = _scaleModel._maximum;
                var minimum = _scaleModel._minimum;
                var tickNumber = _scaleModel._getTickNumber();

                double? valueUnit =
                    (_Utility._toNonNullNumber(maximum, 0) - _Utility._toNonNullNumber(minimum, 0)) /
                    _Utility._toNonNullNumber(tickNumber, 0);

                if (!Functions.isNaN(_scaleModel._majorUnit))
                {
                    valueUnit = _scaleModel._majorUnit;
                }

                valueFormat = _getNumberFormatFromValueRange(valueUnit);
            }

            // Only a null format reaches this step; an empty string coming from
            // _getNumberFormatFromValueRange is returned as it is.
            if (valueFormat == null)
            {
                if (_stringFormatting != null)
                {
                    if (_DataValueTypeUtility._isNumber(value))
                    {
                        return _stringFormatting.defaultFormat(DataType.Number, false);
                    }
                    else if (_DataValueTypeUtility._isDate(value))
                    {
                        return _stringFormatting.defaultFormat(DataType.Date, false);
                    }
                }
            }

            return valueFormat;
        }

        /// <summary>
        /// Turns a tick spacing into a general numeric format whose digit count comes from the
        /// spacing's fractional part. Example: a spacing of 0.005 gives 3 from _getDecPointCount
        /// and therefore "g3", while 0.05 gives 0 and therefore plain "g".
        /// </summary>
        private string _getNumberFormatFromValueRange(double? range)
        {
            if (range.HasValue)
            {
                var decPointCount = _getDecPointCount(range.Value);

                if (decPointCount <= 0)
                {
                    return "g";
                }

                return "g" + decPointCount.ToString();
            }

            var rounded = Math.round(range);

            if (rounded != 0 && !Functions.isNaN(rounded))
            {
                return "";
            }

            return "g";
        }

        /// <summary>
        /// Counts the decimal places that the fractional part of a positive spacing needs, but
        /// reports them only when there are more than two. Example: 12.001 has fraction 0.001,
        /// log10 is −3, its floor negated is 3, and 3 &gt; 2, so the result is 3. For 0.25, log10
        /// is about −0.6, the floor negated is 1, so the result is 0. Zero, negative and NaN inputs
        /// return 0 at once.
        /// </summary>
        private int _getDecPointCount(double point)
        {
            if (point <= 0 || Functions.isNaN(point))
            {
                return 0;
            }

            // Only the fractional part matters, so 12.001 and 0.001 give the same count, and a
            // whole number returns 0 right away.
            point = point - Math.floor(point);
            if (point == 0)
            {
                return 0;
            }

            int log_result = (int)Math.floor(Math.log(point) / Math.LN10);
            log_result = -log_result;

            if (log_result > 2)
            {
                return log_result;
            }

            return 0;
        }

        /// <summary>
        /// Maps the overlappingLabels setting to a policy object. Any value other than Auto,
        /// HideAll or Show falls through to the hide policy.
        /// </summary>
        protected ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
        {
            if (overlappingLabels == OverlappingLabels.Auto)
            {
                return new _AxisLabelViewAutoOverlapPolicy();
            }
            else if (overlappingLabels == OverlappingLabels.HideAll)
            {
                return new _AxisLabelViewHideAllOverlapPolicy();
            }
            else if (overlappingLabels == OverlappingLabels.Show)
            {
                return new _LabelViewShowOverlapPolicy();
            }
            else
            {
                return new _AxisLabelViewHideOverlapPolicy();
            }
        }

        /// <summary>
        /// Hook called by _layout after label visibility has been reset; subclasses position their
        /// ticks, labels and lines here.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {

        }

        /// <summary>
        /// Returns null at once unless the axis is on the z level being tested. Otherwise it
        /// returns the first hit in the order major grid lines, minor grid lines, tick labels, unit
        /// label, title, so a grid line lying under a label wins over the label.
        /// </summary>
        public virtual IHitTestResult? _hitTest(
            IPoint point,
            int currentZLevel,
            IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult? value = null;

            foreach (var e in _majorGridLineViews())
            {
                value = e._hitTest(point, currentZLevel, prediction);
                if (value != null)
                {
                    return value;
                }
            }

            foreach (var e in _minorGridLineViews())
            {
                value = e._hitTest(point, currentZLevel, prediction);
                if (value != null)
                {
                    return value;
                }
            }

            foreach (var e in _labelViews())
            {
                value = (e as _BaseAxisLabelView)!._hitTest(point, currentZLevel, prediction);
                if (value != null)
                {
                    return value;
                }
            }

            if (_unitLabelView() != null)
            {
                value = _unitLabelView()!._hitTest(point, currentZLevel, prediction);
                if (value != null)
                {
                    return value;
                }
            }

            if (_titleView() != null)
            {
                value = _titleView()!._hitTest(point, currentZLevel, prediction);
                if (value != null)
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Gathers the text encoding definitions of every plot in the owning coordinate system into
        /// one list, so the axis data model sees all series together, then lets the plugin-aware
        /// built-in collection choose and create the model.
        /// </summary>
        protected IAxisDataModel _createAxisDataModel()
        {
            var textEncodingDefinitions = new List<IAggregateContentEncodingDefinition>();

            foreach(var view in _getCoordinateSystemView()._getPlotViews())
            {
                foreach(var encoding in view._getPlotDefinition()._getEncodingsDefinition()._textEncodingDefinitions)
                {
                    textEncodingDefinitions.push(encoding);
                }
            }

            return
                _BuildInAxisDataModelCollection
                ._buildInAxisDataModels()
                ._createAxisDataModel(
                    textEncodingDefinitions,
                    null,
                    _definition._option.plugins,
                    _definition._pluginCollection);
        }

        /// <summary>
        /// Returns the extent a tick mark takes up, as a constant factor times (a constant + rate)
        /// times the tick size. Outer, inner and cross marks each choose their own rate; other
        /// marks keep _defaultRateOfDistance. TickMark.None always gives 0.
        /// </summary>
        protected double _getTickHeightBelowAxis(TickMark tick, double ticksize)
        {
            double space = ticksize,
                   rateOfDistance = _defaultRateOfDistance;

            double result = 0d;

            switch (tick)
            {
                case TickMark.outer:
                    rateOfDistance = _Constants.DIGITS_1;
                    break;

                case TickMark.inner:
                    rateOfDistance = _Constants.DIGITS_25;
                    break;

                case TickMark.Cross:
                    rateOfDistance = 0;
                    break;
            }

            if (tick != TickMark.None)
            {
                result += _Constants.DIGITS_27 * (_Constants.DIGITS_1 + rateOfDistance) * space;
            }

            return result;
        }

        /// <summary>
        /// Resolves the label angle in three steps: the angle from the option's labelAngle list,
        /// then _autoAngle when that is set, then a constant.
        /// </summary>
        public double? _getCorrectAngle()
        {
            double? angle = _getActualLabelAngle();

            if (angle == null)
            {
                if (_autoAngle != null)
                {
                    angle = _autoAngle;
                }
                else
                {
                    angle = _Constants.DIGITS_0;
                }
            }
            return angle;
        }

        private IAxisScaleBuilder _getScaleBuilder(ValueScaleType type)
        {
            if (type == ValueScaleType.Ordinal)
            {
                return _OrdinalAxisScaleBuilder.defaultOrdinalAxisScaleBuilder;
            }
            else if (type == ValueScaleType.Linear)
            {
                return _LinearAxisScaleBuilder.defaultLinearAxisScaleBuilder;
            }
            else if (type == ValueScaleType.log)
            {
                return _LogAxisScaleBuilder.defaultLogAxisScaleBuilder;
            }
            else if (type == ValueScaleType.time)
            {
                return _TimeAxisScaleBuilder.defaultTimeAxisScaleBuilder;
            }
            return null;
        }
        /// <summary>
        /// Fixes where this axis crosses the other one: at the origin its option gives, unless the other axis is
        /// logarithmic and the origin is not positive, where it falls back to the default position.
        /// </summary>
        public void _adjustOrigin(IAxisOption otherOption, IAxisView otherAxisView)
        {
            // Only a non-positive origin needs checking; a positive origin or a null origin is
            // stored without looking at the other axis.
            var origin = _origin();
            if (origin != null && origin <= 0)
            {
                // The other axis counts as logarithmic when either its option asks for a
                // logarithmic scale or its already built scale implements ILogAxisScale, so this
                // works before and after the other scale has been created.
                var otherIsLog = (otherOption != null && otherOption.scale?.type == ValueScaleType.Logarithmic)
                    || (otherAxisView != null && otherAxisView._scaleModel != null && otherAxisView._scaleModel._scale is ILogAxisScale);
                if (otherIsLog)
                {
                    origin = null;
                }
            }
            _actualOrigin = origin;
        }

        /// <summary>
        /// Returns the origin stored by _adjustOrigin when it is non-null; otherwise it reads the
        /// origin from the option again.
        /// </summary>
        public double? _getAcutalOrigin()
        {
            double? original = _actualOrigin;

            if (original == null)
            {
                original = _origin();
            }

            return original;
        }

        private string? _id_ = null;

        /// <summary>
        /// Lazily builds and caches the identifier as the coordinate system's id followed by
        /// _createIdentityContent, so subclasses that override that method get ids that differ per
        /// axis within one coordinate system.
        /// </summary>
        public string _id()
        {
            if (_id_ == null)
            {
                _id_ = _getCoordinateSystemView()._id() + _createIdentityContent();
            }

            return _id_;
        }

        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        //View
        public List<IShape> shapes
        {
            // Builds a new list on each read, holding a single shape for the axis's current
            // rectangle.
            get
            {
                return new List<IShape>() { _shape() };
            }
        }

        /// <summary>
        /// Builds the view for one tick: the data model maps the tick position to a data value and
        /// label keys, the shared label builder formats the label with this axis's string
        /// formatting, and the subclass creates the tick label view from all four.
        /// </summary>
        public ITickValueModel _buildTickValue(double tick)
        {
            var _value = _itemValue(tick);

            var keys = _axisDataModel._getLabelKeys(tick);

            string? label = _AxisLabelBuilder.defaultAxisLabelBuilder().buildLabel(this, _stringFormatting, _value, keys);

            return _createAxisTickLabelView(label!, tick, _value, keys);
        }

        /// <summary>
        /// Runs the axis conditional formatting rules against this view each time it is called.
        /// </summary>
        public void applyConditionalFormat()
        {
            new _AxisConditionalFormattingRuleRunner()
                ._apply(this);
        }

        public ElementType type
        {
            get
            {
                return ElementType.Axis;
            }
        }
        public IViewModel? parent
        {
            get
            {
                // The parent view model is looked up from the layout view of the owning coordinate
                // system, not from the coordinate system itself.
                return _ViewUtility._findViewModel(_owner._getLayoutView());
            }
        }
        //axis
        public double? min
        {
            get
            {
                return _scaleModel._minimum;
            }
        }
        public double? max
        {
            get
            {
                return _scaleModel._maximum;
            }
        }
        public double? majorUnit
        {
            get
            {
                return _scaleModel._majorUnit;
            }
        }
        public double? minorUnit
        {
            get
            {
                return _scaleModel._minorUnit;
            }
        }
        public AxisPosition position
        {
            get
            {
                return _position();
            }
        }

        public AxisType axisType
        {
            get
            {
                return _definition._option.type;
            }
        }

        /// <summary>
        /// Maps a query name to a facade: "axis" and the empty name return this view; "title",
        /// "gridLine", "axisLabel" and "category" wrap the matching views. A missing title gives
        /// null, and any other name goes to the base class.
        /// </summary>
        public override IQueryInterface? queryInterface(string name)
        {
            if (name == "axis" || name == "")
            {
                return this;
            }
            else if (name == "title")
            {
                var titleView = _titleView();

                if (titleView == null)
                {
                    return null;
                }

                return new _AxisTitle(titleView);
            }
            else if (name == "gridLine")
            {
                // Major grid lines come before minor ones in the wrapped list.
                return new _GridLine(
                    _majorGridLineViews().concat(_minorGridLineViews()));
            }
            else if (name == "axisLabel")
            {
                return new _AxisLabel(_labelViews());
            }
            else if (name == "category")
            {
                return new _AxisCategoryModel(_categoryValueViews());
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Axis-aligned rectangle shape built from the center and size of the current layout
        /// rectangle; it is rebuilt on each call and so follows _updateRectangle.
        /// </summary>
        public virtual IShape _shape()
        {
            return new _RectangleShape(
                            _rectangle().center.x,
                            _rectangle().center.y,
                            _rectangle().width,
                            _rectangle().height,
                            _Constants.DIGITS_0);
        }

        /// <summary>
        /// Copies option settings onto a freshly built scale. Units are passed only when they are
        /// non-null and not NaN. Time scales also receive the base, major and minor date modes.
        /// Scales with domain padding receive axisPadding for both ends of the domain.
        /// </summary>
        private void _initializeScale(IAxisScale scale)
        {
            var majorUnit = _majorUnit();
            if (majorUnit != null)
            {
                if (!Functions.isNaN(majorUnit))
                {
                    scale._setMajorUnit(majorUnit);
                }
            }
            var minorUnit = _minorUnit();
            if (minorUnit != null)
            {
                if (!Functions.isNaN(minorUnit))
                {
                    scale._setMinorUnit(minorUnit.Value);
                }
            }
            scale._setReversed(_getScaleReversed());
            if (scale is ITimeAxisScale)
            {
                (scale as ITimeAxisScale)._setBaseDateMode(_dateMode());
                (scale as ITimeAxisScale)._setMajorDateMode(_majorDateMode());
                (scale as ITimeAxisScale)._setMinorDateMode(_minorDateMode());
            }
            if (scale is IPaddingAxisScale)
            {
                ((IPaddingAxisScale)scale)._setDomainPadding(new List<double> { _definition._option.axisPadding, _definition._option.axisPadding });
            }
        }

        public void _resetAxisDataModel()
        {
            _axisDataModel._reset();
        }

        public void _applyDimension(IDimension dimension)
        {
            _axisDataModel._applyDimension(dimension);
        }

        public void _applyHierarchicalDimension(IDimension dimension)
        {
            _axisDataModel._applyHierarchicalDimension(dimension);
        }

        public List<IDimension> _getDimensions()
        {
            return _axisDataModel._getDimensions().asArray();
        }

        public DataValueType _getTokenValue(string token, List<DataValueType> keys)
        {
            return _axisDataModel._getTokenValue(token, keys);
        }

        public void _applyOverlayDomain(IDataDomain overlayDomain)
        {
            _axisDataModel._applyOverlayDomain(overlayDomain);
        }

        public IDataDomain? _getOverlayDomain()
        {
            return _axisDataModel._getOverlayDomain();
        }

        public ValueScaleType _getScaleType()
        {
            return _axisDataModel._getValueScaleType();
        }

        public DataValueType _itemValue(double value)
        {
            return _axisDataModel._getDimensionValue(value);
        }

        /// <summary>
        /// Builds the scale for the data model's current scale type with a policy chosen for that
        /// type, applies the scale options and then _initializeScale, and stores the result in
        /// _scaleModel. Because _initializeScale runs last, its units, reversal and padding are the
        /// final values this method writes.
        /// </summary>
        public IAxisScale _createAxisScale()
        {
            var policy = _getAxisScalePolicy();

            IAxisScale scale = _getScaleBuilder(_getScaleType())
                    .build(
                        _definition._option,
                        this,
                        policy,
                        _onDataTicksChange);

            _applyScaleOption(scale, _getScaleType(), _definition._option);
            _initializeScale(scale);

            _scaleModel._scale = scale;

            return scale;
        }

        /// <summary>
        /// Base behavior only invalidates the category view cache; overrides that need that cache
        /// cleared should still call this.
        /// </summary>
        protected virtual void _onDataTicksChange(IAxisScale scale)
        {
            _onCategoryValueViewsChanged(scale);
        }

        protected IAxisScalePolicy _getAxisScalePolicy()
        {
            return
                _BuildInAxisScalePolicyBuilderCollection
                ._defaultBuildInAxisScalePolicyBuilders()
                ._axisScalePolicy(
                    this,
                    _getScaleType(),
                    _definition._option.plugins,
                    _definition._pluginCollection);
        }

        public bool _getExpand()
        {
            return _expand;
        }

        public void _setExpand(bool value)
        {
            _expand = value;
        }

        //TitleView
        public IAxisTitleView _titleView()
        {
            return __titleView;
        }

        //UnitLabelView
        protected IAxisUnitLabelView _unitLabelView()
        {
            return __unitLabelView;
        }

        //MajorGridLineView
        public List<IGridLineView> _majorGridLineViews()
        {
            return __majorGridLineViews;
        }

        //MinorGridLineView
        public List<IGridLineView> _minorGridLineViews()
        {
            return __minorGridLineViews;
        }

        //TickView
        protected List<IAxisTickView> _majorTickViews()
        {
            return __majorTickViews;
        }
        protected List<IAxisTickView> _minorTickViews()
        {
            return __minorTickViews;
        }

        //create AxisTitleView
        protected virtual IAxisTitleView _createTitleView()
        {
            return new _BaseAxisTitleView(this);
        }
        //create AxisUnitLabelView
        protected virtual IAxisUnitLabelView? _createUnitLabelView()
        {
            var option = _definition._option.unitLabel;
            if (option != null)
            {
                return new _BaseAxisUnitLabelView(this, option);
            }

            return null;
        }
        protected virtual IAxisTickView _createTickView(
            double tick, _RotatedLine rotateLine, IStyle style)
        {
            return new _BaseAxisTickView(this, tick, rotateLine, style);
        }

        /// <summary>
        /// Label views are the major tick value models of the current scale, so there are none
        /// until _createAxisScale has populated _scaleModel.
        /// </summary>
        public virtual List<IAxisLabelView> _labelViews()
        {
            return _majorTickLabelViews().asArray<IAxisLabelView>();
        }
        public List<IAxisTickLabelView> _majorTickLabelViews()
        {
            return _scaleModel._majorTickValueModels().asArray<IAxisTickLabelView>();
        }

        //CategoryValueView
        protected void _onCategoryValueViewsChanged(IAxisScale scale)
        {
            ___categoryValueViews = null;
        }

        protected List<ICategoryValueView>? ___categoryValueViews = null;

        /// <summary>
        /// Lazily builds and caches the category views. Only an ordinal scale produces any; every
        /// other scale, including none at all, caches an empty list, and that list stays until the
        /// cache is cleared.
        /// </summary>
        public List<ICategoryValueView> _categoryValueViews()
        {
            if (___categoryValueViews == null)
            {
                if (_scaleModel._scale is IOrdinalAxisScale)
                {
                    ___categoryValueViews = _createCategoryValueViews(_scaleModel._scale as IOrdinalAxisScale);
                }
                else
                {
                    ___categoryValueViews = new List<ICategoryValueView>();
                }
            }

            return ___categoryValueViews;
        }
        /// <summary>
        /// Returns an empty list here; subclasses that show category groups override it.
        /// </summary>
        protected virtual List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            return new List<ICategoryValueView>();
        }

        protected virtual void _layoutCategoryValueView()
        {

        }

        /// <summary>
        /// Runs one layout pass. Every label is first made visible again, so labels hidden by the
        /// overlap policy in an earlier pass are considered afresh. Then the overlap policy is
        /// reset, the subclass lays out its content, and category views are laid out last.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var labelViews = _labelViews();

            for (int i = 0; i < labelViews.Count; i++)
            {
                labelViews[i]._visible = true;
            }

            _axisLabelViewOverlapPolicy._resetOverlap(this);

            _layoutContent(render, rectangle, context);
            _layoutCategoryValueView();
        }

        //drawGroup
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn while the axis has no rectangle.
            if (_rectangle() == null)
            {
                return;
            }

            var clipRect = _getClipRectangle();

            IRegion? clipRegion = null;

            // Text and fill styles are applied inside this transform, and restoreTransform at the
            // end undoes them for later drawing.
            render.beginTransform();

            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyStyleOption(render, _style());

            // Clipping is used only in the label pass and only when a subclass supplies a clip
            // rectangle; the base returns none, so by default nothing is clipped.
            if (context._renderLabel && clipRect != null)
            {
                clipRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(
                    clipRect.left, clipRect.top,
                    clipRect.width, clipRect.height);
            }

            // The style class name is the group's name, and the subclass draws all its content
            // inside this group.
            render.drawGroup(
                _styleClassName()!,
                clipRegion,
                null,
                (x) => { _renderContentGroup(x, context); }
            );

            render.restoreTransform();
        }

        protected virtual IRectangle? _getClipRectangle()
        {
            return null;
        }

        /// <summary>
        /// Draws visible major grid lines first and records their ticks, then draws visible minor
        /// grid lines except at ticks already drawn as major ones, so a shared position is not
        /// drawn twice. Whether grid lines appear at all is left to the display policy.
        /// </summary>
        protected void _renderGridLineViews(IRender render, IRenderContext context)
        {
            if (!_shouldDisplayGridLineViews(context))
            {
                return;
            }

            var xxx = new List<double>();

            _majorGridLineViews().forEach(a =>
            {
                if (a != null)
                {
                    if (a._isVisible())
                    {
                        xxx.push(a._tick);
                        a._render(render, context);
                    }
                }
            });

            _minorGridLineViews().forEach(a =>
            {
                if (a != null)
                {
                    if (a._isVisible())
                    {
                        // Matching uses exact equality, so a minor tick that differs from a major
                        // one only by rounding is still drawn.
                        if (xxx.indexOf(a._tick) >= 0)
                        {
                            return;
                        }
                        a._render(render, context);
                    }
                }
            });
        }

        /// <summary>
        /// True when the tick equals a major tick exactly or lies within a small constant tolerance
        /// of one.
        /// </summary>
        private bool _isMajorTick(List<double> ticks, double tick)
        {
            bool boo = false;
            foreach (var t in ticks)
            {
                if (t == tick)
                {
                    boo = true;
                }
                else if (Math.abs(t - tick) <= _Constants.DIGITS_74)
                {
                    boo = true;
                    break;
                }
            }
            return boo;
        }
        /// <summary>
        /// Ticks are drawn only outside the label pass and not for axes placed inside. Every major
        /// tick position is recorded even when its view draws nothing, so minor ticks can be
        /// compared against it.
        /// </summary>
        protected virtual void _renderTickViews(IRender render, IRenderContext context)
        {
            if (context._renderLabel || _position() == AxisPosition.inside)
            {
                return;
            }

            List<double> minorTickArray = new List<double>();
            if (_majorTicks() != TickMark.None)
            {
                _majorTickViews().forEach(t =>
                {
                    render.drawGroup("majorTick", null, null, (x) =>
                    {
                        t._render(x, context);
                    });
                    minorTickArray.push(t._tick);
                });
            }
            if (_minorTicks() != TickMark.None)
            {
                _minorTickViews().forEach(t =>
                {
                    // A minor tick at a major position is still drawn when the two tick kinds
                    // differ and neither is Cross. Example: a major outer and a minor inner mark
                    // at one tick are both drawn, while two outer marks at one tick give only the
                    // major one.
                    if (!_isMajorTick(minorTickArray, t._tick) ||
                        (_majorTicks() != _minorTicks() &&
                         _majorTicks() != TickMark.Cross && _minorTicks() != TickMark.Cross))
                    {
                        render.drawGroup("minorTick", null, null, (x) => { t._render(x, context); });
                    }
                });
            }
        }

        /// <summary>
        /// Labels are drawn only when _shouldDisplayLabelViews allows it; null entries are skipped.
        /// </summary>
        protected virtual void _renderLabelViews(IRender render, IRenderContext context)
        {
            if (!_shouldDisplayLabelViews(context))
            {
                return;
            }
            _labelViews().forEach((a, index) =>
            {
                if (a != null)
                {
                    ((a as _BaseAxisLabelView)!)._render(render, context);
                }
            });
        }

        /// <summary>
        /// The unit label is drawn only in the label pass, and not when the labels option is set to
        /// inside.
        /// </summary>
        protected void _renderUnitLabelView(IRender render, IRenderContext context)
        {
            var unitView = _unitLabelView();
            if (unitView != null)
            {
                if (context._renderLabel)
                {
                    var labelPosition = _labels();

                    if (labelPosition != AxisPosition.inside)
                    {
                        unitView._render(render, context);
                    }
                }
            }
        }

        /// <summary>
        /// The title is drawn only in the label pass and not for an axis placed inside.
        /// </summary>
        protected void _renderTitleView(IRender render, IRenderContext context)
        {
            if (!context._renderLabel || _position() == AxisPosition.inside ||
                _titleView() == null)
            {
                return;
            }
            _titleView()._render(render, context);
        }

        /// <summary>
        /// Applies the axis style, then the global configuration style, then the plot area style to
        /// the given style, in that order.
        /// </summary>
        protected void _applyStyle(IStyle style)
        {
            var coordinateSystemDefinition = _getCoordinateSystemView()._getCoordinateSystemDefinition();

            _OptionUtility._applyStyleOption(style, _style());

            _OptionUtility._applyStyleOption(
                style, coordinateSystemDefinition._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(
                style, coordinateSystemDefinition._getPlotAreaOption().style);
        }

        protected bool _shouldDisplayGridLineViews(IRenderContext context)
        {
            return _gridLineDisplayPolicy._shouldDisplay(this._position(), context);
        }

        /// <summary>
        /// Labels appear only in the label pass on an axis not placed inside, and only when the
        /// labels option is unset, equal to the axis position, or outside. Example: an outside axis
        /// whose labels option is inside shows none.
        /// </summary>
        protected bool _shouldDisplayLabelViews(IRenderContext context)
        {
            if (context._renderLabel && this._position() != AxisPosition.inside)
            {
                var labels = _labels();
                var position = _position();

                if (labels == null || labels == position ||
                    labels == AxisPosition.outside)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shapes that layout must reserve room for: the label shapes, plus the title's rotated
        /// rectangle when the caller asks for it and the title is visible.
        /// </summary>
        public virtual List<_RectangleShape> _getLayoutShapes(bool containTitle)
        {
            var shapes = _getLayoutLabelShapes();
            var titleView = _titleView();

            if (containTitle == true && titleView != null && titleView._isVisible())
            {
                shapes.push(titleView._rotatedRectangle());
            }

            return shapes;
        }

        /// <summary>
        /// Collects a padded bounding rectangle for each visible tick label and for the unit label,
        /// unless the labels option is inside. The unit label's box is the axis-aligned bounds of
        /// its rotated corners.
        /// </summary>
        public virtual List<_RectangleShape> _getLayoutLabelShapes()
        {
            var shapes = new List<_RectangleShape>();

            _labelViews().forEach((a) =>
            {
                if (a._isVisible())
                {
                    var labels = _labels();

                    if (labels != AxisPosition.inside)
                    {
                        shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_getLabelViewRectangle(a)));
                    }
                }
            });

            var unitView = _unitLabelView();
            var labelPosition = _labels();

            if (labelPosition != AxisPosition.inside && unitView != null && unitView._isVisible())
            {
                var padding = _unitLabelPadding();

                var r = unitView._getRotatedRectangle();
                var x = Math.min(r.leftTop.x, r.rightTop.x, r.rightBottom.x, r.leftBottom.x);
                var x1 = Math.max(r.leftTop.x, r.rightTop.x, r.rightBottom.x, r.leftBottom.x);
                var y = Math.min(r.leftTop.y, r.rightTop.y, r.rightBottom.y, r.leftBottom.y);
                var y1 = Math.max(r.leftTop.y, r.rightTop.y, r.rightBottom.y, r.leftBottom.y);

                var rect = DrawingFactory.buildRectangle(x, y, x1 - x, y1 - y);

                // Padding widens the box across the axis: sideways on a vertical axis, up and down
                // on a horizontal one, with missing sides counted as 0.
                if (padding != null)
                {
                    if (_orientation() == Orientation.Vertical)
                    {
                        var left = padding.left == null ? 0 : padding.left.value;
                        var right = padding.right == null ? 0 : padding.right.value;

                        rect.left -= left;
                        rect.width += left + right;
                    }
                    else
                    {
                        var top = padding.top == null ? 0 : padding.top.value;
                        var bottom = padding.bottom == null ? 0 : padding.bottom.value;

                        rect.top -= top;
                        rect.height += top + bottom;
                    }
                }

                shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(rect));
            }

            return shapes;
        }

        //LabelView
        public IRectangle _getLabelViewRectangle(IAxisLabelView labelView)
        {
            var labelPadding = _labelPadding();
            var rect = ((labelView._getRotatedRectangle() as _RectangleShape)!);
            var x = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
            var y = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
            var x1 = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
            var y1 = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);

            var result = DrawingFactory.buildRectangle(x, y, x1 - x, y1 - y);

            if (_orientation() == Orientation.Vertical)
            {
                var left = labelPadding == null || labelPadding.left == null ? 0 : labelPadding.left.value;
                var right = labelPadding == null || labelPadding.right == null ? 0 : labelPadding.right.value;

                // With no padding option at all, the definition's default padding moves the
                // leading edge and a constant multiple of it widens the box. A padding option with
                // unset sides adds nothing on those sides.
                result.left -= labelPadding == null ? _definition._getDefaultLabelPadding() : left;
                result.width += labelPadding == null ? _definition._getDefaultLabelPadding() * _Constants.DIGITS_24 : left + right;
            }
            else
            {
                var top = labelPadding == null || labelPadding.top == null ? 0 : labelPadding.top.value;
                var bottom = labelPadding == null || labelPadding.bottom == null ? 0 : labelPadding.bottom.value;

                result.top -= labelPadding == null ? _definition._getDefaultLabelPadding() : top;
                result.height += labelPadding == null ? _definition._getDefaultLabelPadding() * _Constants.DIGITS_24 : top + bottom;
            }

            return result;
        }

        /// <summary>
        /// When the option has no major unit, a constant is returned instead of null, so
        /// _initializeScale still sets a unit unless that value is NaN.
        /// </summary>
        protected double? _majorUnit()
        {
            if (_definition._option.majorUnit == null)
            {
                return _Constants.DIGITS_2;
            }

            return _definition._option.majorUnit.value;
        }
        /// <summary>
        /// Same fallback as _majorUnit, applied to the minor unit.
        /// </summary>
        protected double? _minorUnit()
        {
            if (_definition._option.minorUnit == null)
            {
                return _Constants.DIGITS_2;
            }

            return _definition._option.minorUnit.value;
        }
        protected DateMode? _dateMode()
        {
            return _definition._option.dateMode;
        }
        /// <summary>
        /// The major date mode is read from the major unit option and is null when that option is
        /// missing.
        /// </summary>
        protected DateMode? _majorDateMode()
        {
            var majorUnit = _definition._option.majorUnit;
            if (majorUnit != null)
            {
                return majorUnit.dateMode;
            }

            return null;
        }
        protected DateMode? _minorDateMode()
        {
            var minorUnit = _definition._option.minorUnit;
            if (minorUnit != null)
            {
                return minorUnit.dateMode;
            }

            return null;
        }

        protected double _majorTickSize()
        {
            var majorTickSize = _definition._option.majorTickSize;

            if (majorTickSize != null)
            {
                return (double)majorTickSize.Value;
            }

            return _Constants.DIGITS_31;
        }
        protected double _minorTickSize()
        {
            var minorTickSize = _definition._option.minorTickSize;

            if (minorTickSize != null)
            {
                return (double)minorTickSize.Value;
            }

            return _Constants.DIGITS_24;
        }

        /// <summary>
        /// Defaults to outer tick marks, while _minorTicks defaults to none, so an option without
        /// tick settings draws only major ticks.
        /// </summary>
        protected virtual TickMark _majorTicks()
        {
            var majorTicks = _definition._option.majorTicks;
            if (majorTicks != null)
            {
                return majorTicks.Value;
            }

            return TickMark.outer;
        }

        protected TickMark _minorTicks()
        {
            var minorTicks = _definition._option.minorTicks;
            if (minorTicks != null)
            {
                return minorTicks.Value;
            }

            return TickMark.None;
        }
        protected TickMark _groupGrid()
        {
            return _definition._option.groupGrid;
        }
        protected IStyleOption _groupGridStyle()
        {
            return _definition._option.groupGridStyle;
        }
        protected bool _majorGrid()
        {
            return _definition._option.majorGrid;
        }
        protected bool _minorGrid()
        {
            return _definition._option.minorGrid;
        }
        protected ITextStyleOption _textStyle()
        {
            return _definition._option.textStyle;
        }
        protected ILabelStyleOption _labelStyle()
        {
            return _definition._option.labelStyle;
        }
        protected ILabelStyleOption _titleStyle()
        {
            return _definition._option.titleStyle;
        }
        protected IStyleOption _lineStyle()
        {
            return _definition._option.lineStyle;
        }
        protected IStyleOption _style()
        {
            return _definition._option.style;
        }
        /// <summary>
        /// The axis line is drawn by default unless the option sets axisLine to false.
        /// </summary>
        protected virtual bool _axisLine()
        {
            var axisLine = _definition._option.axisLine;
            if (axisLine != null)
            {
                return axisLine.Value;
            }
            return true;
        }

        protected IPaddingOption? _labelPadding()
        {
            var labelStyle = _labelStyle();
            if (labelStyle != null)
            {
                return labelStyle.padding;
            }

            return null;
        }
        /// <summary>
        /// Padding for the unit label comes from its own text style, not from the axis label style,
        /// and is null when there is no unit label.
        /// </summary>
        protected IPaddingOption? _unitLabelPadding()
        {
            var unitLabelView = _unitLabelView();
            if (unitLabelView == null)
            {
                return null;
            }
            var labelStyle = unitLabelView._getOption().textStyle;
            if (labelStyle != null)
            {
                return labelStyle.padding;
            }
            return null;
        }

        public virtual AxisPosition? _labels()
        {
            return _definition._option.labels;
        }
        /// <summary>
        /// An axis with no position option counts as outside.
        /// </summary>
        public virtual AxisPosition _position()
        {
            var position = _definition._option.position;
            if (position != null)
            {
                return position.Value;
            }

            return AxisPosition.outside;
        }
        protected virtual double? _origin()
        {
            return _definition._option.origin;
        }

        protected OverlappingLabels _overlappingLabels()
        {
            var overlappingLabels = _definition._option.overlappingLabels;
            if (overlappingLabels != null)
            {
                return overlappingLabels.Value;
            }
            return OverlappingLabels.Auto;
        }
        protected IFormatOption _format()
        {
            return _definition._option.format;
        }

        protected Orientation _orientation()
        {
            return _definition._orientation;
        }

        /// <summary>
        /// Uses the explicit title when given. Otherwise it joins the distinct, non-empty names of
        /// the data model's dimensions with "/", keeping first-seen order. Example: "Year", "Year"
        /// and "Region" give "Year/Region". It returns null when no names remain.
        /// </summary>
        public virtual string? _title()
        {
            var o = _definition._option;
            if (o.title != null)
            {
                return o.title;
            }

            var names = new List<string>();
            foreach (var dimension in _axisDataModel._getDimensions())
            {
                var name = dimension._name;
                if (name != null)
                {
                    if (names.indexOf(name) >= 0)
                    {
                        continue;
                    }
                    else if (name.Length <= 0)
                    {
                        continue;
                    }
                    names.push(name);
                }
            }

            if (names.Count > 0)
            {
                return names.join("/");
            }
            return null;
        }

        /// <summary>
        /// For the first category-encoded dimension that has field definitions, picks the angle at
        /// the index of its last field, falling back to the last angle when the list is shorter.
        /// Example: two fields and angles [0, 45, 90] give 45; one angle [30] gives 30. Without
        /// such a dimension, the first angle or null is returned.
        /// </summary>
        private double? _getActualLabelAngle()
        {
            var angles = _definition._option.labelAngle;
            int count = angles == null ? 0 : angles.Count;

            foreach (var dim in _axisDataModel._getDimensions())
            {
                var d = dim._getDefinition();
                if (d != null && d._getEncodingDefinition() is ICategoryEncodingDefinition)
                {
                    var definitions = d._getDataFieldDefinitions();
                    if (definitions != null && definitions.Count > 0)
                    {
                        int last = definitions.Count - 1;

                        if (last < count)
                        {
                            return angles[last];
                        }
                        else if (count > 0)
                        {
                            return angles[count - 1];
                        }
                    }
                }
            }

            if (count > 0)
            {
                return angles[0];
            }

            return null;
        }

        /// <summary>
        /// Returns one angle per field of the first category-encoded dimension that has fields: the
        /// option's list cut to that count and padded with its last angle. Example: three fields
        /// and [0, 45] give [0, 45, 45]. A missing or empty angle list gives an empty list.
        /// </summary>
        protected List<double?> _groupLabelAngles()
        {
            foreach (var dim in _axisDataModel._getDimensions())
            {
                var d = dim._getDefinition();
                if (d != null && d._getEncodingDefinition() is ICategoryEncodingDefinition)
                {
                    var definitions = d._getDataFieldDefinitions();

                    if (definitions != null && definitions.Count > 0)
                    {
                        int len = definitions.Count;
                        var angle = _definition._option.labelAngle;
                        if (angle == null)
                        {
                            return new List<double?>();
                        }

                        if (angle.Count != 0)
                        {
                            angle = angle.slice(0, len);
                            for (int i = angle.Count; i < len; i++)
                            {
                                angle.push(angle[angle.Count - 1]);
                            }

                            return angle;
                        }

                        return new List<double?>();
                    }
                }
            }

            return new List<double?>();
        }

        public bool? _getIsForwardDirection()
        {
            return _isForwardDirection;
        }

        public void _setIsForwardDirection(bool? value)
        {
            _isForwardDirection = value;
        }

        public bool _isMirror()
        {
            return _isForwardDirection.HasValue;
        }

        /// <summary>
        /// Layers the default line style, the global configuration style, the plot area style and
        /// the axis style, then applies the major or minor tick style option as a line style.
        /// </summary>
        protected IStyle _buildTickStyle(bool isMajor)
        {
            var tickStyle = _StyleUtility._buildStyle();
            var definition = _getDefinition();
            var coorDefinition = _getCoordinateSystemView()._getCoordinateSystemDefinition();

            _StyleUtility._applyStyle(tickStyle, _ViewUtility._defaultLineStyle());

            _OptionUtility._applyStyleOption(tickStyle, coorDefinition._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(tickStyle, coorDefinition._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(tickStyle, definition._option.style);

            _OptionUtility._applyLineStyleFromStyleOption(
                tickStyle, isMajor ?
                definition._option.majorTickStyle : definition._option.minorTickStyle);

            return tickStyle;
        }

        /// <summary>
        /// Uses the same layering as _buildTickStyle, but finishes with the group grid style
        /// option.
        /// </summary>
        protected IStyle _buildGroupGridLineStyle()
        {
            var groupGridLineStyle = _StyleUtility._buildStyle();
            var definition = _getDefinition();
            var coorDefinition = _getCoordinateSystemView()._getCoordinateSystemDefinition();

            _StyleUtility._applyStyle(groupGridLineStyle, _ViewUtility._defaultLineStyle());

            _OptionUtility._applyStyleOption(groupGridLineStyle, coorDefinition._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(groupGridLineStyle, coorDefinition._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(groupGridLineStyle, definition._option.style);

            _OptionUtility._applyLineStyleFromStyleOption(
                groupGridLineStyle, definition._option.groupGridStyle);

            return groupGridLineStyle;
        }

        /// <summary>
        /// Names the drawn group after the axis type; axis types other than category and value give
        /// null.
        /// </summary>
        protected string? _styleClassName()
        {
            var axisType = _definition._option.type;
            if (axisType == AxisType.category)
            {
                return "axis category";
            }
            else if (axisType == AxisType.value)
            {
                return "axis value";
            }

            return null;
        }
        protected IStyle _defaultLineStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }
        protected IStyle _defaultMajorGridStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }
        protected IStyle _defaultMinorGridStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        public new IAxisDefinition _getDefinition()
        {
            return _definition;
        }

        public ICoordinateSystemView _getCoordinateSystemView()
        {
            return (ICoordinateSystemView)_owner;
        }

        public IAxisDataModel _getAxisDataModel()
        {
            return _axisDataModel;
        }

        /// <summary>
        /// Visits the title, then the unit label, then every tick label. Visiting stops early when
        /// the context's cancel flag is set after the title or unit label callback.
        /// </summary>
        public void _traverseLabelView<TContext>(
            ITraverseCallbackWithContext<ILabelView, TContext> callback,
            TContext context)
            where TContext : class, ITraverseContext
        {
            if (_titleView() != null)
            {
                callback(_titleView(), context);
                if (context != null)
                {
                    if (context._cancel == true)
                    {
                        return;
                    }
                }
            }
            if (_unitLabelView() != null)
            {
                callback(_unitLabelView(), context);
                if (context != null)
                {
                    if (context._cancel == true)
                    {
                        return;
                    }
                }
            }
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _labelViews(), context, false);
        }
    }
}
