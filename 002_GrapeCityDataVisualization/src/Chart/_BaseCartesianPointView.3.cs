/*
 * Implements the shared behaviour of one point in a cartesian series. The constructor registers
 * the point's x and y values with the group's dimensions. It also decides, from the show-nulls and
 * show-NaNs settings, whether a missing value becomes a zero gap or marks the point as filtered.
 * Layout code writes stacked or adjusted values through _setDisplayValue and
 * _setPreviousDisplayValue, and the display getters read those values back before the raw data.
 * Style getters fall back from point style to internal series, series and plot style. Template
 * tokens are resolved by getTokenValue, which hands the split path to one helper per token.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> :
        _BasePointView<TDefinition, TOwnerView, TData, TStyleBuilder>,
        IView, IQueryInterface, ICartesianPointView, IPointView, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView,
        IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView,
        ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithContains, IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy,
        ITextFormatProxy, IWithSwapAxes, IWithAxisMode, ICartesianPointModel, IPointModel, IQueryShowTooltipModel, IShowTrackerViewModel,
        IQueryShowTrackerModel, IPointPathExpressionAdapter, IWithSeriesStyle
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
        where TStyleBuilder : class, IPointStyleBuilder
    {
        /// <summary>
        /// Obtained once from the default rectangle-adorner builder; _createAdornerLocations hands
        /// this view to it to compute adorner positions.
        /// </summary>
        private readonly IRectangleViewAdornerLocationListBuilderCallback _getAdornerLocationListBuilderCallback;
        /// <summary>
        /// Created empty here and returned by reference from _overlayItemViews, so overlay items
        /// that callers add land in this same list.
        /// </summary>
        private readonly List<IOverlayItemView> _overlayViews;
        /// <summary>
        /// Explicit x position set by _setXPos; while it stays null, _getXPos falls back to the
        /// numeric x value index.
        /// </summary>
        private double? _xPos;
        /// <summary>
        /// Position of this point in the owner series' point view list; _index, the previous and
        /// next models and the template index all read it.
        /// </summary>
        private int _pointIndex;
        /// <summary>
        /// Lower or baseline display value written by _setPreviousDisplayValue and cleared by
        /// _resetLayout; for single-value data it becomes the second entry of _getYValues and the
        /// lower half of _getDisplayValue.
        /// </summary>
        private double? _displayLowerValue;
        /// <summary>
        /// Upper display value written by _setDisplayValue; when non-null it takes precedence over
        /// the data's own value or upper bound in _displayValue and _displayUpper.
        /// </summary>
        private double? _displayUpperValue;
        /// <summary>
        /// X dimension value used only when the point has no data; it is assigned through
        /// _setXDimensionValue and read by the x getters, identity building and filter updates.
        /// </summary>
        private IDimensionValue _xDimensionValue;
        /// <summary>
        /// Placeholder y dimension values for a point without data under the Gaps setting. They are
        /// created at zero so the gap still contributes to the y dimension, and the lower one
        /// exists only for range encodings.
        /// </summary>
        private IDimensionValue _yDimensionValueOfLower;
        private IDimensionValue _yDimensionValueOfUpper;
        /// <summary>
        /// Set during construction when the data holds a null or NaN that is not turned into a gap;
        /// _isFiltered reports it alongside the base filter state.
        /// </summary>
        private bool _isDataFiltered;
        /// <summary>
        /// Starts as a zero-sized rectangle so _shape and the rectangle getters have something to
        /// read before layout assigns a real one through _setRectangle.
        /// </summary>
        private IRectangle _rectangle;
        /// <summary>
        /// Rebuilt on every layout from _buildBackgroundGraphicsShape and drawn by
        /// _renderBackground; null means no background is drawn.
        /// </summary>
        protected IGraphicsShape _backgroundGraphicsShape;

        /// <summary>
        /// Registers dimension values and settles null and NaN handling before any layout runs. For
        /// example, a single value of null with showNulls set to Gaps is rewritten to 0 and the
        /// point stays unfiltered. With any other showNulls setting the same point is marked
        /// filtered.
        /// </summary>
        public _BaseCartesianPointView(TOwnerView ownerView, TData data, int index) : base(ownerView, data)
        {
            _getAdornerLocationListBuilderCallback = _RectangleViewAdornerLocationListBuilderCallback._getDefaultBuilderCallback();
            _rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
            _overlayViews = new List<IOverlayItemView>();
            valueIsOutOfAxesRange = false;

            _pointIndex = index;
            _dataScaleFilteredType = null;
            offset = null;
            _isDataFiltered = false;

            // The dimensions and the two show settings are read once up front because every branch
            // below needs them.
            var xDimension = ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._x();
            var yDimension = ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._y();
            var showNulls = ownerView._getCartesianGroupView()._getCartesianPlotView()._showNulls();
            var showNaNs = ownerView._getCartesianGroupView()._getCartesianPlotView()._showNaNs();

            if (data != null)
            {
                // The x value and every y value are added to their dimensions so that axis ranges
                // include this point; _onFilteredChanged later removes or re-adds exactly these
                // values.
                _addDimensionValueToDimension(xDimension, data._xValue());
                foreach (var yValue in data._yValues())
                {
                    _addDimensionValueToDimension(yDimension, yValue);
                }

                if (_data is ICartesianValuePointData cartesianValuePointData)
                {
                    var value = cartesianValuePointData._getValue();
                    // && binds tighter than ||, so this reads as (null and Gaps) or (NaN and
                    // NaN-Gaps); either case turns the missing value into a zero gap instead of
                    // filtering the point.
                    if (value == null && showNulls == ShowNulls.Gaps ||
                        Functions.isNaN(value) && showNaNs == ShowNulls.Gaps)
                    {
                        cartesianValuePointData._setYValue(0);
                        // Returning early leaves _isDataFiltered false, so the zero-valued gap
                        // point stays part of layout and hit testing.
                        return;
                    }

                    // Reached only when the value is null or NaN and the matching setting is not
                    // Gaps, so the point is excluded through _isFiltered.
                    if (value == null || Functions.isNaN(value))
                    {
                        _isDataFiltered = true;
                    }
                }
                else if (_data is ICartesianRangeValuePointData cartesianRangeValuePointData)
                {
                    // Each bound is checked on its own: a bound that qualifies for Gaps is set to
                    // 0, while an unqualified null or NaN bound filters the whole point. For
                    // example, an upper of null under Gaps plus a NaN lower without NaN gaps sets
                    // the upper to 0 and still filters the point because of the lower bound.
                    var upperValue = cartesianRangeValuePointData._getUpper();
                    var lowerValue = cartesianRangeValuePointData._getLower();

                    if (upperValue == null && showNulls == ShowNulls.Gaps ||
                        Functions.isNaN(upperValue) && showNaNs == ShowNulls.Gaps)
                    {
                        cartesianRangeValuePointData._setUpper(0);
                    }
                    else if (upperValue == null || Functions.isNaN(upperValue))
                    {
                        _isDataFiltered = true;
                    }

                    if (lowerValue == null && showNulls == ShowNulls.Gaps ||
                        Functions.isNaN(lowerValue) && showNaNs == ShowNulls.Gaps)
                    {
                        cartesianRangeValuePointData._setLower(0);
                    }
                    else if (lowerValue == null || Functions.isNaN(lowerValue))
                    {
                        _isDataFiltered = true;
                    }
                }
            }
            else if (showNulls == ShowNulls.Gaps)
            {
                // No data object exists here, so zero-valued placeholder dimension values stand in
                // for the missing point under Gaps. This branch consults only showNulls, not
                // showNaNs.
                _displayUpperValue = 0;

                _yDimensionValueOfUpper = new _DimensionValue(null, null, null);
                _yDimensionValueOfUpper._updatevalue(0);
                _addDimensionValueToDimension(yDimension, _yDimensionValueOfUpper);

                // A lower placeholder is added only when the group's y encoding is a range
                // encoding; _isRangePointView uses the same test for data-less points.
                if (ownerView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                {
                    _displayLowerValue = 0;
                    _yDimensionValueOfLower = new _DimensionValue(null, null, null);
                    _yDimensionValueOfLower._updatevalue(0);
                    _addDimensionValueToDimension(yDimension, _yDimensionValueOfLower);
                }
            }
            else
            {
                // A missing data object without the Gaps setting leaves nothing to draw, so the
                // point is filtered.
                _isDataFiltered = true;
            }
        }

        public bool _getSwapAxes()
        {
            return _owner._getCartesianGroupView()._getSwapAxes();
        }

        public AxisMode _getAxisMode()
        {
            return _owner._getCartesianGroupView()._getAxisMode();
        }

        /// <summary>
        /// Skips dimensions with no encoding definition and dimensions whose default scale type is
        /// ordinal; only the other scale types collect individual values from points.
        /// _updateDimension applies the same two checks.
        /// </summary>
        private void _addDimensionValueToDimension(IDimension dimension, IDimensionValue dimensionValue)
        {
            if (dimension._getDefinition()._getEncodingDefinition() == null)
            {
                return;
            }

            if (dimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
            {
                dimension._addValue(dimensionValue);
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
        /// Returns the key of the owning series' detail value, or null when the series has no
        /// detail value.
        /// </summary>
        private DataValueType _detailValue()
        {
            var detailValue = _owner._getCartesianSeriesDataModel()._detailValue();
            if (detailValue != null)
            {
                return detailValue._key();
            }

            return null;
        }

        /// <summary>
        /// Builds an identity hash from concatenated pieces in a fixed order: non-null category
        /// keys, the mirror dimension key, the raw x value, the detail key, the y definition
        /// identifier and its index among the plot's value encodings, then an aggregate name or a
        /// point index. The pieces are joined with no separator before hashing. Changing the order
        /// or the set of pieces changes every point's identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            var items = new List<string>();

            // Without data, the x value comes from _xDimensionValue, which must be set before
            // identity is requested.
            var xValue = _data != null ? _data._xValue() : _xDimensionValue;
            var xEncodingDefinition = _getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            if (xEncodingDefinition != null)
            {
                if (xValue._keys.Count > 0)
                {
                    var orderKeyValue = xValue._keys;

                    for (var i = 0; i < orderKeyValue.Count; i++)
                    {
                        if (orderKeyValue[i] != null)
                        {
                            items.push(orderKeyValue[i].toString());
                        }
                    }
                }
            }

            if (_getCartesianGroupView() != null)
            {
                var cartesianGroupDataModel = _getCartesianGroupView()._getCartesianGroupDataModel();
                if (cartesianGroupDataModel is ICartesianMirrorGroupData mirrorGroupData)
                {
                    items.push($"{mirrorGroupData._mirrorDimension()._key()}");
                }
            }

            items.push($"{_getXValue()}");

            var detailValue = _detailValue();
            var yValueDefinition = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            var valueEncodingDefinitions = _getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions();

            items.push($"{detailValue}");

            items.push(string.Empty + yValueDefinition._getIdentifier());
            items.push(string.Empty + valueEncodingDefinitions.indexOf(yValueDefinition));

            // An aggregate name suffices when one is set. Without one, the point's index in the
            // plot-wide point list is added so that points sharing x, detail and definition still
            // get distinct identities. Range encodings add only the aggregate name, and XY
            // encodings add the index.
            if (yValueDefinition is IAggregateValueEncodingDefinition aggregateValueEncodingDefinition)
            {
                var aggregate = aggregateValueEncodingDefinition._aggregate;
                if (aggregate != null)
                {
                    items.push(_EnumUtility._toStringFromAggregate(aggregate.Value));
                }
                else
                {
                    items.push(string.Empty + _getCartesianPlotView()
                        ._getCartesianPointViews().indexOf(this));
                }
            }
            else if (yValueDefinition is IRangeValueEncodingDefinition rangeValueEncodingDefinition)
            {
                var aggregate = rangeValueEncodingDefinition._aggregate;
                if (aggregate != null)
                {
                    items.push(_EnumUtility._toStringFromAggregate(aggregate.Value));
                }
            }
            else if (yValueDefinition is IXyValueEncodingDefinition)
            {
                items.push(string.Empty + _getCartesianPlotView()
                    ._getCartesianPointViews().indexOf(this));
            }

            // The empty-string prefix makes the joined result a string before it is hashed.
            return _Utility._hashCode("" + items.join(""));
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            return _getAdornerLocationListBuilderCallback._buildAdornerLocations(this);
        }

        public int _index()
        {
            return _pointIndex;
        }

        /// <summary>
        /// The token proxy resolves tokens against this view using the plot's string formatting.
        /// The text format proxy applies the text option's format, and the agent combines both with
        /// this view as the middle argument.
        /// </summary>
        protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this);
            var textFormatProxy = new _PointViewTextFormatProxy(_getTextOption().format, this);
            return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // Unlike the data label proxy, this view itself serves as the text format proxy, so
            // _getDefaultFormat, _getDefaultFormatType and _getStringFormatting below supply the
            // tooltip formats.
            return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this), this, this);
        }

        /// <summary>
        /// For each of the category encoding and the series detail value that exists, pushes an
        /// empty placeholder and records that field's encoding name as an argument. It then appends
        /// the templates built from the content encodings with those arguments. The empty
        /// placeholders add no text when the list is joined.
        /// </summary>
        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var results = new List<string>();
            ICartesianHierarchicalCategoryEncodingDefinition xEncodingDefinition = null;
            if (_getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition() != null)
            {
                xEncodingDefinition = _getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            }

            var detailsValue = _getDetailValue();

            var argumentContents = new List<string>();
            if (xEncodingDefinition != null)
            {
                results.push("");
                // Only the first data field of a hierarchical category encoding is named in the
                // default tooltip.
                argumentContents.push(((ICartesianHierarchicalCategoryEncodingDefinition)xEncodingDefinition)._dataFieldDefinitions[0]._getDataField()._getEncodingName());
            }

            if (detailsValue != null)
            {
                results.push("");
                argumentContents.push(detailsValue._definition()._dataFieldDefinition._getDataField()._getEncodingName());
            }

            var yValueTemplate = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, argumentContents, true);
            results = results.concat(yValueTemplate);

            return results.join("");
        }

        /// <summary>
        /// Starts from the plot-level style and merges the series style over it, so series settings
        /// win where both define a property.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            var model = new _DataPointStyleOptionModel(_getPlotDefinition()._plotConfigOption.style);
            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(model, _getSeriesStyleOption());
            return model;
        }

        /// <summary>
        /// Uses the explicit position from _setXPos when one is set, otherwise the x value's
        /// numeric index.
        /// </summary>
        public double
            _getXPos() { return _xPos == null ? (double)_getXValueIndex() : (double)_xPos; }
        public void
            _setXPos(double value) { _xPos = value; }
        public List<IOverlayItemView>
            _overlayItemViews() { return _overlayViews; }

        /// <summary>
        /// A new manager wrapping a rectangle attachment agent for this view is created on each
        /// call.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _CartesianPointViewRectangleAttachmentAgent(this));
        }

        public bool
            _reversed() { return (_getPlotView() as ICartesianPlotView)._reversed(); }

        /// <summary>
        /// Produces one tracker for each non-null tracker option whose _getTrackerWithOption result
        /// is non-null; with no options configured the result is an empty list.
        /// </summary>
        public virtual List<ITracker> _tracker()
        {
            var result = new List<ITracker>();

            var trackersOption = _getPlotDefinition()._plotConfigOption.trackers;
            if (trackersOption == null || trackersOption.Count == 0)
            {
                return result;
            }

            foreach (var item in trackersOption)
            {
                if (item == null)
                {
                    continue;
                }

                var track = _getTrackerWithOption(item);
                if (track != null)
                {
                    result.push(track);
                }
            }

            return result;
        }

        /// <summary>
        /// Only the CrossX type is handled. The line passes through the centre of this point's
        /// bounding rectangle and spans the x axis plot rectangle. For example, unswapped with rect
        /// left 10 and width 20, a vertical line at x = 20 runs from the plot top to its bottom.
        /// With swapped axes it is horizontal at the rectangle's vertical centre. Returns null when
        /// the x axis is not a line axis or there is no bounding rectangle.
        /// </summary>
        protected virtual ITracker _getTrackerWithOption(ITrackerOption option)
        {
            if (option.type == TrackerType.CrossX)
            {
                var xAxisView = _getCartesianGroupView()._xAxisView();
                if (!(xAxisView is ILineAxisView xLineAxisView))
                {
                    return null;
                }

                var rect = _getBoundingRectangle();
                if (rect == null)
                {
                    return null;
                }

                var startPoint = DrawingFactory.buildPoint(0, 0);
                var endPoint = DrawingFactory.buildPoint(0, 0);
                if (_getSwapAxes())
                {
                    var top = rect.top + rect.height / 2;
                    startPoint = DrawingFactory.buildPoint(xLineAxisView._plotRect().left, top);
                    endPoint = DrawingFactory.buildPoint(xLineAxisView._plotRect().right, top);
                }
                else
                {
                    var left = rect.left + rect.width / 2;
                    startPoint = DrawingFactory.buildPoint(left, xLineAxisView._plotRect().top);
                    endPoint = DrawingFactory.buildPoint(left, xLineAxisView._plotRect().bottom);
                }

                return new _CartesianTrackLine(option, startPoint, endPoint, rect);
            }

            return null;
        }

        /// <summary>
        /// Hit-tests the point against this view and returns the view itself as the tracker model
        /// when it contains the point, otherwise null.
        /// </summary>
        public IShowTrackerViewModel _queryRelatedShowTrackerModel(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            if (_contains(point.x, point.y))
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// Builds a rectangle shape from the centre, width and height of the current rectangle, so
        /// it follows whatever _setRectangle last assigned.
        /// </summary>
        public override IShape
            _shape() { return new _RectangleShape(_getRectangle().center.x, _getRectangle().center.y, _getRectangle().width, _getRectangle().height, 0); }

        public IGraphicsShape _getBackgroundShape()
        {
            return _backgroundGraphicsShape;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The base layout runs first so the background shape can be built from the freshly
            // laid-out geometry.
            base._layoutContent(render, context);
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();
        }

        /// <summary>
        /// The default is null, which makes _renderBackground draw nothing; subclasses supply an
        /// actual shape.
        /// </summary>
        protected virtual IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return null;
        }

        /// <summary>
        /// Returns a background style only when something in the plot area is selected. A selected
        /// point prefers its own selected background and then the context's API selected
        /// background. An unselected point uses its unselected background. Without any selection
        /// the result is null.
        /// </summary>
        protected IStyleOption _getBackgroundByContext(IRenderContext context)
        {
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    var selectedStyleOption = _getSelectedStyleOption();
                    var selectedStyle = selectedStyleOption == null ? null : selectedStyleOption.backgroundStyle;
                    if (selectedStyle != null)
                    {
                        return selectedStyle;
                    }

                    var apiSelectedStyle = context.apiSelectedStyle;
                    if (apiSelectedStyle != null && apiSelectedStyle.backgroundStyle != null)
                    {
                        return apiSelectedStyle.backgroundStyle;
                    }
                }
                else
                {
                    var notSelectedStyleOption = _getUnselectedStyleOption();
                    if (notSelectedStyleOption != null)
                    {
                        return notSelectedStyleOption.backgroundStyle;
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Draws the background only when the point is visible for background purposes and a shape
        /// exists. Nothing is drawn when both the shape style and the context background are empty.
        /// </summary>
        public void _renderBackground(IRender render, IRenderContext context)
        {
            if (!_isBackgroundStokeVisible())
            {
                return;
            }

            if (_backgroundGraphicsShape == null)
            {
                return;
            }

            var backgroundShape = _backgroundGraphicsShape;
            var style = backgroundShape._getStyle();
            var backgroundStyle = _getBackgroundByContext(context);

            // Nothing is drawn when both the shape's own style and the selection-driven background
            // are empty.
            if (_StyleUtility._isEmptyStyle(style) &&
                _OptionUtility._isEmtpyStyleOption(backgroundStyle))
            {
                return;
            }

            // The style changes below are bracketed by beginTransform and restoreTransform so they
            // do not leak into later drawing.
            render.beginTransform();

            // Styles are layered from clear, to the default background, to the shape's style, to
            // the selection option; each later layer overrides earlier ones.
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBackgroundStyle());
            _StyleUtility._applyStyle(render, style);
            _OptionUtility._applyStyleOption(render, backgroundStyle);

            // Path, rectangle and donut shapes are drawn; a shape of any other kind gets the
            // styles applied but nothing drawn.
            if (backgroundShape is IPathGraphicsShape pathShape)
            {
                render.drawPath(pathShape._getPath(), pathShape._getFillType(), pathShape._getLineCap(), pathShape._getLineJoin(), null, null);
            }
            else if (backgroundShape is IRectangleGraphicsShape rectangleShape)
            {
                render.drawRect(
                    rectangleShape._getLeft(), rectangleShape._getTop(), rectangleShape._getWidth(), rectangleShape._getHeight(), null, null);
            }
            else if (backgroundShape is IDonutGraphicsShape donutShape)
            {
                render.drawDonut(
                    donutShape._getCenterX(), donutShape._getCenterY(), donutShape._getRadius(), donutShape._getInnerRadius(), donutShape._getStartAngle(),
                    donutShape._getSweepAngle(), null, null);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Hidden when the point is filtered or when data-scale filtering marked it FilterOut or
        /// Empty; a null or any other filter type leaves it visible.
        /// </summary>
        private bool _isBackgroundStokeVisible()
        {
            if (_isFiltered())
            {
                return false;
            }

            switch (_dataScaleFilteredType)
            {
                case _DataScaleFilteredType.FilterOut:
                case _DataScaleFilteredType.Empty:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the upper display value, null when there is no display value, and lets the plot
        /// decide whether it counts as positive.
        /// </summary>
        public bool _isPositive()
        {
            var plotView = _getPlotView() as ICartesianPlotView;

            double? value = null;
            var displayValue = _getDisplayValue();
            if (displayValue != null)
            {
                value = displayValue.value;
            }

            return plotView._yPositive(value);
        }

        /// <summary>
        /// The first non-null symbolSize wins in the order point style, internal series style,
        /// series style, plot style.
        /// </summary>
        public override double _getStyleSymbolSize()
        {
            var style = _internalStyle();
            if (style != null)
            {
                if (style.symbolSize != null)
                {
                    return (double)style.symbolSize;
                }
            }

            style = _getInternalSeriesStyleOption();

            if (style != null)
            {
                if (style.symbolSize != null)
                {
                    return (double)style.symbolSize;
                }
            }

            style = _getSeriesStyleOption();

            if (style != null)
            {
                if (style.symbolSize != null)
                {
                    return (double)style.symbolSize;
                }
            }

            style = _getPlotDefinition()._plotConfigOption.style;

            if (style != null)
            {
                if (style.symbolSize != null)
                {
                    return (double)style.symbolSize;
                }
            }

            // Default symbol size.
            return 14.0;
        }

        /// <summary>
        /// Same fallback order as the symbol size, but empty strings are skipped as well as nulls;
        /// null is returned when no level defines a shape.
        /// </summary>
        public override string _getStyleSymbolShape()
        {
            var style = _internalStyle();
            if (style != null)
            {
                if (style.symbolShape != null)
                {
                    if (style.symbolShape != "")
                    {
                        return style.symbolShape;
                    }
                }
            }

            style = _getInternalSeriesStyleOption();

            if (style != null)
            {
                if (style.symbolShape != null)
                {
                    if (style.symbolShape != "")
                    {
                        return style.symbolShape;
                    }
                }
            }

            style = _getSeriesStyleOption();

            if (style != null)
            {
                if (style.symbolShape != null)
                {
                    if (style.symbolShape != "")
                    {
                        return style.symbolShape;
                    }
                }
            }

            style = _getPlotDefinition()._plotConfigOption.style;

            if (style != null)
            {
                if (style.symbolShape != null)
                {
                    if (style.symbolShape != "")
                    {
                        return style.symbolShape;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same fallback order again; null means no level defines a border radius.
        /// </summary>
        public IBorderRadiusOption _getStyleBorderRadius()
        {
            var style = _internalStyle();

            if (style != null)
            {
                if (style.borderRadius != null)
                {
                    return style.borderRadius;
                }
            }

            style = _getInternalSeriesStyleOption();

            if (style != null)
            {
                if (style.borderRadius != null)
                {
                    return style.borderRadius;
                }
            }

            style = _getSeriesStyleOption();

            if (style != null)
            {
                if (style.borderRadius != null)
                {
                    return style.borderRadius;
                }
            }

            style = _getPlotDefinition()._plotConfigOption.style;

            if (style != null)
            {
                if (style.borderRadius != null)
                {
                    return style.borderRadius;
                }
            }

            return null;
        }

        /// <summary>
        /// When both series and point styles exist, a new option is built by merging the series
        /// style first and the point style second, so point settings override. When only one
        /// exists, that same object is returned rather than a merged copy.
        /// </summary>
        protected override IDataPointStyleOption _buildDataPointStyleOption()
        {
            var seriesStyle = _owner._getDataPointStyleOption();
            var pointStyle = _internalStyle();

            if (seriesStyle != null && pointStyle != null)
            {
                var outStyle = new _DataPointStyleOption(null, null);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(outStyle, seriesStyle);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(outStyle, pointStyle);
                return outStyle;
            }

            if (seriesStyle != null)
            {
                return seriesStyle;
            }

            if (pointStyle != null)
            {
                return pointStyle;
            }

            return null;
        }

        /// <summary>
        /// The points rectangle and this view's rectangle are the same object.
        /// </summary>
        protected override IRectangle _pointsRect()
        {
            return _getRectangle();
        }

        /// <summary>
        /// Mirrors the registration done in the constructor. Filtering removes the point's values
        /// from the x and y dimensions and unfiltering adds them back, so axis ranges follow the
        /// filter state. Data-less points use their x dimension value and whichever y placeholders
        /// exist.
        /// </summary>
        protected override void _onFilteredChanged(bool filtered)
        {
            var xDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._x();
            var yDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._y();

            if (_data != null)
            {
                _updateDimension(xDimension, _data._xValue(), filtered);
                foreach (var yValue in _data._yValues())
                {
                    _updateDimension(yDimension, yValue, filtered);
                }
            }
            else
            {
                _updateDimension(xDimension, _xDimensionValue, filtered);
                if (_yDimensionValueOfUpper != null)
                {
                    _updateDimension(yDimension, _yDimensionValueOfUpper, filtered);
                }

                if (_yDimensionValueOfLower != null)
                {
                    _updateDimension(yDimension, _yDimensionValueOfLower, filtered);
                }
            }
        }

        /// <summary>
        /// Dimensions without an encoding definition and ordinal dimensions are left untouched,
        /// matching _addDimensionValueToDimension.
        /// </summary>
        private void _updateDimension(IDimension dimension, IDimensionValue dimensionValue, bool filtered)
        {
            if (dimension._getDefinition()._getEncodingDefinition() == null)
            {
                return;
            }

            if (dimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
            {
                if (filtered)
                {
                    dimension._removeValue(dimensionValue);
                }
                else
                {
                    dimension._addValue(dimensionValue);
                }
            }
        }

        /// <summary>
        /// Casts the data to cartesian point data; the result is null when the point has no data.
        /// </summary>
        public ICartesianPointData _getCartesianPointDataModel()
        {
            return (ICartesianPointData)_data;
        }

        public ICartesianSeriesView _getCartesianSeriesView()
        {
            return (ICartesianSeriesView)_owner;
        }

        /// <summary>
        /// Starts false in the constructor and is only stored here.
        /// </summary>
        public bool valueIsOutOfAxesRange { get; set; }

        /// <summary>
        /// Null means no data-scale filtering applies. _isVisible hides the point for any value
        /// other than FilterIn, while the background check rejects only FilterOut and Empty.
        /// </summary>
        public _DataScaleFilteredType? _dataScaleFilteredType { get; set; }

        public virtual IRectangle _getOutlineRectangle()
        {
            return _getRectangle();
        }

        /// <summary>
        /// The numeric value of the x dimension value, taken from the data when present, otherwise
        /// from _xDimensionValue, otherwise null.
        /// </summary>
        public double? _getXValueIndex()
        {
            var data = _data;
            if (data != null)
            {
                return data._xValue()._value();
            }

            if (_xDimensionValue != null)
            {
                return _xDimensionValue._value();
            }

            return null;
        }

        /// <summary>
        /// Same source order as _getXValueIndex, but returns the raw x value instead of its numeric
        /// index.
        /// </summary>
        public DataValueType _getXValue()
        {
            var data = _data;
            if (data != null)
            {
                return data._xValue().rawValue;
            }

            if (_xDimensionValue != null)
            {
                return _xDimensionValue.rawValue;
            }

            return null;
        }

        public void _setXDimensionValue(IDimensionValue dimensionValue)
        {
            _xDimensionValue = dimensionValue;
        }

        /// <summary>
        /// Clears both display values before a new layout pass. For a data-less point under Gaps it
        /// restores the zero placeholders, so the state matches what the constructor set up.
        /// Whether the Gaps case applies is read from the plot's current showNulls setting.
        /// </summary>
        public void _resetLayout()
        {
            _displayLowerValue = null;
            _displayUpperValue = null;
            if (_data == null)
            {
                if (_getCartesianPlotView()._showNulls() == ShowNulls.Gaps)
                {
                    _displayUpperValue = 0;
                    if (_yDimensionValueOfUpper != null)
                    {
                        _yDimensionValueOfUpper._updatevalue(0);
                    }

                    if (_getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                    {
                        _displayLowerValue = 0;
                        if (_yDimensionValueOfLower != null)
                        {
                            _yDimensionValueOfLower._updatevalue(0);
                        }
                    }
                }
            }
        }

        private IDetailValue _getDetailValue()
        {
            return _owner._getCartesianSeriesDataModel()._detailValue();
        }

        /// <summary>
        /// Null for a data-less point, otherwise the data's own value, without regard to display
        /// overrides.
        /// </summary>
        public double? _value()
        {
            return _data == null ? (double?)null : _data._value();
        }

        /// <summary>
        /// True for range data, or for a data-less point whose group y encoding is a range
        /// encoding.
        /// </summary>
        public bool _isRangePointView()
        {
            if (_data is ICartesianRangeValuePointData)
            {
                return true;
            }

            var isYDataModelRangeView = _data == null && _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition;
            return isYDataModelRangeView;
        }

        /// <summary>
        /// Stores the lower display value, then pushes it into the matching lower dimension value.
        /// In the range and data-less branches a null reaches the dimension as 0, while
        /// _displayLowerValue keeps null. For example, passing null leaves _displayLowerValue null
        /// and sets the lower dimension value to 0. For single-value data only the field is
        /// updated.
        /// </summary>
        public void _setPreviousDisplayValue(double? value)
        {
            _displayLowerValue = value;
            var pointData = _data;

            if (pointData is ICartesianRangeValuePointData valueData)
            {
                if (value == null)
                {
                    value = 0;
                }

                valueData._updateLowerDimensionValue(value);
            }
            else if (pointData == null)
            {
                if (_getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                {
                    if (_yDimensionValueOfLower != null)
                    {
                        if (value == null)
                        {
                            value = 0;
                        }

                        _yDimensionValueOfLower._updatevalue(value);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the upper display value and forwards it unchanged, null included, to the
        /// dimension value matching the data kind. For a data-less point the forwarding happens
        /// only when an upper placeholder exists.
        /// </summary>
        public void _setDisplayValue(double? value)
        {
            _displayUpperValue = value;
            var pointData = _data;

            if (pointData is ICartesianValuePointData valueData)
            {
                valueData._updateDimensionValue(value);
            }
            else if (pointData is ICartesianRangeValuePointData rangeData)
            {
                rangeData._updateUpperDimensionValue(value);
            }
            else if (pointData == null)
            {
                if (_yDimensionValueOfUpper != null)
                {
                    _yDimensionValueOfUpper._updatevalue(value);
                }
            }
        }

        /// <summary>
        /// The overridden upper value wins, then the data's single value; range data with no
        /// override gives null.
        /// </summary>
        protected double? _displayValue()
        {
            if (_displayUpperValue != null)
            {
                return _displayUpperValue;
            }

            var pointData = _data;
            if (pointData is ICartesianValuePointData valueData)
            {
                return valueData._getValue();
            }

            return null;
        }

        /// <summary>
        /// The overridden upper value wins, then the range's raw upper bound; single-value data
        /// with no override gives null.
        /// </summary>
        protected double? _displayUpper()
        {
            if (_displayUpperValue != null)
            {
                return _displayUpperValue;
            }

            var pointData = _data;
            if (pointData is ICartesianRangeValuePointData rangeData)
            {
                return rangeData._getUpper();
            }

            return null;
        }

        /// <summary>
        /// Applies only to range data. An explicit lower display value wins. If only the upper was
        /// overridden, null is returned instead of the raw lower bound, so an overridden upper is
        /// never paired with the raw lower. Otherwise the raw lower bound is used.
        /// </summary>
        protected double? _displayLower()
        {
            var pointData = _data;
            if (pointData is ICartesianRangeValuePointData rangeData)
            {
                if (_displayLowerValue != null)
                {
                    return _displayLowerValue;
                }

                if (_displayUpperValue != null)
                {
                    return null;
                }

                return rangeData._getLower();
            }

            return null;
        }

        /// <summary>
        /// Pairs the display upper and lower for each data kind. For single-value data the lower
        /// half is whatever _setPreviousDisplayValue stored. Any other data kind gives null.
        /// </summary>
        public virtual INumberStackValue _getDisplayValue()
        {
            var pointData = _data;

            if (pointData is ICartesianValuePointData)
            {
                return new _NumberStackValueInfo(_displayValue(), _displayLowerValue);
            }

            if (pointData is ICartesianRangeValuePointData)
            {
                return new _NumberStackValueInfo(_displayUpper(), _displayLower());
            }

            if (pointData == null)
            {
                return new _NumberStackValueInfo(_displayUpperValue, _displayLowerValue);
            }

            return null;
        }

        /// <summary>
        /// Single-value data gives one entry, or two when a lower display value is set. Range data
        /// and data-less points give two entries, which may be null. Any other data kind gives an
        /// empty list.
        /// </summary>
        public virtual List<double?> _getYValues(bool isDisplayed)
        {
            var pointData = _data;

            if (pointData is ICartesianValuePointData)
            {
                if (_displayLowerValue != null)
                {
                    return new List<double?> { _displayValue(), _displayLowerValue };
                }

                return new List<double?> { _displayValue() };
            }

            if (pointData is ICartesianRangeValuePointData)
            {
                return new List<double?> { _displayUpper(), _displayLower() };
            }

            if (pointData == null)
            {
                return new List<double?> { _displayUpperValue, _displayLowerValue };
            }

            return new List<double?> { };
        }

        /// <summary>
        /// Only points with data can be filtered this way; on a data-less point the call has no
        /// effect.
        /// </summary>
        public void _setFilter(bool filtered)
        {
            var data = _data;
            if (data != null)
            {
                data._filtered = filtered;
            }
        }

        public override IPlotView _getPlotView()
        {
            return _owner._getCartesianGroupView()._getCartesianPlotView();
        }

        /// <summary>
        /// Filtered if the base class says so or the constructor marked the data as null or NaN.
        /// </summary>
        public override bool _isFiltered()
        {
            if (base._isFiltered())
            {
                return true;
            }

            return _isDataFiltered;
        }

        /// <summary>
        /// Absolute value divided by the total for the point's category. For example, a value of
        /// -30 with a category total of 120 gives 0.25. It returns 0 when there is no data, no x
        /// value or a zero total.
        /// </summary>
        private double? _valuePercentOfZero()
        {
            if (_data != null && _data._xValue() != null)
            {
                var total = _data._getCartesianGroupData()._getCartesianPlotData()._totalValueByCategoryValue(_data);
                if (total != 0)
                {
                    return Math.abs(_data._value()) / total;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same ratio, using the total for the point's detail value; 0 when there is no data, no
        /// detail or a zero total.
        /// </summary>
        private double? _valuePercentOfDetails()
        {
            if (_data != null && _data._detailValue() != null)
            {
                var total = _data._getCartesianGroupData()._getCartesianPlotData()._totalValueByDetailsValue(_data);
                if (total != 0)
                {
                    return Math.abs(_data._value()) / total;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same ratio against the overall total from the plot data; 0 when there is no data or the
        /// total is zero.
        /// </summary>
        private double? _valuePercentOfTotal()
        {
            if (_data != null)
            {
                var total = _data._getCartesianGroupData()._getCartesianPlotData()._totalValue(_data);
                if (total != 0)
                {
                    return Math.abs(_data._value()) / total;
                }
            }

            return 0;
        }


        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        /// <summary>
        /// Replacing the rectangle triggers _afterShapeChanged so dependent shape state is updated;
        /// assigning _rectangle directly would skip that.
        /// </summary>
        public void _setRectangle(IRectangle value)
        {
            _rectangle = value;
            _afterShapeChanged();
        }

        public virtual IRectangle _getBoundingRectangle()
        {
            var shape = _getRectangle();
            // The shared read-only rectangle counts as having no bounds, like null; otherwise a
            // clone is returned.
            if (shape == null || shape == _Rectangle.ReadOnlyRect)
            {
                return null;
            }

            return shape.clone();
        }

        public object _getPointPathPropertyValue(string pointPathPropertyName)
        {
            if (_data != null)
            {
                var detailField = _getDefinition()._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
                if (detailField != null)
                {
                    // Before the lookup, the series detail key is written into the data item under
                    // the detail field's encoding name, so point-path expressions can read the
                    // detail by that name.
                    _data._setItem(detailField._dataFieldDefinition._getDataField()._getEncodingName(), _detailValue());
                }

                if (_data._hasKeyInItem(pointPathPropertyName))
                {
                    return _data._getItem(pointPathPropertyName);
                }
            }

            // Names not found in the data item, and every name for data-less points, are read as
            // properties of this view itself.
            return _Utility._getPropertyValue(this, pointPathPropertyName);
        }

        /// <summary>
        /// Any data-scale filter state other than FilterIn hides the point before the base
        /// visibility is consulted.
        /// </summary>
        public override bool _isVisible()
        {
            if (_dataScaleFilteredType != null)
            {
                if (_dataScaleFilteredType != _DataScaleFilteredType.FilterIn)
                {
                    return false;
                }
            }

            return base._isVisible();
        }

        /// <summary>
        /// Template and model-facing properties: the y value definition identifier, the detail key,
        /// the raw x value and the data value, with null for data-less points.
        /// </summary>
        public string valueDefinition { get { return _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition()._getIdentifier(); } }

        public DataValueType detail { get { return _detailValue(); } }

        public DataValueType dimension { get { return _getXValue(); } }

        public DataValueType value { get { return _data != null ? (DataValueType)_data._value() : null; } }

        /// <summary>
        /// Exposes the owner as a series model only when it implements ISeriesModel, otherwise
        /// null.
        /// </summary>
        public ISeriesModel series
        {
            get
            {
                if (!(_owner is ISeriesModel))
                {
                    return null;
                }

                return _owner as ISeriesModel;
            }
        }

        public int index { get { return _index(); } }

        /// <summary>
        /// Neighbours are looked up in the owner's point list by _pointIndex. Index 0 has no
        /// previous point, and the last index has no next point.
        /// </summary>
        public ICartesianPointModel previous
        {
            get
            {
                var indexValue = _index();
                if (indexValue > 0)
                {
                    return _CartesianPlotViewModelUtility._toCartesianPointModel(_owner._getCartesianPointViews().get(indexValue - 1));
                }

                return null;
            }
        }

        public ICartesianPointModel next
        {
            get
            {
                var indexValue = _index();
                if (indexValue < _owner._getCartesianPointViews().Count - 1)
                {
                    return _CartesianPlotViewModelUtility._toCartesianPointModel(_owner._getCartesianPointViews().get(indexValue + 1));
                }

                return null;
            }
        }

        /// <summary>
        /// Only unfiltered single-value points can qualify, and null values count as 0. A point is
        /// the maximum when no unfiltered sibling has a strictly greater value, so ties all
        /// qualify: with values 5, 5 and 3 both 5s are max. Range points give false.
        /// </summary>
        public virtual bool isMax
        {
            get
            {
                if (_data is ICartesianValuePointData)
                {
                    if (_isFiltered())
                    {
                        return false;
                    }

                    var thisValue = _Utility._toNonNullNumber(_value(), 0);

                    // The sibling list includes this view itself, which never exceeds its own
                    // value, so including it does not change the result.
                    return _owner._getCartesianPointViews().some(item =>
                    {
                        if (item._isFiltered())
                        {
                            return false;
                        }

                        return _Utility._toNonNullNumber(item._value(), 0) > thisValue;
                    }) == false;
                }

                return false;
            }
        }

        /// <summary>
        /// Mirror of isMax with a strictly smaller comparison; with values 1, 1 and 4 both 1s are
        /// min.
        /// </summary>
        public virtual bool isMin
        {
            get
            {
                if (_data is ICartesianValuePointData)
                {
                    if (_isFiltered())
                    {
                        return false;
                    }

                    var thisValue = _Utility._toNonNullNumber(_value(), 0);

                    return _owner._getCartesianPointViews().some(item =>
                    {
                        if (item._isFiltered())
                        {
                            return false;
                        }

                        return _Utility._toNonNullNumber(item._value(), 0) < thisValue;
                    }) == false;
                }

                return false;
            }
        }

        /// <summary>
        /// Starts null in the constructor and is only stored here.
        /// </summary>
        public double? offset { get; set; }

        public override IViewModel parent { get { return (IViewModel)_owner; } }

        /// <summary>
        /// Tokens are read from a token expression's token, or from the raw expression text
        /// otherwise. Only x, dimension and detail get the plot's default format for an unknown
        /// data type; every other token gives null.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            string token;
            if (syntaxExpression is ITokenSyntaxExpression)
            {
                var tokenSyntaxExpression = syntaxExpression as ITokenSyntaxExpression;

                token = tokenSyntaxExpression.token;
            }
            else
            {
                token = syntaxExpression.syntaxExpression;
            }

            if (token == "x" || token == "dimension" || token == "detail")
            {
                return _getCartesianPlotView()._stringFormatting()
                    .defaultFormat(DataType.Unknown, true);
            }

            return null;
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _getCartesianPlotView()._stringFormatting();
        }

        /// <summary>
        /// Only the first path in the list is bound and evaluated against the source. A null or
        /// empty list raises an InvalidValue error.
        /// </summary>
        private object _findValue(object source, List<string> paths)
        {
            if (paths != null && paths.Count > 0)
            {
                foreach (var item in paths)
                {
                    return new _AnyValueBinding(item)._getValue(source);
                }
            }

            throw new RuntimeError(ErrorCode.InvalidValue, new object[] { paths });
        }

        /// <summary>
        /// Serves the value token. shift removes the first path segment as the method name and
        /// leaves the rest in the list. $value gives the percent of the overall total, $zero the
        /// percent of the category total, and anything else gives null.
        /// </summary>
        private IValue _getPropertyValueSinglePercent(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            if (method == "$value")
            {
                return new _DataValueInfo((DataValueType)_valuePercentOfTotal(), _getCartesianPlotView()._stringFormatting());
            }

            if (method == "$zero")
            {
                var percent = _valuePercentOfZero();
                if (percent != null)
                {
                    return new _DataValueInfo((DataValueType)percent, _getCartesianPlotView()._stringFormatting());
                }
            }

            return null;
        }

        /// <summary>
        /// Serves the zero token: $value gives the percent of the overall total and $details the
        /// percent of the detail total.
        /// </summary>
        private IValue _getPropertyValueMultiPercent(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            if (method == "$value")
            {
                return new _DataValueInfo((DataValueType)_valuePercentOfTotal(), _getCartesianPlotView()._stringFormatting());
            }

            if (method == "$details")
            {
                var percent = _valuePercentOfDetails();
                if (percent != null)
                {
                    return new _DataValueInfo((DataValueType)percent, _getCartesianPlotView()._stringFormatting());
                }
            }

            return null;
        }

        /// <summary>
        /// Serves the total token: $value gives an empty-string value and $total the percent of the
        /// overall total.
        /// </summary>
        private IValue _getPropertyValueTotalPercent(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            if (method == "$value")
            {
                return new _DataValueInfo((DataValueType)"", _getCartesianPlotView()._stringFormatting());
            }

            if (method == "$total")
            {
                return new _DataValueInfo((DataValueType)_valuePercentOfTotal(), _getCartesianPlotView()._stringFormatting());
            }

            return null;
        }

        /// <summary>
        /// Serves the series token. $default gives the y value definition's label. $value gives the
        /// point's value. $valueField gives the aggregate name of an aggregate or range encoding.
        /// </summary>
        private IValue _getPropertyValueTotal(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            var valueEncodingDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (method == "$default")
            {
                if (valueEncodingDefinition != null)
                {
                    var display = valueEncodingDefinition._getLabel();
                    if (display != null)
                    {
                        return new _DataValueInfo((DataValueType)display, _getCartesianPlotView()._stringFormatting());
                    }
                }

                return null;
            }

            // Range data with date bounds produces a date range value, and with numeric bounds a
            // number range value. When path segments remain after the method, they select a member
            // of that range, such as one bound, through _findValue. Mixed or other bound types
            // give null.
            if (method == "$value")
            {
                if (_data is ICartesianRangeValuePointData cartesianRangeValuePointData)
                {
                    if (_DataValueTypeUtility._isDate(cartesianRangeValuePointData.lower) &&
                        _DataValueTypeUtility._isDate(cartesianRangeValuePointData.upper))
                    {
                        var result = new _DateRangeValueInfo((Date)cartesianRangeValuePointData.lower, (Date)cartesianRangeValuePointData.upper,
                            _getCartesianPlotView()._stringFormatting());
                        if (propertyArray == null || propertyArray.Count <= 0)
                        {
                            return result;
                        }

                        return new _DataValueInfo((DataValueType)(Date)_findValue(result, propertyArray), _getCartesianPlotView()._stringFormatting());
                    }

                    if (_DataValueTypeUtility._isNumber(cartesianRangeValuePointData.lower) &&
                        _DataValueTypeUtility._isNumber(cartesianRangeValuePointData.upper))
                    {
                        var result = new _NumberRangeValueInfo((double?)cartesianRangeValuePointData.lower, (double?)cartesianRangeValuePointData.upper,
                            _getCartesianPlotView()._stringFormatting());
                        if (propertyArray == null || propertyArray.Count <= 0)
                        {
                            return result;
                        }

                        var value = (double?)_findValue(result, propertyArray);
                        if (value != null)
                        {
                            return new _DataValueInfo((DataValueType)value, _getCartesianPlotView()._stringFormatting());
                        }
                    }

                    return null;
                }

                // Non-range data is read through the y value definition's aggregation via
                // _getValue.
                var yValueDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
                var dataValueType = _getValue(yValueDefinition, this);
                if (dataValueType != null)
                {
                    return new _DataValueInfo((DataValueType)dataValueType, _getCartesianPlotView()._stringFormatting());
                }

                return null;
            }

            if (method == "$valueField")
            {
                if (valueEncodingDefinition != null)
                {
                    var aggregateValueEncodingDefinition = valueEncodingDefinition is IAggregateValueEncodingDefinition ? (IAggregateValueEncodingDefinition)valueEncodingDefinition : null;
                    if (aggregateValueEncodingDefinition != null)
                    {
                        var aggregation = aggregateValueEncodingDefinition._aggregate;
                        if (aggregation != null)
                        {
                            var display = _EnumUtility._toStringFromAggregate(aggregation.Value);
                            if (display != null)
                            {
                                return new _DataValueInfo((DataValueType)display, _getCartesianPlotView()._stringFormatting());
                            }
                        }
                        return null;
                    }

                    var rangeValueEncodingDefinition = valueEncodingDefinition is IRangeValueEncodingDefinition ? (IRangeValueEncodingDefinition)valueEncodingDefinition : null;
                    if (rangeValueEncodingDefinition != null)
                    {
                        var aggregation = rangeValueEncodingDefinition._aggregate;
                        if (aggregation != null)
                        {
                            var display = _EnumUtility._toStringFromAggregate(aggregation.Value);
                            if (display != null)
                            {
                                return new _DataValueInfo((DataValueType)display, _getCartesianPlotView()._stringFormatting());
                            }
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Serves the x token: $default gives the x dimension encoding's label and $value gives the
        /// raw x value.
        /// </summary>
        protected virtual IValue _getXFieldProperty(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            if (method == "$default")
            {
                IEncodingDefinition xdEncodingDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
                if (xdEncodingDefinition is IDimensionEncodingDefinition)
                {
                    var label = ((IDimensionEncodingDefinition)xdEncodingDefinition)._getLabel();
                    if (label != null)
                    {
                        return new _DataValueInfo((DataValueType)label, _getCartesianPlotView()._stringFormatting());
                    }

                    return null;
                }

                return null;
            }

            if (method == "$value")
            {
                var value = _getXValue();
                if (value != null)
                {
                    return new _DataValueInfo(value, _getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Serves the category token at a hierarchy level; a null index means level 0, and an index
        /// outside the category field list gives null. $default gives that field's label, and
        /// $value reads the x value keys counted from the end.
        /// </summary>
        protected virtual IValue _getCategoryFieldProperty(List<string> propertyArray, double? index)
        {
            var method = propertyArray.shift();
            var xEncodingDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
            if (xEncodingDefinition is ICategoryEncodingDefinition)
            {
                if (index == null)
                {
                    index = 0;
                }

                var dataFieldDefinitions = ((ICartesianHierarchicalCategoryEncodingDefinition)xEncodingDefinition)._dataFieldDefinitions;
                if (dataFieldDefinitions != null)
                {
                    if (index >= 0 && index < dataFieldDefinitions.Count)
                    {
                        if (method == "$default")
                        {
                            var label = dataFieldDefinitions.get(index)._label;
                            if (label != null)
                            {
                                return new _DataValueInfo((DataValueType)label, _getCartesianPlotView()._stringFormatting());
                            }

                            return null;
                        }

                        if (method == "$value")
                        {
                            var data = _data;
                            if (data != null)
                            {
                                var orderKeyValue = data._xValue()._keys;
                                double keyCount = data._xValue()._keys.Count;
                                // With three keys, index 0 selects key 2 and index 2 selects key
                                // 0, so levels are read in reverse key order.
                                var keyIndex = keyCount - index - 1;
                                var value = orderKeyValue.get(keyIndex);

                                if (value != null)
                                {
                                    return new _DataValueInfo(value, _getCartesianPlotView()._stringFormatting());
                                }
                            }

                            return null;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Serves the detail token through the series detail value: $default gives the detail
        /// field's label and $value gives its key.
        /// </summary>
        private IValue _getDetailFieldProperty(List<string> propertyArray)
        {
            var method = propertyArray.shift();
            var detailValue = _getDetailValue();
            if (detailValue != null)
            {
                if (detailValue._definition() != null)
                {
                    if (method == "$default")
                    {
                        var label = detailValue._definition()._dataFieldDefinition._label;
                        if (label != null)
                        {
                            return new _DataValueInfo((DataValueType)label, _getCartesianPlotView()._stringFormatting());
                        }

                        return null;
                    }

                    if (method == "$value")
                    {
                        var value = detailValue._key();
                        if (value != null)
                        {
                            return new _DataValueInfo(value, _getCartesianPlotView()._stringFormatting());
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// XY encodings are read without aggregation. Aggregate encodings use their aggregate, or
        /// None when it is unset. Other encodings give null.
        /// </summary>
        private DataValueType _getValue(IValueEncodingDefinition genericEncoding, IPointView view)
        {
            if (genericEncoding is IXyValueEncodingDefinition)
            {
                var xy = (IXyValueEncodingDefinition)genericEncoding;
                return view._getAggregateValue(xy._getDataFieldDefinition(), Aggregate.None);
            }

            if (genericEncoding is IAggregateValueEncodingDefinition)
            {
                var aggregate = (IAggregateValueEncodingDefinition)genericEncoding;
                return view._getAggregateValue(aggregate._fieldDefinition, aggregate._aggregate._toNonNullEnum(Aggregate.None));
            }

            return null;
        }

        /// <summary>
        /// A null token gives null; otherwise the path is split on dots and the first segment
        /// becomes the helper's method name. For example, token series with path $value yields the
        /// point's value. Color, shape and size get the unsplit path, and unknown tokens give null.
        /// </summary>
        public virtual IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            var propertyArray = path.split(".");
            if (token == "value")
            {
                return _getPropertyValueSinglePercent(propertyArray);
            }

            if (token == "zero")
            {
                return _getPropertyValueMultiPercent(propertyArray);
            }

            if (token == "total")
            {
                return _getPropertyValueTotalPercent(propertyArray);
            }

            if (token == "series")
            {
                return _getPropertyValueTotal(propertyArray);
            }

            if (token == "x")
            {
                return _getXFieldProperty(propertyArray);
            }

            if (token == "category")
            {
                return _getCategoryFieldProperty(propertyArray, index);
            }

            if (token == "detail")
            {
                return _getDetailFieldProperty(propertyArray);
            }

            if (token == "color")
            {
                return _PointViewTokenProxyUtility._getColorFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
            }

            if (token == "shape")
            {
                return _PointViewTokenProxyUtility._getShapeFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
            }

            if (token == "size")
            {
                return _PointViewTokenProxyUtility._getSizeFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
            }

            return null;
        }

        /// <summary>
        /// Identifier lookups are handed to the point-view identifier utility with this view as the
        /// context.
        /// </summary>
        public object getIdentifierValue(string identifier)
        {
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }

        /// <summary>
        /// Series-level style options come from the owning series view.
        /// </summary>
        public ISeriesStyleOption _getSeriesStyleOption()
        {
            return _owner._getSeriesStyleOption();
        }

        public IDataPointStyleOption _getInternalSeriesStyleOption()
        {
            return _owner._getInternalSeriesStyleOption();
        }

        public IColor _getSeriesColor()
        {
            return _owner._getSeriesColor();
        }

        /// <summary>
        /// Stored and returned as given; nothing in this view reads it.
        /// </summary>
        private string _waterfallPointType;

        public void _setWaterfallPointType(string type)
        {
            _waterfallPointType = type;
        }

        public string _getWaterfallPointType()
        {
            return _waterfallPointType;
        }

        /// <summary>
        /// Same result as _queryRelatedShowTrackerModel, but the hit test goes through contains
        /// with a built point.
        /// </summary>
        public IShowTrackerViewModel _queryRelatedViewModel(double x, double y)
        {
            if (contains(DrawingFactory.buildPoint(x, y)))
            {
                return this;
            }
            return null;
        }

        public virtual bool showSymbol()
        {
            // The series' own symbols setting wins when it is non-null; otherwise the plot's
            // showSymbol decides.
            return _Utility._toNonNullBoolean(_getCartesianSeriesView()._symbols(), _getCartesianPlotView().showSymbol()) == true;
        }

        /// <summary>
        /// Returns this view for the cartesian and plain point-view names and for an empty name;
        /// every other name goes to the base implementation.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ICartesianPointView")
            {
                return this;
            }

            if (name == "IPointView")
            {
                return this;
            }

            if (name == "")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
