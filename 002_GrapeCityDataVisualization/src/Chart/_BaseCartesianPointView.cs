/*
 * Builds and maintains a single cartesian data point view: construction, identity, styling,
 * trackers and background drawing. The constructor registers the point's x and y values with the
 * group's dimensions. It also converts null or NaN values according to the plot's show-null
 * settings, and records any value still missing. `_onFilteredChanged` later removes or re-adds the
 * same dimension values, so axis ranges follow filtering. Style lookups fall back from the point's
 * own style through series styles to the plot style. The rectangle set during layout drives
 * trackers, hit testing, shapes and the background shape built after `_layoutContent`.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    using System.Text.Json;

    public abstract partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : _BasePointView<TDefinition, TOwnerView, TData, TStyleBuilder>, ICartesianPointView, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode, ICartesianPointModel, IShowTrackerViewModel, IQueryShowTrackerModel, IPointPathExpressionAdapter
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
        where TStyleBuilder : class, IPointStyleBuilder
    {
        /// <summary>
        /// Builds adorner locations from this view's rectangle; shared by the view for its whole
        /// lifetime.
        /// </summary>
        private readonly IRectangleViewAdornerLocationListBuilderCallback _adornerLocationListBuilderCallback = _RectangleViewAdornerLocationListBuilderCallback._getDefaultBuilderCallback();

        private bool _valueIsOutOfAxesRange;
        /// <summary>
        /// Set by data scale filtering; anything other than None hides the point and suppresses its
        /// background.
        /// </summary>
        private _DataScaleFilteredType? _dataScaleFilteredTypeValue;
        private int _pointIndex;
        /// <summary>
        /// Explicit x position set during layout; when null, `_getXPos` falls back to the x value
        /// index.
        /// </summary>
        private double? _xPos;
        private readonly List<IOverlayItemView> _overlayItemViewList;
        private double? _offset;
        /// <summary>
        /// Lower-bound override written by stacking or range layout; null means use the data's
        /// lower value.
        /// </summary>
        private double? _yDisplayLowerValue;
        /// <summary>
        /// Display value override written during layout; for points without data it holds the zero
        /// placeholder under `ShowNulls.Zeros`.
        /// </summary>
        private double? _yDisplayValue;

        /// <summary>
        /// X value used in place of data when the point has no data.
        /// </summary>
        private IDimensionValue _xDimensionValue;
        /// <summary>
        /// Synthetic y dimension values for empty points, created only under `ShowNulls.Zeros` and
        /// kept in step with the display overrides.
        /// </summary>
        private IDimensionValue _yDisplayValueDefinition;
        private IDimensionValue _yLowerDimensionValue;
        /// <summary>
        /// True when the point's value is null or NaN and was not zeroed; `_isFiltered` then treats
        /// the point as filtered.
        /// </summary>
        private bool _xValueIsMissing;

        /// <summary>
        /// Starts as a zero-size rectangle so rectangle reads before layout never see null.
        /// </summary>
        private IRectangle _rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
        protected IGraphicsShape _backgroundGraphicsShape;

        /// <summary>
        /// The order matters: the x and y values are registered with the group dimensions before
        /// any null or NaN value is replaced by 0. A value set to 0 here is written into the data
        /// after registration.
        /// </summary>
        public _BaseCartesianPointView(
              TOwnerView ownerView
            , TData data
            , int index)
            : base(ownerView, data)
        {
            _overlayItemViewList = new List<IOverlayItemView>();

            this.valueIsOutOfAxesRange = false;
            _pointIndex = index;
            _dataScaleFilteredType = null;
            _offset = null;
            _xValueIsMissing = false;

            IDimension xDimension = ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._x();

            IDimension yDimension = ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._y();

            // `xValueShowNulls` holds the plot's show-nulls setting and is checked against null
            // values. `yValueShowNulls` holds the show-NaNs setting and is checked against NaN
            // values.
            var xValueShowNulls = ownerView._getCartesianGroupView()._getCartesianPlotView()._showNulls();

            var yValueShowNulls = ownerView._getCartesianGroupView()._getCartesianPlotView()._showNaNs();

            if (data != null)
            {
                _setDimensionValue(xDimension, data._xValue());

                foreach (var dimensionValue in data._yValues())
                {
                    _setDimensionValue(yDimension, dimensionValue);
                }

                var dataObject = _data;
                if (dataObject is ICartesianValuePointData)
                {
                    var valuePoint = dataObject as ICartesianValuePointData;

                    var value = valuePoint._getValue();
                    // Null with show-nulls as Zeros, or NaN with show-NaNs as Zeros, becomes 0 in
                    // the data. Any other null or NaN marks the point missing, and it is then
                    // treated as filtered.
                    if ((value == null && xValueShowNulls == ShowNulls.Zeros) || (Functions.isNaN(value) && yValueShowNulls == ShowNulls.Zeros))
                    {
                        valuePoint._setYValue(0);
                    }
                    else if (value == null || Functions.isNaN(value))
                    {
                        _xValueIsMissing = true;
                    }
                }
                else if (dataObject is ICartesianRangeValuePointData)
                {
                    var rangeValuePoint = dataObject as ICartesianRangeValuePointData;

                    var upper = rangeValuePoint._getUpper();
                    var lower = rangeValuePoint._getLower();
                    // Upper and lower bounds are checked separately, so a range with one bad bound
                    // is still missing even if the other bound is fine.
                    if ((upper == null && xValueShowNulls == ShowNulls.Zeros) || (Functions.isNaN(upper) && yValueShowNulls == ShowNulls.Zeros))
                    {
                        rangeValuePoint._setUpper(0);
                    }
                    else if (upper == null || Functions.isNaN(upper))
                    {
                        _xValueIsMissing = true;
                    }

                    if ((lower == null && xValueShowNulls == ShowNulls.Zeros) || (Functions.isNaN(lower) && yValueShowNulls == ShowNulls.Zeros))
                    {
                        rangeValuePoint._setLower(0);
                    }
                    else if (lower == null || Functions.isNaN(lower))
                    {
                        _xValueIsMissing = true;
                    }
                }
            }
            else if (xValueShowNulls == ShowNulls.Zeros)
            {
                // With no data and show-nulls as Zeros, the point is plotted at zero. A synthetic
                // dimension value of 0 is created and registered with the y dimension so axis
                // scaling includes it.
                _yDisplayValue = 0;
                _yDisplayValueDefinition = new _DimensionValue(null, null, null);
                _yDisplayValueDefinition._updatevalue(0);
                this._setDimensionValue(yDimension, _yDisplayValueDefinition);

                // For range encodings the lower bound is zeroed and registered too, matching what
                // `_resetLayout` restores.
                if (ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                {
                    _yDisplayLowerValue = 0;
                    _yLowerDimensionValue = new _DimensionValue(null, null, null);
                    _yLowerDimensionValue._updatevalue(0);
                    this._setDimensionValue(yDimension, _yLowerDimensionValue);
                }
            }
            else {
                // Points without data count as missing unless nulls are shown as zeros.
                _xValueIsMissing = true;
            }
        }

        //for ICartesianPointView

        public bool _getSwapAxes()
        {
            return _owner._getSwapAxes();
        }

        public AxisMode _getAxisMode()
        {
            return _owner._getAxisMode();
        }

        /// <summary>
        /// Only dimensions that have an encoding definition and whose scale was not created by the
        /// user collect values; `_updateDimension` applies the same rule.
        /// </summary>
        private void _setDimensionValue(IDimension dimension, IDimensionValue value)
        {
            if (dimension._getDefinition()._getEncodingDefinition() != null && dimension._getDefinition()._getDefaultScaleType() != DimensionScaleType.CreatedByUser)
            {
                dimension._addValue(value);
            }
        }

        protected ICartesianPlotView _getCartesianPlotView()
        {
            return _getCartesianGroupView()._getCartesianPlotView();
        }

        protected ICartesianGroupView _getCartesianGroupView()
        {
            return _owner._getCartesianGroupView();
        }

        /// <summary>
        /// Key of the series detail value, or null when the series has no detail.
        /// </summary>
        private DataValueType _getSeriesKey()
        {
            var detailValue = _owner._getCartesianSeriesDataModel()._detailValue();
            if (detailValue != null)
            {
                return detailValue._key();
            }

            return null;
        }

        /// <summary>
        /// Builds a hash that identifies this point from its category keys, mirror dimension key, x
        /// value, series key, value encoding identifier and that encoding's index. Aggregate names
        /// or point indexes are added to tell apart points that would otherwise collide. All parts
        /// are joined with no separator before hashing.
        /// </summary>
        protected override string _createIdentityContent()
        {
            var list = new List<string>();

            // Points without data take their keys from `_xDimensionValue`, which must then be set.
            var keys = (_data != null ? _data._xValue() : this._xDimensionValue)._keys;
            // Category keys are added only when the plot has a category encoding; null keys are
            // skipped.
            if (_getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition() != null && keys.Count > 0)
            {
                var count = keys.Count;
                for (var i = 0; i < count; i++)
                {
                    if (keys[i] != null)
                    {
                        list.push(keys[i].toString());
                    }
                }
            }

            var cartesianGroupView = _getCartesianGroupView();
            if (cartesianGroupView != null)
            {
                var cartesianGroupDataModel = cartesianGroupView._getCartesianGroupDataModel();
                if (cartesianGroupDataModel is ICartesianMirrorGroupData)
                {
                    var mirrorGroupData = (ICartesianMirrorGroupData)cartesianGroupDataModel;
                    list.push("" + mirrorGroupData._mirrorDimension()._key());
                }
            }

            list.push("" + this._getXValue());

            var valueEncodingDefinition = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            var valueEncodingDefinitions = _getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions();

            list.push("" + _getSeriesKey());

            list.push("" + valueEncodingDefinition._getIdentifier());

            list.push("" + valueEncodingDefinitions.indexOf(valueEncodingDefinition));

            // Without a distinguishing aggregate, aggregate and xy encodings use the point's
            // position in the plot's point view list. Repeated x values then still get distinct
            // identities.
            if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
            {
                var aggregate = (valueEncodingDefinition as IAggregateValueEncodingDefinition)._aggregate;
                if (aggregate != null)
                {
                    list.push(_EnumUtility._toStringFromAggregate(aggregate.Value));
                }
                else
                {
                    list.push("" + _getCartesianPlotView()._getCartesianPointViews().indexOf(this));
                }
            }
            else if (valueEncodingDefinition is IRangeValueEncodingDefinition)
            {
                var aggregate = (valueEncodingDefinition as IRangeValueEncodingDefinition)._aggregate;
                if (aggregate != null)
                {
                    list.push(_EnumUtility._toStringFromAggregate(aggregate.Value));
                }
            }
            else if (valueEncodingDefinition is IXyValueEncodingDefinition)
            {
                list.push("" + _getCartesianPlotView()._getCartesianPointViews().indexOf(this));
            }

            return _Utility._hashCode("" + list.join(""));
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            return _adornerLocationListBuilderCallback._buildAdornerLocations(this);
        }

        public int _index()
        {
            return _pointIndex;
        }

        /// <summary>
        /// Data label tokens are resolved through `_PointViewTokenProxy` with the plot's
        /// formatting, and text formats through the point's text option.
        /// </summary>
        protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var token = new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this);
            var format = new _PointViewTextFormatProxy(_getTextOption().format, this);
            return new _TemplateProxyAgent(token, this, format);
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this), this, this);
        }

        /// <summary>
        /// The first category field name and the series detail field name, when present, are
        /// collected as templates and passed to the shared template builder. The "{" markers are
        /// joined with its output, separated by spaces.
        /// </summary>
        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var templates = new List<string>();
            var content = new List<string>();

            var cartesianCategoryEncodingDefinition = this._getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            if (cartesianCategoryEncodingDefinition != null)
            {
                content.push("{");
                templates.push(cartesianCategoryEncodingDefinition._dataFieldDefinitions[0]._getDataField()._getEncodingName());
            }

            var detailValue = this._getDetailValue();
            if (detailValue != null)
            {
                content.push("{");
                templates.push(detailValue._definition()._dataFieldDefinition._getDataField()._getEncodingName());
            }

            var contentTemplates = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, templates, true);

            content = content.concat(contentTemplates);

            return content.join(" ");
        }

        /// <summary>
        /// Starts from the plot configuration style, then merges the series style option into it.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            var model = new _DataPointStyleOptionModel(this._getPlotDefinition()._plotConfigOption.style);
            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(model, this._getSeriesStyleOption());
            return model;
        }

        /// <summary>
        /// If neither `_setXPos` nor an x value index exists, reading `.Value` on the null index
        /// throws.
        /// </summary>
        public double _getXPos()
        {
            if (this._xPos == null)
            {
                return _getXValueIndex().Value;
            }

            return this._xPos.Value;
        }

        public void _setXPos(double value)
        {
            this._xPos = value;
        }

        public List<IOverlayItemView> _overlayItemViews()
        {
            return _overlayItemViewList;
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _CartesianPointViewRectangleAttachmentAgent(this));
        }

        public bool _reversed()
        {
            return ((ICartesianPlotView)_getPlotView())._reversed();
        }

        /// <summary>
        /// One tracker is built for each usable tracker option in the plot configuration; null
        /// options and options that yield no tracker are skipped, so the list can be empty.
        /// </summary>
        public virtual List<ITracker> _tracker()
        {
            //create data points trackers
            var trackers = new List<ITracker>();

            var trackerOptions = this._getPlotDefinition()._plotConfigOption.trackers;
            if (trackerOptions == null || trackerOptions.Count == 0)
            {
                return trackers;
            }

            foreach (var option in trackerOptions)
            {
                if (option != null)
                {
                    var tracker = _getTrackerWithOption(option);
                    if (tracker != null)
                    {
                        trackers.push(tracker);
                    }
                }
            }
            
            return trackers;
        }

        /// <summary>
        /// Only line trackers on a line x axis are supported, and only once the point has a usable
        /// bounding rectangle; all other cases return null.
        /// </summary>
        protected virtual ITracker _getTrackerWithOption(ITrackerOption option)
        {
            if (option.type != TrackerType.Line)
            {
                return null;
            }

            if (option.type == TrackerType.Line)
            {
                IAxisView axis = _getCartesianGroupView()._xAxisView();

                if (!(axis is ILineAxisView))
                {
                    return null;
                }

                var axisRelatedTicks = (ILineAxisView)axis;

                var rect = this._getBoundingRectangle();
                if (rect == null)
                {
                    return null;
                }

                IPoint a = DrawingFactory.buildPoint(0, 0);
                IPoint b = DrawingFactory.buildPoint(0, 0);

                // Without swapped axes the line is vertical through the rectangle's horizontal
                // centre and spans the plot area top to bottom. For example, left 10 and width 20
                // give x = 20. With swapped axes it is horizontal through the vertical centre.
                if (!this._getSwapAxes())
                {
                    var mousePos = rect.left + rect.width / 2;
                    a = DrawingFactory.buildPoint(mousePos, axisRelatedTicks._plotRect().top);
                    b = DrawingFactory.buildPoint(mousePos, axisRelatedTicks._plotRect().bottom);
                }
                else
                {
                    var mousePos = rect.top + rect.height / 2;
                    a = DrawingFactory.buildPoint(axisRelatedTicks._plotRect().left, mousePos);
                    b = DrawingFactory.buildPoint(axisRelatedTicks._plotRect().right, mousePos);
                }

                return new _CartesianTrackLine(option, a, b, rect);
            }

            return null;
        }

        /// <summary>
        /// Hit test for tracker display: returns this view when the point lies in its shape, else
        /// null.
        /// </summary>
        public IShowTrackerViewModel _queryRelatedShowTrackerModel(double x, double y)
        {
            var pos = DrawingFactory.buildPoint(x, y);
            if (_contains(pos.x, pos.y))
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// The shape is the layout rectangle described by its centre, width and height, with zero
        /// rotation.
        /// </summary>
        public override IShape _shape()
        {
            return new _RectangleShape(_getRectangle().center.x, _getRectangle().center.y, _getRectangle().width, _getRectangle().height, 0);
        }

        public IGraphicsShape _getBackgroundShape()
        {
            return _backgroundGraphicsShape;
        }

        /// <summary>
        /// The background shape is rebuilt after every base layout, so it follows the newest
        /// rectangle; the default builder returns none.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();
        }

        protected virtual IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return null;
        }

        /// <summary>
        /// A background style applies only while something in the plot area is selected. Selected
        /// points use their own selected style, then the context's API selected style. Unselected
        /// points use the unselected style. Otherwise null.
        /// </summary>
        protected IStyleOption _getBackgroundByContext(IRenderContext context)
        {
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    var selectedStyle = this._getSelectedStyleOption();
                    var background = selectedStyle != null ? selectedStyle.backgroundStyle : null;
                    if (background != null)
                    {
                        return background;
                    }

                    var contextSelectedStyle = context.apiSelectedStyle;
                    if (contextSelectedStyle != null && contextSelectedStyle.backgroundStyle != null)
                    {
                        return contextSelectedStyle.backgroundStyle;
                    }
                }
                else
                {
                    var unSelectedStyle = _getUnselectedStyleOption();
                    if (unSelectedStyle != null)
                    {
                        return unSelectedStyle.backgroundStyle;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Draws the background shape with layered styles: cleared style, then the default
        /// background style, then the shape's own style, then the context option. It skips drawing
        /// when the point cannot render a background or has no shape.
        /// </summary>
        public void _renderBackground(IRender render, IRenderContext context)
        {
            if (!this._canRenderBackground())
            {
                return;
            }

            //no backgroundshape
            if (_backgroundGraphicsShape == null)
            {
                return;
            }

            var shape = _backgroundGraphicsShape;

            IStyle finalStyle = shape._getStyle();
            var finalOption = this._getBackgroundByContext(context);

            // Drawing is skipped only when both the shape style and the selection option are
            // empty.
            if (_StyleUtility._isEmptyStyle(finalStyle))
            {
                if (_OptionUtility._isEmtpyStyleOption(finalOption))
                {
                    return;
                }
            }

            // The transform is saved before styles are applied and restored after drawing, so
            // style changes here do not leak to later renders.
            render.beginTransform();

            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBackgroundStyle());
            _StyleUtility._applyStyle(render, finalStyle);
            _OptionUtility._applyStyleOption(render, finalOption);

            // Path, rectangle and donut shapes are drawn; any other shape kind leaves only the
            // style changes.
            if (shape is IPathGraphicsShape)
            {
                var p = (IPathGraphicsShape)shape;
                render.drawPath(p._getPath(), p._getFillType(), p._getLineCap(), p._getLineJoin(), null, null);
            }
            else if (shape is IRectangleGraphicsShape)
            {
                var r = (IRectangleGraphicsShape)shape;
                render.drawRect(r._getLeft(), r._getTop(), r._getWidth(), r._getHeight(), null, null);
            }
            else if (shape is IDonutGraphicsShape)
            {
                var d = (IDonutGraphicsShape)shape;
                render.drawDonut(d._getCenterX(), d._getCenterY(), d._getRadius(), d._getInnerRadius(), d._getStartAngle(), d._getSweepAngle(), null, null);
            }

            render.restoreTransform();
        }

        public ICartesianPointData _getCartesianPointDataModel()
        {
            return _data;
        }

        public ICartesianSeriesView _getCartesianSeriesView()
        {
            return _owner;
        }

        public bool valueIsOutOfAxesRange
        {
            get
            {
                return this._valueIsOutOfAxesRange;
            }
            set
            {
                this._valueIsOutOfAxesRange = value;
            }
        }

        public _DataScaleFilteredType? _dataScaleFilteredType
        {
            get
            {
                return this._dataScaleFilteredTypeValue;
            }
            set
            {
                this._dataScaleFilteredTypeValue = value;
            }
        }

        /// <summary>
        /// Filtered points and points clipped below the minimum or above the maximum of the data
        /// scale draw no background.
        /// </summary>
        private bool _canRenderBackground()
        {
            if (this._isFiltered())
            {
                return false;
            }

            switch (this._dataScaleFilteredType)
            {
                case _DataScaleFilteredType.YValueLessThanMinValue:
                case _DataScaleFilteredType.YValueGreaterThanMaxValue:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sign test on the display value, so stacked overrides count; null is passed when there is
        /// no display value.
        /// </summary>
        public bool _isPositive()
        {
            var plotView = (ICartesianPlotView)_getPlotView();

            double? value = null;
            var displayValue = _getDisplayValue();
            if (displayValue != null)
            {
                value = displayValue.value;
            }

            return plotView._yPositive(value);
        }

        /// <summary>
        /// Lookup order: point style, internal series style, series style, plot style. The first
        /// symbol size set wins, and 6 is used when none is.
        /// </summary>
        public override double _getStyleSymbolSize()
        {
            //point--series--serice--template--default

            var internalStyle = _internalStyle();
            if (internalStyle != null && internalStyle.symbolSize != null)
            {
                return internalStyle.symbolSize.Value;
            }

            internalStyle = _getInternalSeriesStyleOption();
            if (internalStyle != null && internalStyle.symbolSize != null)
            {
                return internalStyle.symbolSize.Value;
            }

            internalStyle = _getSeriesStyleOption();
            if (internalStyle != null && internalStyle.symbolSize != null)
            {
                return internalStyle.symbolSize.Value;
            }

            internalStyle = _getPlotDefinition()._plotConfigOption.style;
            if (internalStyle != null && internalStyle.symbolSize != null)
            {
                return internalStyle.symbolSize.Value;
            }

            return 6;
        }

        /// <summary>
        /// Same lookup order as the symbol size, but empty strings are skipped like nulls and the
        /// final default is null.
        /// </summary>
        public override string _getStyleSymbolShape()
        {
            //point--series--serice--default

            var internalStyle = _internalStyle();
            if (internalStyle != null
                && internalStyle.symbolShape != null
                && internalStyle.symbolShape != "")
            {
                return internalStyle.symbolShape;
            }

            internalStyle = _getInternalSeriesStyleOption();
            if (internalStyle != null
                && internalStyle.symbolShape != null
                && internalStyle.symbolShape != "")
            {
                return internalStyle.symbolShape;
            }

            internalStyle = _getSeriesStyleOption();
            if (internalStyle != null
                && internalStyle.symbolShape != null
                && internalStyle.symbolShape != "")
            {
                return internalStyle.symbolShape;
            }

            internalStyle = _getPlotDefinition()._plotConfigOption.style;
            if (internalStyle != null
                && internalStyle.symbolShape != null
                && internalStyle.symbolShape != "")
            {
                return internalStyle.symbolShape;
            }

            return null;
        }

        /// <summary>
        /// Same lookup order again for the border radius, ending in null.
        /// </summary>
        public IBorderRadiusOption _getStyleBorderRadius()
        {
            //point--series--serice--default

            var internalStyle = _internalStyle();
            if (internalStyle != null && internalStyle.borderRadius != null)
            {
                return internalStyle.borderRadius;
            }

            internalStyle = _getInternalSeriesStyleOption();
            if (internalStyle != null && internalStyle.borderRadius != null)
            {
                return internalStyle.borderRadius;
            }

            internalStyle = _getSeriesStyleOption();
            if (internalStyle != null && internalStyle.borderRadius != null)
            {
                return internalStyle.borderRadius;
            }

            internalStyle = _getPlotDefinition()._plotConfigOption.style;
            if (internalStyle != null && internalStyle.borderRadius != null)
            {
                return internalStyle.borderRadius;
            }

            return null;
        }

        /// <summary>
        /// When both exist, the result is a new option with the owner's data point style merged
        /// first and the point's internal style merged second. If only one exists, that instance is
        /// returned directly.
        /// </summary>
        protected override IDataPointStyleOption _buildDataPointStyleOption()
        {
            var clientStyle = _owner._getDataPointStyleOption();
            var serverStyle = this._internalStyle();

            if (clientStyle != null && serverStyle != null)
            {
                var result = new _DataPointStyleOption(null, null);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(result, clientStyle);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(result, serverStyle);
                return result;
            }
            else if (clientStyle != null)
            {
                return clientStyle;
            }
            else if (serverStyle != null)
            {
                return serverStyle;
            }
            else
            {
                return null;
            }
        }

        protected override IRectangle _pointsRect()
        {
            return this._getRectangle();
        }

        /// <summary>
        /// Keeps axis scaling in step with filtering: each dimension value registered by the
        /// constructor is removed when the point is filtered and re-added when not. Points without
        /// data use their synthetic values.
        /// </summary>
        protected override void _onFilteredChanged(bool filtered)
        {
            var data = this._data;

            IDimension xDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._x();
            IDimension yDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._y();

            if (data != null)
            {
                this._updateDimension(xDimension, data._xValue(), filtered);

                foreach (var value in data._yValues())
                {
                    this._updateDimension(yDimension, value, filtered);
                }
            }
            else
            {
                // Points without data update the x dimension with `_xDimensionValue`, so that
                // value should be set before filtering changes.
                this._updateDimension(xDimension, this._xDimensionValue, filtered);
                if (this._yDisplayValueDefinition != null)
                {
                    this._updateDimension(yDimension, this._yDisplayValueDefinition, filtered);
                }
                if (this._yLowerDimensionValue != null)
                {
                    this._updateDimension(yDimension, this._yLowerDimensionValue, filtered);
                }
            }
        }

        /// <summary>
        /// Uses the same eligibility rule as `_setDimensionValue`, so a value is only removed from
        /// or re-added to dimensions that could have received it.
        /// </summary>
        private void _updateDimension(IDimension dimension, IDimensionValue value, bool filtered)
        {
            if (dimension._getDefinition()._getEncodingDefinition() != null && dimension._getDefinition()._getDefaultScaleType() != DimensionScaleType.CreatedByUser)
            {
                if (filtered)
                {
                    dimension._removeValue(value);
                }
                else
                {
                    dimension._addValue(value);
                }
            }
        }
    }
}
