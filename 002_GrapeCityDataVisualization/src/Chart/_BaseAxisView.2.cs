/*
 * Provides the shared behaviour of a chart axis view that a concrete axis derives from. The
 * constructor builds the title and unit label views, an axis data model fed by the owner's plot
 * views, and the label layout, grid line, string format and overlap policies from built-in
 * builders plus the option's plugins. _createAxisScale turns the data model's scale type and
 * domain into an axis scale, applies origin, units, reversal, date modes and padding, and stores
 * it in the scale model, whose major tick values serve as the label views. _layout resets label
 * visibility and overlap before the subclass lays out content, and _drawView wraps subclass
 * rendering in a styled, optionally clipped group that uses the helpers for grid lines, ticks,
 * labels, unit label and title. Hit testing, layout shapes and label traversal walk the same child
 * views, and small accessors read the axis option and fill in defaults.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract partial class _BaseAxisView<TDefinition, TOwnerView> : _BaseView<TOwnerView>, IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal, IWithAxisDataModel, IShapeModel
        where TDefinition : IAxisDefinition
        where TOwnerView : ICoordinateSystemView
    {
        /// <summary>
        /// Cached identity built on the first call to _id; nothing in this class resets it
        /// afterwards.
        /// </summary>
        private string __id;
        /// <summary>
        /// Starts as the shared read-only rectangle, so _rectangle and _shape have a value before a
        /// subclass calls _updateRectangle.
        /// </summary>
        private IRectangle _axisRect = _Rectangle.ReadOnlyRect;
        /// <summary>
        /// Created once in the constructor through the overridable _createTitleView; hit testing,
        /// rendering, layout shapes and traversal all read it through _titleView.
        /// </summary>
        private readonly IAxisTitleView _axisTitle;
        /// <summary>
        /// Null when the axis option has no unitLabel, so every reader checks it for null first.
        /// </summary>
        private readonly IAxisUnitLabelView _unitLabel;
        /// <summary>
        /// Nothing in this class adds to the grid line and tick lists; it only reads them through
        /// the accessors for hit testing and rendering, drawing majors before minors so that minors
        /// at a major value can be skipped.
        /// </summary>
        private readonly List<IGridLineView> _majorGridLineViewList = new List<IGridLineView>();
        private readonly List<IGridLineView> _minorGridLineViewList = new List<IGridLineView>();
        private readonly List<IAxisTickView> _majorTickViewList = new List<IAxisTickView>();
        private readonly List<IAxisTickView> _minorTickViewList = new List<IAxisTickView>();
        /// <summary>
        /// Flag with no logic here; it is only read and written through _getExpand and _setExpand.
        /// </summary>
        private Boolean _expand;
        /// <summary>
        /// Rate that _getTickHeightBelowAxis uses for a tick mark other than Outside, Inside, Cross
        /// or None; at 1, such a mark measures like Outside.
        /// </summary>
        private readonly double _defaultTickRate = 1;
        /// <summary>
        /// Origin fixed by _adjustOrigin; while it is null, _getAcutalOrigin falls back to the
        /// option's origin.
        /// </summary>
        private double? _originValue;

        protected readonly IStringFormatting _stringFormatting;
        protected readonly ILabelViewOverlapPolicy _axisLabelViewOverlapPolicy;
        /// <summary>
        /// Built once in the constructor and fed dimensions and overlay domains through the
        /// forwarding methods; it supplies the scale type, domain, label keys, formats, token
        /// values and the fallback title.
        /// </summary>
        protected IAxisDataModel _axisDataModel;

        protected readonly TDefinition _definition;

        /// <summary>
        /// Fallback label angle that _getCorrectAngle uses only when the option gives no angle for
        /// the axis.
        /// </summary>
        private double? __autoAngle;
        private Options.TextOverflow? __autoOverflow;
        /// <summary>
        /// Holds the scale built by _createAxisScale; min, max, majorUnit, minorUnit, the decimal
        /// format and the major tick label views all read from it.
        /// </summary>
        private IAxisScaleModel __scaleModel;

        /// <summary>
        /// Draws the axis body inside the group that _drawView opens; subclasses decide which of
        /// the render helpers below to call and in what order.
        /// </summary>
        protected abstract void _renderContentGroup(IRender groupRender, IRenderContext context);

        protected abstract void _renderAxisLine(IRender render, IRenderContext context);

        public abstract IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize);

        /// <summary>
        /// Steps run in order: the definition is stored first because every later builder reads its
        /// option and plugins, then the title, unit label and data model are created, then the
        /// policies. The overridable _create methods called here run derived overrides before the
        /// derived constructor body, so an override must not rely on state that body sets.
        /// </summary>
        public _BaseAxisView(TOwnerView coordinateSystemView, TDefinition axisDefinition) : base(coordinateSystemView)
        {
            _definition = axisDefinition;

            this._axisTitle = this._createTitleView();
            this._unitLabel = this._createUnitLabelView();

            // Reads the owner's plot views, so it relies on the owner that the base constructor
            // has already set.
            this._axisDataModel = this._createAxisDataModel();
            // Starts empty; _createAxisScale later stores the built scale in it.
            this._scaleModel = new _AxisScaleModel();
            _axisLabelLayoutPolicy = _BuildInAxisLabelLayoutPolicyBuilderCollection
                    .defaultBuildInAxisLabelLayoutPolicyBuilders()
                    ._axisLabelLayoutPolicy(
                        this,
                        this._definition._option.plugins,
                        this._definition._pluginCollection);

            _gridLineDisplayPolicy = _BuildInGridLineDisplayPolicyBuilderCollection
                    ._defaultBuildInGridLineDisplayPolicyBuilders()
                    ._gridLineDisplayPolicy(
                        _definition._option.plugins,
                        _definition._pluginCollection);

            _stringFormatting = _BuildInStringFormatBuilderCollection
                    ._defaultBuildInstringFormatBuilders()
                    ._stringFormating(
                        _definition._option.plugins,
                        _definition._pluginCollection);

            // The overlap policy follows the overlappingLabels option, which defaults to Auto.
            this._axisLabelViewOverlapPolicy = this._createOverlapPolicy(this._overlappingLabels());
        }
        protected readonly IAxisLabelLayoutPolicy _axisLabelLayoutPolicy;
        protected readonly IGridLineDisplayPolicy _gridLineDisplayPolicy;

        public double? _autoAngle
        {
            get { return this.__autoAngle; }
            set { this.__autoAngle = value; }
        }

        public Options.TextOverflow? _autoOverflow
        {
            get { return this.__autoOverflow; }
            set { this.__autoOverflow = value; }
        }

        public IAxisScaleModel _scaleModel
        {
            get { return this.__scaleModel; }
            set { this.__scaleModel = value; }
        }

        public IRectangle _rectangle()
        {
            return this._axisRect;
        }

        /// <summary>
        /// Only subclasses set the axis rectangle; _drawView draws nothing while the stored
        /// rectangle is null.
        /// </summary>
        protected void _updateRectangle(IRectangle value)
        {
            this._axisRect = value;
        }

        #region _getLabelFormat
        /// <summary>
        /// Picks a label format in order of precedence: the option's format value, then the data
        /// model's format for the keys, then for a NaN value a decimal-places format derived from
        /// the scale's step, and finally the default number format for an integer value.
        /// </summary>
        public string _getLabelFormat(Options.DataValueType value, List<Options.DataValueType> keys)
        {
            double? max = null;
            double? min = null;
            double? tickNumber = null;
            string labelFormat = null;

            var formatOption = this._getDefinition()._option.format;
            if (formatOption != null)
            {
                labelFormat = formatOption.value;
            }

            if (labelFormat == null)
            {
                labelFormat = this._axisDataModel._getLabelFormat(keys);
            }

            // Without an explicit format, a NaN value gets a decimal-places format from the
            // scale's average step. For max 100, min 0 and 5 ticks the step is 20, which needs no
            // decimals; a major unit, when it is a number, replaces the average.
            if (labelFormat == null && Functions.isNaN(value))
            {
                max = this._scaleModel._maximum;
                min = this._scaleModel._minimum;
                tickNumber = this._scaleModel._getTickNumber();
                // A null bound counts as 0, and a null tick number divides by 0, which in double
                // arithmetic gives an infinite or NaN step.
                double? avgUnit = ((max ?? 0) - (min ?? 0)) / (tickNumber ?? 0);
                if (Functions.isNaN(this._scaleModel._majorUnit) == false)
                {
                    avgUnit = this._scaleModel._majorUnit;
                }
                labelFormat = this._axisValueToDecimalplaces(avgUnit);
            }

            // Reached with no format only for a value that is a number, since the NaN case above
            // always assigns one; an integer gets the default number format, while any other
            // value, or a missing string formatting, returns null.
            if (labelFormat == null)
            {
                if (this._stringFormatting != null)
                {
                    // default digit format.
                    if (Functions.isNaN(value))
                    {
                        return this._stringFormatting.defaultFormat(Options.DataType.Number, false);
                    }
                    // default int format.
                    if (_Utility._isInteger(value))
                    {
                        return this._stringFormatting.defaultFormat(Options.DataType.Number, false);
                    }
                }
            }

            return labelFormat;
        }

        /// <summary>
        /// Builds the format token from "_" and the decimal count that _getIntDigit finds: a step
        /// of 0.005 gives "_3", while 20, 0.5 or 0.25 give "_" alone.
        /// </summary>
        private string _axisValueToDecimalplaces(double? value)
        {
            if (value != null)
            {
                double a = (double)value;

                int intdigit = this._getIntDigit(a);
                if (intdigit <= 0)
                {
                    return "_";
                }

                return "_" + intdigit.ToString();
            }

            double scale = Math.round(value);
            if (scale != 0 && !Functions.isNaN(scale))
            {
                return "_0";
            }

            return "_";
        }

        /// <summary>
        /// Counts decimal places from the fraction part only, and reports them only when there are
        /// more than 2. Zero, negative and NaN inputs, whole numbers, and fractions needing at most
        /// 2 places all give 0. For 3.004 the fraction 0.004 has a log10 of about -2.4 and a floor
        /// of -3, so 3 is returned; for 2.5 the count is 1, which drops to 0.
        /// </summary>
        private int _getIntDigit(double a)
        {
            if (!(a <= 0) && !Functions.isNaN(a))
            {
                // Keep only the fraction part.
                a -= Math.floor(a);
                if (a == 0)
                {
                    return 0;
                }
                else // 0<a<1
                {
                    // Calculate the number of decimal places.
                    int decimalplaces = (int)Math.floor(Math.log(a) / Math.LN10);
                    decimalplaces = -decimalplaces;
                    if (decimalplaces > 2)
                    {
                        return decimalplaces;
                    }
                    decimalplaces = 0;
                    return decimalplaces;
                }
            }

            return 0;

        }
        #endregion

        #region _createOverlapPolicy
        /// <summary>
        /// Maps each overlapping-labels mode to its policy; any mode other than Auto, Hide and Show
        /// gets the hide-overlapping policy.
        /// </summary>
        protected ILabelViewOverlapPolicy _createOverlapPolicy(Options.OverlappingLabels overlappingLabels)
        {
            if (overlappingLabels == Options.OverlappingLabels.Auto)
            {
                return new _AxisLabelViewAutoOverlapPolicy();
            }
            else if (overlappingLabels == Options.OverlappingLabels.Hide)
            {
                return new _AxisLabelViewHideAllOverlapPolicy();
            }
            else if (overlappingLabels == Options.OverlappingLabels.Show)
            {
                return new _LabelViewShowOverlapPolicy();
            }
            else
            {
                return new _AxisLabelViewHideOverlapPolicy();
            }
        }
        #endregion

        /// <summary>
        /// Empty hook that _layout calls after resetting label visibility and overlap; subclasses
        /// place their content here.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        #region _hitTest
        /// <summary>
        /// Returns the first hit, testing major grid lines, minor grid lines, axis labels, unit
        /// label and title in that order before falling back to the base view's own test. A view on
        /// another z-level returns null without testing any child.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult ret = null;

            foreach (var view in this._majorGridLineViews())
            {
                ret = view._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            foreach (var view in this._minorGridLineViews())
            {
                ret = view._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            foreach (var view in this._labelViews())
            {
                ret = (view as _BaseAxisLabelView)._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            var unitLabelView = this._unitLabelView();
            if (unitLabelView != null)
            {
                ret = unitLabelView._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            var titleView = this._titleView();
            if (titleView != null)
            {
                ret = titleView._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
        #endregion
        /// <summary>
        /// Gathers the text encoding definitions of every plot view in the owning coordinate system
        /// and passes them to a new data model, with null as its second argument.
        /// </summary>
        protected IAxisDataModel _createAxisDataModel()
        {
            List<IAggregateContentEncodingDefinition> contentDefinitions = new List<IAggregateContentEncodingDefinition>();

            foreach (var plotView in this._getCoordinateSystemView()._getPlotViews())
            {
                foreach (var textEncodings in plotView._getDefinition()._getEncodingsDefinition()._textEncodingDefinitions)
                {
                    contentDefinitions.push(textEncodings);
                }
            }

            return new _AxisDataModel(contentDefinitions, null);
        }

        /// <summary>
        /// Gives the part of a tick that lies below the axis as 0.375 times (1 + rate) times the
        /// tick size, where rate is 1 for Outside, -1 for Inside and 0 for Cross. With size 8,
        /// Outside gives 6, Cross gives 3 and Inside gives 0; None always gives 0, and any other
        /// mark uses the default rate.
        /// </summary>
        protected double _getTickHeightBelowAxis(Options.TickMark tick, double ticksize)
        {
            double height = 0;
            double rate = this._defaultTickRate;
            if (tick == Options.TickMark.Outside)
            {
                rate = 1;
            }
            else if (tick == Options.TickMark.Inside)
            {
                rate = -1;
            }
            else if (tick == Options.TickMark.Cross)
            {
                rate = 0;
            }
            if (tick != Options.TickMark.None)
            {
                height += 0.375 * (1 + rate) * ticksize;
            }
            return height;
        }

        /// <summary>
        /// Angle precedence: the option's label angle for the axis's category fields, then the
        /// automatic angle, then 0.
        /// </summary>
        public double? _getCorrectAngle()
        {
            double? angle = this.__axisLabelAngle();

            if (angle == null)
            {
                if (this._autoAngle != null)
                    angle = this._autoAngle;
                else
                    angle = 0;
            }
            return angle;
        }

        /// <summary>
        /// Returns the shared default builder for each of the four scale types and null for any
        /// other, so _createAxisScale needs one of these four.
        /// </summary>
        private IAxisScaleBuilder _getAxisScaleBuilder(Options.ValueScaleType scaleType)
        {
            switch (scaleType)
            {
                case Options.ValueScaleType.Ordinal: { return _OrdinalAxisScaleBuilder.defaultOrdinalAxisScaleBuilder; }
                case Options.ValueScaleType.Linear: { return _LinearAxisScaleBuilder.defaultLinearAxisScaleBuilder; }
                case Options.ValueScaleType.Logarithmic: { return _LogAxisScaleBuilder.defaultLogAxisScaleBuilder; }
                case Options.ValueScaleType.Date: { return _TimeAxisScaleBuilder.defaultTimeAxisScaleBuilder; }
                default: break;
            }
            return null;
        }

        /// <summary>
        /// Fixes where this axis crosses the other one: at the origin its option gives, unless the other axis is
        /// logarithmic and the origin is not positive, where it falls back to the default position.
        /// </summary>
        public void _adjustOrigin(Options.IAxisOption otherOption, IAxisView otherAxisView)
        {
            var origin = this._origin();
            // Only an origin of zero or below is checked, since a logarithmic axis cannot place
            // it; a positive or null origin is kept as given.
            if (origin != null && origin <= 0)
            {
                // The other axis counts as logarithmic if its option says so or if its already
                // built scale is a logarithmic scale, so the check works both before and after
                // that axis builds its scale.
                var otherIsLog = (otherOption != null && otherOption.scale?.type == Options.ValueScaleType.Logarithmic)
                    || (otherAxisView != null && otherAxisView._scaleModel != null && otherAxisView._scaleModel._scale is ILogAxisScale);
                if (otherIsLog)
                {
                    origin = null;
                }
            }
            this._originValue = origin;
        }

        /// <summary>
        /// Returns the origin stored by _adjustOrigin, or the option's origin when nothing non-null
        /// is stored, including before _adjustOrigin has run.
        /// </summary>
        public double? _getAcutalOrigin()
        {
            double? origin = this._originValue;
            if (origin == null)
            {
                origin = this._origin();
            }
            return origin;
        }

        /// <summary>
        /// Built lazily from the coordinate system's id followed by the overridable identity
        /// content, then cached for later calls.
        /// </summary>
        public string _id()
        {
            if (this.__id == null)
            {
                this.__id = this._getCoordinateSystemView()._id() + this._createIdentityContent();
            }
            return this.__id;
        }

        /// <summary>
        /// Overridable suffix of the id; the base returns the hash of "axis".
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("axis");
        }

        #region IView
        /// <summary>
        /// Builds a new one-item list on each read, holding the axis rectangle shape.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>() { this._shape() };
            }
        }
        #endregion

        #region tick _build
        /// <summary>
        /// Turns a tick value into a label view: the data model gives the keys and the dimension
        /// value for the tick, the default label builder formats the text with the string
        /// formatting, and the subclass creates the view.
        /// </summary>
        public ITickValueModel _buildTickValue(double tick)
        {
            var keys = this._axisDataModel._getLabelKeys(tick);
            var itemValue = this._itemValue(tick);
            var label = _AxisLabelBuilder.defaultAxisLabelBuilder()
                .buildLabel(this, this._stringFormatting, itemValue, keys);
            return this._createAxisTickLabelView(label, tick, itemValue, keys);
        }

        protected abstract IAxisTickLabelView _createAxisTickLabelView(string label, double tick, Options.DataValueType value, List<Options.DataValueType> keys);
        #endregion

        /// <summary>
        /// Runs the axis conditional formatting rules against this view on each call.
        /// </summary>
        public void applyConditionalFormat()
        {
            new _AxisConditionalFormattingRuleRunner()._apply(this);
        }

        public Options.ElementType type
        {
            get
            {
                return Options.ElementType.Axis;
            }
        }

        /// <summary>
        /// The parent model is the owner coordinate system's layout view, not the coordinate system
        /// itself.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                return this._getCoordinateSystemView()._getLayoutView();
            }
        }

        public double? min
        {
            get
            {
                return this._scaleModel._minimum;
            }
        }

        public double? max
        {
            get
            {
                return this._scaleModel._maximum;
            }
        }

        public double? majorUnit
        {
            get
            {
                return this._scaleModel._majorUnit;
            }
        }

        public double? minorUnit
        {
            get
            {
                return this._scaleModel._minorUnit;
            }
        }

        public Options.AxisPosition position
        {
            get
            {
                return this._position();
            }
        }

        public Options.AxisType axisType
        {
            get
            {
                return this._definition._option.type;
            }
        }

        #region IQueryInterface
        /// <summary>
        /// Answers interface queries by name. Identity returns this view; IAxisTitle wraps the
        /// title view, or returns null when there is none; IGridLine wraps major and minor grid
        /// lines in one list, majors first; IAxisLabel and IAxisCategory wrap the label and
        /// category views. Other names go to the base view, and each wrapper is created anew per
        /// call.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if ((name == "identity") || (name == "IIdentityView"))
            {
                return this;
            }

            if (name == "IAxisTitle")
            {
                var view = this._titleView();

                if (view == null)
                {
                    return null;
                }

                return new _AxisTitle(view);
            }

            if (name == "IGridLine")
            {
                return new _GridLine(this._majorGridLineViews().concat(this._minorGridLineViews()));
            }

            if (name == "IAxisLabel")
            {
                return new _AxisLabel(this._labelViews());
            }

            if (name == "IAxisCategory")
            {
                return new _AxisCategoryModel(this._categoryValueViews());
            }

            return base.queryInterface(name);
        }
        #endregion
        /// <summary>
        /// The shape is a rectangle at the center of the axis rectangle with its width and height;
        /// before _updateRectangle runs, it uses the read-only default rectangle.
        /// </summary>
        public virtual IShape _shape()
        {
            return new _RectangleShape(this._rectangle().center.x, this._rectangle().center.y, this._rectangle().width, this._rectangle().height, 0);
        }

        /// <summary>
        /// Only an explicit true reverses the scale; a null or false option leaves it forward.
        /// </summary>
        protected virtual bool _getScaleReversed()
        {
            return this._definition._option.reversed == true;
        }

        /// <summary>
        /// Gives a new scale the origin its option sets; a logarithmic scale takes only a positive one,
        /// and an ordinal scale, whose categories count from 1, has none unless its option sets one; around a
        /// circle the origin 0 stays, so n categories take n slots of the turn.
        /// </summary>
        protected virtual void _adjustAxisScale(IAxisScale axisScale, Options.ValueScaleType scaleType, Options.IAxisOption option)
        {
            var origin = option?.origin;
            // An origin set in the option wins when it is a number and, for a logarithmic scale,
            // positive.
            if (origin != null && !Functions.isNaN(origin.Value) && (scaleType != Options.ValueScaleType.Logarithmic || origin.Value > 0))
            {
                axisScale._setOrigin(origin.Value);
            }
            else if (scaleType == Options.ValueScaleType.Ordinal && !(this is IRadialAxisView))
            {
                axisScale._setOrigin(double.NaN);
            }
        }

        #region update _scaleModel
        /// <summary>
        /// Copies the unit, reversal, date mode and padding settings from the option onto a freshly
        /// built scale; _createAxisScale calls it after setting the domain.
        /// </summary>
        private void _updateScale(IAxisScale axisScale)
        {
            double? majorUnit = this._majorUnit();
            // _majorUnit returns NaN when the option has no major unit, so the NaN check skips it
            // and the scale keeps its own unit; the same holds for the minor unit.
            if (majorUnit != null)
            {
                if (!Functions.isNaN(majorUnit))
                {
                    axisScale._setMajorUnit(majorUnit);
                }
            }

            double? minorUnit = this._minorUnit();
            if (minorUnit != null)
            {
                if (!Functions.isNaN(minorUnit))
                {
                    axisScale._setMinorUnit((double)minorUnit);
                }
            }

            axisScale._setReversed(this._getScaleReversed());

            // Date modes are set only on time scales; the major and minor modes are null when
            // their unit options are missing.
            if (axisScale is ITimeAxisScale)
            {
                (axisScale as ITimeAxisScale)._setBaseDateMode(this._dateMode());
                (axisScale as ITimeAxisScale)._setMajorDateMode(this._majorDateMode());
                (axisScale as ITimeAxisScale)._setMinorDateMode(this._minorDateMode());
            }

            if (axisScale is IPaddingAxisScale)
            {
                var tmpAxisScale = (IPaddingAxisScale)axisScale;
                // The same axisPadding value pads both ends of the domain.
                tmpAxisScale._setDomainPadding(new List<double>() { this._definition._option.axisPadding, this._definition._option.axisPadding });
            }
        }
        #endregion

        /// <summary>
        /// These forwarding methods hand dimension and domain work to the data model; what is
        /// applied through them feeds the scale type and domain that _createAxisScale reads.
        /// </summary>
        public void _resetAxisDataModel()
        {
            this._axisDataModel._reset();
        }

        public void _applyDimension(IDimension dimension)
        {
            this._axisDataModel._applyDimension(dimension);
        }

        public void _applyHierarchicalDimension(IDimension dimension)
        {
            this._axisDataModel._applyHierarchicalDimension(dimension);
        }

        public List<IDimension> _getDimensions()
        {
            return this._axisDataModel._getDimensions().asArray<IDimension>();
        }

        public Options.DataValueType _getTokenValue(string token, List<Options.DataValueType> keys)
        {
            return this._axisDataModel._getTokenValue(token, keys);
        }

        public void _applyOverlayDomain(IDataDomain overlayDomain)
        {
            this._axisDataModel._applyOverlayDomain(overlayDomain);
        }

        public IDataDomain _getOverlayDomain()
        {
            return this._axisDataModel._getOverlayDomain();
        }

        public Options.ValueScaleType _getScaleType()
        {
            return this._axisDataModel._getValueScaleType();
        }

        /// <summary>
        /// Maps a numeric tick or position to the dimension value it stands for; _buildTickValue
        /// uses this for label text.
        /// </summary>
        public Options.DataValueType _itemValue(double value)
        {
            return this._axisDataModel._getDimensionValue(value);
        }

        /// <summary>
        /// Builds the scale in a fixed order: the policy and the builder for the data model's scale
        /// type, then the origin, then the domain, then units and other settings through
        /// _updateScale, and finally it stores the scale in the scale model. The callback passed to
        /// the builder clears the cached category views whenever the scale's data ticks change.
        /// </summary>
        public IAxisScale _createAxisScale()
        {
            var axisScalePolicy = this._getAxisScalePolicy();
            IAxisScale axisScale = this._getAxisScaleBuilder(this._getScaleType()).build(this._definition._option, this, axisScalePolicy, (IAxisScale s) => { this._onDataTicksChange(s); });
            this._adjustAxisScale(axisScale, this._getScaleType(), this._definition._option);
            // the scale spans the data of the axis's dimensions and the overlays applied to it
            var dataDomain = this._axisDataModel._getDomain();
            var overlayDomain = this._axisDataModel._getOverlayDomain();
            double? min = dataDomain._min, max = dataDomain._max;
            // Each bound widens to the overlay: the overlay min replaces a data min that is null
            // or above it, and the overlay max replaces a data max that is null or below it. Data
            // 5 to 40 with overlay 0 to 50 gives 0 to 50; with overlay 10 to 30 it stays 5 to 40.
            if (overlayDomain._min != null && !(min <= overlayDomain._min)) min = overlayDomain._min;
            if (overlayDomain._max != null && !(max >= overlayDomain._max)) max = overlayDomain._max;
            axisScale._setDomain(new List<double?> { min, max });
            this._updateScale(axisScale);
            this._scaleModel._scale = axisScale;
            return axisScale;
        }

        /// <summary>
        /// Default reaction to a data tick change; an override that skips this base call leaves
        /// stale category views cached.
        /// </summary>
        protected virtual void _onDataTicksChange(IAxisScale scale)
        {
            this._onCategoryValueViewsChanged(scale);
        }

        #region _getAxisScalePolicy
        /// <summary>
        /// The scale policy comes from the built-in builders for the current scale type together
        /// with the option's plugins.
        /// </summary>
        protected IAxisScalePolicy _getAxisScalePolicy()
        {
            return _BuildInAxisScalePolicyBuilderCollection
                    ._defaultBuildInAxisScalePolicyBuilders()
                    ._axisScalePolicy(
                        this,
                        this._getScaleType(),
                        this._definition._option.plugins,
                        this._definition._pluginCollection);
        }
        #endregion

        public bool _getExpand() { return this._expand; }
        public void _setExpand(bool value) { this._expand = value; }

        public IAxisTitleView _titleView() { return this._axisTitle; }
        protected IAxisUnitLabelView _unitLabelView() { return this._unitLabel; }
        public List<IGridLineView> _majorGridLineViews() { return this._majorGridLineViewList; }
        public List<IGridLineView> _minorGridLineViews() { return this._minorGridLineViewList; }
        protected List<IAxisTickView> _majorTickViews() { return this._majorTickViewList; }
        protected List<IAxisTickView> _minorTickViews() { return this._minorTickViewList; }
        /// <summary>
        /// Overridable factory called from the constructor; the base creates the standard title
        /// view for this axis.
        /// </summary>
        protected virtual IAxisTitleView _createTitleView()
        {
            return new _BaseAxisTitleView(this);
        }

        /// <summary>
        /// Returns null when the option has no unitLabel, which is why every caller checks the unit
        /// label view for null.
        /// </summary>
        protected virtual IAxisUnitLabelView _createUnitLabelView()
        {
            Options.IUnitLabelOption option;
            if ((option = this._definition._option.unitLabel) != null)
            {
                return new _BaseAxisUnitLabelView(this, option);
            }
            return null;
        }
        /// <summary>
        /// Overridable factory for one tick view, built from its value, line and style.
        /// </summary>
        protected virtual IAxisTickView _createTickView(double tick, _RotatedLine rotateLine, IStyle style)
        {
            return new _BaseAxisTickView(this, tick, rotateLine, style);
        }
        #region Label/majorTickLabelViews
        /// <summary>
        /// By default the axis labels are the major tick label views; overrides can return other
        /// label views.
        /// </summary>
        public virtual List<IAxisLabelView> _labelViews()
        {
            return ArrayExtension.asArray<IAxisLabelView>(this._majorTickLabelViews());
        }

        /// <summary>
        /// Treats the scale model's major tick value models as tick label views; _buildTickValue
        /// produces each value model as an IAxisTickLabelView.
        /// </summary>
        public List<IAxisTickLabelView> _majorTickLabelViews()
        {
            return ArrayExtension.asArray<IAxisTickLabelView>(this._scaleModel._majorTickValueModels());
        }
        #endregion
        #region OrdinalCategory _categoryValueViews
        /// <summary>
        /// Clears the cache so that the next _categoryValueViews call rebuilds from the current
        /// scale.
        /// </summary>
        protected void _onCategoryValueViewsChanged(IAxisScale scale)
        {
            this.___categoryValueViews = null;
        }

        /// <summary>
        /// Lazy cache of category views; null means not built yet.
        /// </summary>
        protected List<ICategoryValueView> ___categoryValueViews = null;
        /// <summary>
        /// Builds on first use: an ordinal scale gets the subclass's category views, and any other
        /// scale, or no scale at all, gets an empty list, which is cached too until the next reset.
        /// </summary>
        public List<ICategoryValueView> _categoryValueViews()
        {
            if (this.___categoryValueViews == null)
            {
                if (this._scaleModel._scale is IOrdinalAxisScale)
                    this.___categoryValueViews = this._createCategoryValueViews((this._scaleModel._scale as IOrdinalAxisScale));
                else
                    this.___categoryValueViews = new List<ICategoryValueView>();
            }
            return this.___categoryValueViews;
        }

        protected virtual List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            return new List<ICategoryValueView>();
        }
        #endregion
        /// <summary>
        /// Empty hook that _layout calls last, after the content layout.
        /// </summary>
        protected virtual void _layoutCategoryValueView()
        {

        }
        /// <summary>
        /// Layout order matters: every label is made visible again, then the overlap policy resets
        /// its state for this axis, then the subclass lays out content and category views, so
        /// labels hidden in an earlier layout are considered again.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var labels = this._labelViews();
            for (int i = 0; i < labels.Count; i++)
            {
                labels[i]._visible = true;
            }

            this._axisLabelViewOverlapPolicy._resetOverlap(this);

            _layoutContent(render, rectangle, context);

            _layoutCategoryValueView();
        }

        /// <summary>
        /// Draws nothing until a rectangle is set. Otherwise it applies the axis style and text
        /// style inside a begin/restore transform pair and draws the content in a group named after
        /// the axis type; a clip region is used only in the label pass and only when a subclass
        /// returns a clip rectangle.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {

            if (this._rectangle() == null)
            {
                return;
            }

            render.beginTransform();

            _OptionUtility._applyStyleOption(render, this._style());
            _OptionUtility._applyTextStyleOption(render, this._textStyle());

            var clipRect = this._getClipRectangle();
            IRegion clipRegion = null;
            if (context._renderLabel)
            {
                if (clipRect != null)
                {
                    clipRegion = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clipRect.left, clipRect.top, clipRect.width, clipRect.height);
                }
            }

            render.drawGroup(this._styleClassName(), clipRegion, null, (IRender r) =>
            {
                this._renderContentGroup(r, context);
            });

            render.restoreTransform();
        }

        /// <summary>
        /// No clipping by default; overrides return a rectangle to clip to during the label pass.
        /// </summary>
        protected virtual IRectangle _getClipRectangle()
        {
            return null;
        }

        #region _renderContentViews

        /// <summary>
        /// Draws visible major grid lines first, recording their tick values, then visible minor
        /// grid lines whose value equals no recorded major value; unlike the tick check below, no
        /// tolerance applies. Nothing is drawn when the grid line display policy declines for this
        /// position and context.
        /// </summary>
        protected void _renderGridLineViews(IRender render, IRenderContext context)
        {
            if (this._shouldDisplayGridLineViews(context))
            {
                var tickLines = new List<double>();
                this._majorGridLineViews().forEach((a) => {
                    if (a != null && a._isVisible()) { tickLines.push(a._tick); a._render(render, context); }
                });
                this._minorGridLineViews().forEach((a) => {
                    if (a != null && a._isVisible())
                    {
                        if (tickLines.indexOf(a._tick) < 0)
                            a._render(render, context);
                    }
                });
            }
        }

        /// <summary>
        /// Matches a tick value exactly or within 0.000001, so floating-point drift such as
        /// 0.30000000000000004 against 0.3 still counts as the same tick.
        /// </summary>
        private bool isIncludeTicks(List<double> ticklist, double tick)
        {
            bool hitFlg = false;
            foreach (double item in ticklist)
            {
                if (item == tick)
                {
                    hitFlg = true;
                    break;
                }
                else
                {
                    if (Math.abs(item - tick) <= 0.000001)
                    {
                        hitFlg = true;
                        break;
                    }
                }
            }
            return hitFlg;
        }

        /// <summary>
        /// Ticks draw only outside the label pass and only when the axis has a position; each tick
        /// gets its own group named "tick".
        /// </summary>
        protected virtual void _renderTickViews(IRender render, IRenderContext context)
        {
            if (context._renderLabel || this._position() == Options.AxisPosition.None)
            {
                return;
            }
            List<double> tickListTmp = new List<double>();
            if (this._majorTicks() != Options.TickMark.None)
            {
                // draw major tick views
                foreach (var majorTick in this._majorTickViews())
                {
                    // A fresh local per tick, so each render callback draws its own tick.
                    var tick = majorTick;
                    tickListTmp.push(tick._tick);
                    render.drawGroup("tick", null, null, (IRender r) =>
                    {
                        tick._render(r, context);
                    });
                }
            }
            if (this._minorTicks() != Options.TickMark.None)
            {
                // draw minor tick views
                foreach (var minorTick in this._minorTickViews())
                {
                    var tick = minorTick;
                    // A minor tick on a major tick value is drawn only when the two marks differ
                    // and neither is Cross. With major Outside and minor Inside both show at a
                    // shared value; with the same mark, or with either set to Cross, the minor one
                    // is dropped. When major ticks are None no values are recorded, so every minor
                    // tick is drawn.
                    var result = isIncludeTicks(tickListTmp, tick._tick);
                    if (result == false
                        || (_majorTicks() != _minorTicks() && _majorTicks() != Options.TickMark.Cross && _minorTicks() != Options.TickMark.Cross))
                    {
                        render.drawGroup("tick", null, null, (IRender r) =>
                        {
                            tick._render(r, context);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Draws every non-null label view during the label pass, through the concrete label view's
        /// render.
        /// </summary>
        protected virtual void _renderLabelViews(IRender render, IRenderContext context)
        {
            if (!this._shouldDisplayLabelViews(context))
            {
                return;
            }

            this._labelViews().forEach((IAxisLabelView axisLabelView, int idx) =>
                 {
                     if (axisLabelView != null)
                     {
                         (axisLabelView as _BaseAxisLabelView)._render(render, context);
                     }
                 });
        }

        /// <summary>
        /// The unit label draws only in the label pass and only when labels are not set to None; a
        /// null labels option still draws it.
        /// </summary>
        protected void _renderUnitLabelView(IRender render, IRenderContext context)
        {
            var unitLabel = this._unitLabelView();
            if (unitLabel != null)
            {
                if (context._renderLabel)
                {
                    var _labels = this._labels();
                    var noPosition = Options.AxisPosition.None;
                    if (_labels != noPosition)
                    {
                        unitLabel._render(render, context);
                    }
                }
            }
        }

        /// <summary>
        /// The title draws only in the label pass, on an axis with a position, and only when a
        /// title view exists.
        /// </summary>
        protected void _renderTitleView(IRender render, IRenderContext context)
        {
            if (!context._renderLabel)
            {
                return;
            }

            if (this._position() == Options.AxisPosition.None)
            {
                return;
            }

            if (this._titleView() == null)
            {
                return;
            }

            this._titleView()._render(render, context);
        }
        #endregion
        /// <summary>
        /// Layers style options onto the given style in order: the configuration style, then the
        /// plot area style, then this axis's style, so the axis's own settings are applied last.
        /// </summary>
        protected void _applyStyle(IStyle style)
        {
            ICoordinateSystemDefinition mapping = this._getCoordinateSystemView()._getCoordinateSystemDefinition();

            _OptionUtility._applyStyleOption(style, mapping._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(style, mapping._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(style, this._style());
        }

        #region _shouldDisplayGridLineViews
        /// <summary>
        /// Delegates to the grid line display policy chosen in the constructor, passing the axis
        /// position and the render context.
        /// </summary>
        protected bool _shouldDisplayGridLineViews(IRenderContext context)
        {
            return this._gridLineDisplayPolicy._shouldDisplay(this._position(), context);
        }
        #endregion

        #region _shouldDisplayLabelViews
        /// <summary>
        /// Labels show only in the label pass, on an axis whose position is not None and whose
        /// labels option is not None; a null labels option counts as shown.
        /// </summary>
        protected bool _shouldDisplayLabelViews(IRenderContext context)
        {
            if (context._renderLabel && this._position() != Options.AxisPosition.None)
            {
                Options.AxisPosition? _labels = this._labels();
                Options.AxisPosition axisPosition = Options.AxisPosition.None;
                if (_labels == axisPosition)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region _getLayoutShapes and _getLayoutLabelShapes
        /// <summary>
        /// The title's rotated rectangle is added after the label shapes only when requested and
        /// only when the title is visible.
        /// </summary>
        public virtual List<_RectangleShape> _getLayoutShapes(bool containTitle)
        {
            List<_RectangleShape> ret = this._getLayoutLabelShapes();
            var axisTitle = this._titleView();
            if (containTitle)
            {
                if (axisTitle != null)
                {
                    if (axisTitle._isVisible())
                    {
                        ret.push(axisTitle._rotatedRectangle());
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Collects one axis-aligned box per visible label, padded by _getLabelViewRectangle, then
        /// one for a visible unit label; neither is collected when labels are set to None.
        /// </summary>
        public virtual List<_RectangleShape> _getLayoutLabelShapes()
        {
            var ret = new List<_RectangleShape>();

            this._labelViews().forEach((IAxisLabelView labelView) =>
                 {
                     if (!labelView._isVisible())
                     {
                         return;
                     }

                     Options.AxisPosition? _labels = this._labels();
                     Options.AxisPosition axisPosition = Options.AxisPosition.None;
                     if (_labels == axisPosition)
                     {
                         return;
                     }

                     var _labelRectangle = this._getLabelViewRectangle(labelView);
                     ret.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_labelRectangle));

                 });

            var unitLabel = this._unitLabelView();
            if (unitLabel != null)
            {
                if (unitLabel._isVisible())
                {
                    var padding = this._unitLabelPadding();

                    var _labels = this._labels();
                    var noPosition = Options.AxisPosition.None;
                    if (_labels != noPosition)
                    {
                        // The unit label's box is the bounding box of its four rotated corners,
                        // padded only along the axis direction and only by its own text style
                        // padding, with no default padding.
                        var unitRect = unitLabel._getRotatedRectangle();
                        var left = Math.min(unitRect.leftTop.x, unitRect.rightTop.x, unitRect.rightBottom.x, unitRect.leftBottom.x);
                        var top = Math.min(unitRect.leftTop.y, unitRect.rightTop.y, unitRect.rightBottom.y, unitRect.leftBottom.y);
                        var right = Math.max(unitRect.leftTop.x, unitRect.rightTop.x, unitRect.rightBottom.x, unitRect.leftBottom.x);
                        var bottom = Math.max(unitRect.leftTop.y, unitRect.rightTop.y, unitRect.rightBottom.y, unitRect.leftBottom.y);
                        var rect = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
                        if ((this._orientation() == Orientation.Horizontal))
                        {
                            double leftPadding = 0, rightPadding = 0;
                            if (padding != null)
                            {
                                leftPadding = padding.left?.value ?? 0;
                                rightPadding = padding.right?.value ?? 0;
                            }
                            rect.left -= leftPadding;
                            rect.width += leftPadding + rightPadding;
                        }
                        else if (this._orientation() == Orientation.Vertical)
                        {
                            double topPadding = 0, bottomPadding = 0;
                            if (padding != null)
                            {
                                topPadding = padding.top?.value ?? 0;
                                bottomPadding = padding.bottom?.value ?? 0;
                            }
                            rect.top -= topPadding;
                            rect.height += topPadding + bottomPadding;
                        }
                        ret.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(rect));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Turns a label's rotated rectangle into the axis-aligned box of its four corners, then
        /// widens it along the axis direction. Corners at x 5, 10, 25 and 30 give left 5 and width
        /// 25; with no label padding option and a default of 2, this becomes left 3 and width 29.
        /// With a padding option, a missing side counts as 0 rather than the default.
        /// </summary>
        public IRectangle _getLabelViewRectangle(IAxisLabelView labelView)
        {
            var labelRect = labelView._getRotatedRectangle() as _RectangleShape;

            var left = Math.min(labelRect.leftTop.x, labelRect.rightTop.x, labelRect.rightBottom.x, labelRect.leftBottom.x);
            var top = Math.min(labelRect.leftTop.y, labelRect.rightTop.y, labelRect.rightBottom.y, labelRect.leftBottom.y);
            var right = Math.max(labelRect.leftTop.x, labelRect.rightTop.x, labelRect.rightBottom.x, labelRect.leftBottom.x);
            var bottom = Math.max(labelRect.leftTop.y, labelRect.rightTop.y, labelRect.rightBottom.y, labelRect.leftBottom.y);
            var ret = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);

            var padding = this._labelPadding();

            if (this._orientation() == Orientation.Horizontal)
            {
                double leftPadding = 0, rightPadding = 0;
                if (padding != null)
                {
                    leftPadding = padding.left?.value ?? 0;
                    rightPadding = padding.right?.value ?? 0;
                }
                ret.left -= (padding != null ? leftPadding : this._definition._getDefaultLabelPadding());
                ret.width += (padding != null ? (leftPadding + rightPadding) : (this._definition._getDefaultLabelPadding() * 2));
            }
            else if (this._orientation() == Orientation.Vertical)
            {
                double topPadding = 0, bottomPadding = 0;
                if (padding != null)
                {
                    topPadding = padding.top?.value ?? 0;
                    bottomPadding = padding.bottom?.value ?? 0;
                }
                ret.top -= (padding != null ? topPadding : this._definition._getDefaultLabelPadding());
                ret.height += (padding != null ? (topPadding + bottomPadding) : (this._definition._getDefaultLabelPadding() * 2));
            }

            return ret;
        }
        #endregion

        #region _majorUnit,_minorUnit,_dateMode,_majorDateMode,_minorDateMode
        /// <summary>
        /// Returns NaN, not null, when the option has no major unit, which _updateScale reads as
        /// unset; the minor unit works the same way.
        /// </summary>
        protected double? _majorUnit()
        {
            if (this._definition._option.majorUnit == null)
                return double.NaN;
            return this._definition._option.majorUnit.value;
        }

        protected double? _minorUnit()
        {
            if (this._definition._option.minorUnit == null)
                return double.NaN;
            return this._definition._option.minorUnit.value;
        }

        protected Options.DateMode? _dateMode()
        {
            return this._definition._option.dateMode;
        }

        /// <summary>
        /// The major and minor date modes come from their unit options and are null when those
        /// options are missing.
        /// </summary>
        protected Options.DateMode? _majorDateMode()
        {
            if (this._definition._option.majorUnit != null)
            {
                return this._definition._option.majorUnit.dateMode;
            }
            return null;
        }

        protected Options.DateMode? _minorDateMode()
        {
            if (this._definition._option.minorUnit != null)
            {
                return this._definition._option.minorUnit.dateMode;
            }
            return null;
        }
        #endregion
        #region option Properties
        /// <summary>
        /// Tick sizes default to 8 for major and 2 for minor ticks when the option leaves them
        /// null.
        /// </summary>
        protected double _majorTickSize()
        {
            double? majorTickSize = this._definition._option.majorTickSize;
            if (majorTickSize != null)
            {
                return (double)majorTickSize;
            }

            return 8;
        }

        protected double _minorTickSize()
        {
            double? minorTickSize = this._definition._option.minorTickSize;
            if (minorTickSize != null)
            {
                return (double)minorTickSize;
            }

            return 2;
        }

        /// <summary>
        /// Major ticks default to Outside and minor ticks to None, so without options only major
        /// ticks draw.
        /// </summary>
        protected virtual Options.TickMark _majorTicks()
        {
            return this._definition._option.majorTicks ?? Options.TickMark.Outside;
        }

        protected Options.TickMark _minorTicks()
        {
            return this._definition._option.minorTicks ?? Options.TickMark.None;
        }

        protected Options.TickMark _groupGrid()
        {
            return this._definition._option.groupGrid;
        }

        protected Options.IStyleOption _groupGridStyle()
        {
            return this._definition._option.groupGridStyle;
        }

        protected bool _majorGrid()
        {
            return this._definition._option.majorGrid;
        }

        protected bool _minorGrid()
        {
            return this._definition._option.minorGrid;
        }

        protected Options.ITextStyleOption _textStyle()
        {
            return this._definition._option.textStyle;
        }

        protected Options.ILabelStyleOption _labelStyle()
        {
            return this._definition._option.labelStyle;
        }

        protected Options.ILabelStyleOption _titleStyle()
        {
            return this._definition._option.titleStyle;
        }

        protected Options.IStyleOption _lineStyle()
        {
            return this._definition._option.lineStyle;
        }

        protected Options.IStyleOption _style()
        {
            return this._definition._option.style;
        }

        /// <summary>
        /// The axis line shows unless the option turns it off.
        /// </summary>
        protected virtual bool _axisLine()
        {
            return this._definition._option.axisLine ?? true;
        }

        /// <summary>
        /// Label padding comes from the label style. It is null when there is no label style or the
        /// style sets no padding, which makes _getLabelViewRectangle use the default padding.
        /// </summary>
        protected Options.IPaddingOption _labelPadding()
        {
            Options.ILabelStyleOption labelStyleOption;

            if ((labelStyleOption = this._labelStyle()) != null)
            {
                return labelStyleOption.padding;
            }

            return null;

        }

        /// <summary>
        /// Unit label padding comes from the unit label option's text style; it is null when there
        /// is no unit label or no text style.
        /// </summary>
        protected Options.IPaddingOption _unitLabelPadding()
        {
            var unitLabelView = this._unitLabelView();

            if (unitLabelView == null)
                return null;

            var labelStyleOption = unitLabelView._getOption().textStyle;

            if (labelStyleOption != null)
            {
                return labelStyleOption.padding;
            }

            return null;
        }

        /// <summary>
        /// Null means the option does not set labels; the display checks treat null as shown.
        /// </summary>
        public virtual Options.AxisPosition? _labels()
        {
            return this._definition._option.labels;
        }

        /// <summary>
        /// The axis position defaults to Near.
        /// </summary>
        public virtual Options.AxisPosition _position()
        {
            return this._definition._option.position ?? Options.AxisPosition.Near;
        }

        /// <summary>
        /// Raw origin from the option, before _adjustOrigin applies the logarithmic check.
        /// </summary>
        protected virtual double? _origin() { return this._definition._option.origin; }

        protected Options.OverlappingLabels _overlappingLabels()
        {
            return this._definition._option.overlappingLabels ?? Options.OverlappingLabels.Auto;
        }

        protected Options.IFormatOption _format() { return this._definition._option.format; }

        protected Orientation _orientation() { return this._definition._orientation; }

        #endregion

        #region _title
        /// <summary>
        /// The option title wins; otherwise the distinct non-empty dimension names are joined with
        /// "|", so dimensions Region, Region and Year give "Region|Year". The result is null when
        /// no dimension has a name.
        /// </summary>
        public virtual string _title()
        {
            if ((this._definition._option.title) != null)
            {
                return (this._definition._option.title);
            }

            var label_tmp = new List<string>();
            var vDimensions = this._axisDataModel._getDimensions();
            for (var i = 0; i < vDimensions.Count; i++)
            {
                var strTmp = vDimensions[i]._name;
                if (strTmp != null && strTmp.Length > 0 && label_tmp.indexOf(strTmp) < 0)
                {
                    label_tmp.push(strTmp);
                }
            }

            if (label_tmp.Count > 0)
            {
                return label_tmp.join("|");
            }

            return null;
        }
        #endregion

        #region private LabelAngle
        /// <summary>
        /// Picks the option's label angle for the first dimension with a category encoding and at
        /// least one data field: the angle at the index of its last field, or the last angle when
        /// the list is shorter. With angles 0 and 45, one field gives 0 and three fields give 45.
        /// Without such a dimension the first angle is used; with no angles, the result is null.
        /// </summary>
        private double? __axisLabelAngle()
        {
            var _labelAngle = this._definition._option.labelAngle;
            int len = _labelAngle != null ? _labelAngle.Count : 0;
            foreach (var item in this._axisDataModel._getDimensions())
            {
                var dimensionDefinition = item._getDefinition();

                if (dimensionDefinition == null)
                {
                    continue;
                }

                if (!(dimensionDefinition._getEncodingDefinition() is ICategoryEncodingDefinition))
                {
                    continue;
                }

                var dataFieldDefinitions = dimensionDefinition._getDataFieldDefinitions();
                if (dataFieldDefinitions == null)
                {
                    continue;
                }

                if (dataFieldDefinitions.Count == 0)
                {
                    continue;
                }

                var index = dataFieldDefinitions.Count - 1;
                while (true)
                {
                    if (index < len)
                    {
                        return _labelAngle[index];
                    }

                    if (len <= 0)
                    {
                        break;
                    }
                    return _labelAngle[len - 1];

                }
            }
            if (len > 0)
            {
                return _labelAngle[0];
            }
            else
                return null;
        }

        /// <summary>
        /// For the first dimension with a category encoding and data fields, returns one angle per
        /// field: the option's angles cut to the field count and padded with the last angle. Angle
        /// 30 with three fields gives 30, 30, 30; angles 0, 45 and 90 with two fields give 0 and
        /// 45. The list is empty when there is no such dimension or no angles.
        /// </summary>
        protected List<double?> _groupLabelAngles()
        {
            var _labelAngle = this._definition._option.labelAngle;
            var vDimensions = this._axisDataModel._getDimensions();

            for (var i = 0; i < vDimensions.Count; i += 1)
            {
                var dimension = vDimensions[i];
                var dimensionDefinition = dimension._getDefinition();

                if (dimensionDefinition == null)
                {
                    continue;
                }

                if (!(dimensionDefinition._getEncodingDefinition() is ICategoryEncodingDefinition))
                {
                    continue;
                }

                var dataFieldDefinitions = dimensionDefinition._getDataFieldDefinitions();
                if (dataFieldDefinitions == null)
                {
                    continue;
                }

                if (dataFieldDefinitions.Count == 0)
                {
                    continue;
                }

                var fieldCount = dataFieldDefinitions.Count;

                if (_labelAngle == null || _labelAngle.Count == 0)
                {
                    return new List<double?>();
                }

                _labelAngle = _labelAngle.slice(0, fieldCount);
                for (var j = _labelAngle.Count; j < fieldCount; j += 1)
                {
                    _labelAngle.push(_labelAngle[_labelAngle.Count - 1]);
                }

                return _labelAngle;

            }
            return new List<double?>();

        }
        #endregion

        #region _isForwardDirection,_isMirror
        /// <summary>
        /// Null until set; any non-null value, true or false, makes _isMirror report true.
        /// </summary>
        private bool? __isForwardDirection = null;
        public bool? _getIsForwardDirection() { return this.__isForwardDirection; }
        public void _setIsForwardDirection(bool? value) { this.__isForwardDirection = value; }
        public bool _isMirror()
        {
            return this.__isForwardDirection != null ? true : false;
        }
        #endregion
        /// <summary>
        /// Builds a tick style in layers: the default line style, then the configuration, plot area
        /// and axis styles, then the major or minor tick style applied as a line style.
        /// </summary>
        protected IStyle _buildTickStyle(bool isMajor)
        {
            var style = _StyleUtility._buildStyle();
            var axis = this._getDefinition();
            var view = this._getCoordinateSystemView()._getCoordinateSystemDefinition();
            _StyleUtility._applyStyle(style, _ViewUtility._defaultLineStyle());
            _OptionUtility._applyStyleOption(style, view._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(style, view._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(style, axis._option.style);
            _OptionUtility._applyLineStyleFromStyleOption(style, isMajor ? axis._option.majorTickStyle : axis._option.minorTickStyle);
            return style;
        }

        /// <summary>
        /// Uses the same layering as the tick style, ending with the group grid style option.
        /// </summary>
        protected IStyle _buildGroupGridLineStyle()
        {
            var style = _StyleUtility._buildStyle();
            var axis = this._getDefinition();
            var view = this._getCoordinateSystemView()._getCoordinateSystemDefinition();
            _StyleUtility._applyStyle(style, _ViewUtility._defaultLineStyle());
            _OptionUtility._applyStyleOption(style, view._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(style, view._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(style, axis._option.style);
            _OptionUtility._applyLineStyleFromStyleOption(style, axis._option.groupGridStyle);
            return style;
        }

        /// <summary>
        /// Gives the group class name for X and Y axes and null for any other axis type; _drawView
        /// passes it to drawGroup.
        /// </summary>
        protected string _styleClassName()
        {
            switch (this._definition._option.type)
            {
                case Options.AxisType.X: { return "x-axis"; }
                case Options.AxisType.Y: { return "y-axis"; }
                default:break;
            }
            return null;
        }

        #region default style
        /// <summary>
        /// The default line, major grid and minor grid styles all return the same default line
        /// style.
        /// </summary>
        protected IStyle _defaultLineStyle() { return _ViewUtility._defaultLineStyle(); }

        protected IStyle _defaultMajorGridStyle() { return _ViewUtility._defaultLineStyle(); }

        protected IStyle _defaultMinorGridStyle() { return _ViewUtility._defaultLineStyle(); }
        #endregion

        public IAxisDefinition _getDefinition() { return (IAxisDefinition)this._definition; }

        /// <summary>
        /// The owner given to the constructor is the coordinate system view.
        /// </summary>
        public ICoordinateSystemView _getCoordinateSystemView() { return (ICoordinateSystemView)this._owner; }

        public IAxisDataModel _getAxisDataModel()
        {
            return this._axisDataModel;
        }

        #region traverse
        /// <summary>
        /// Visits the title, then the unit label, then every label view; after each of the first
        /// two it stops if a non-null context has been cancelled.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            if (this._titleView() != null)
            {
                callback(this._titleView(), context);
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
            }

            if (this._unitLabelView() != null)
            {
                callback(this._unitLabelView(), context);
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
            }

            _TraverseUtility._traverseArrayWithTraverseContext<ILabelView, IAxisLabelView, TContext>(callback, this._labelViews(), context, false);
        }
        #endregion
    }
}
