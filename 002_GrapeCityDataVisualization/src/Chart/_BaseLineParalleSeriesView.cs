/*
 * Draws a parallel-plot series as connected lines and answers hit tests against those lines.
 * During layout, the series' points that pass the filter check are split into runs wherever two
 * neighbours should not be joined, and each run becomes one curve built by _createSeriesCurve.
 * Drawing, hit testing and _seriesShapeContains all read the curves stored by the last layout, so
 * layout must run first; before that the stored list is empty, so nothing is drawn and nothing is
 * hit. Stroke colour is layered from the palette default, the series colour and an optional
 * gradient, and per-segment styles are stacked from plot, series, point, selection and hover
 * options.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract partial class _BaseLineParalleSeriesView<TDefinition, TOwnerView, TData, TPointView> : _BaseParallelSeriesView<TDefinition, TOwnerView, TData, TPointView>, ILineParalleSeriesView<TPointView>, IDisplayable
                                                                                                 where TDefinition : class, IParallelPlotDefinition
                                                                                                 where TOwnerView : class, IParallelPlotView, IWithDefinition<TDefinition>
                                                                                                 where TData : class, IParallelSeriesData
                                                                                                 where TPointView : class, IParallelPointView, IDataPointXyLocation
    {
        /// <summary>
        /// Built in the constructor with this view as its argument; it is handed out by
        /// queryInterface and flushed by _drawView.
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeLine;

        /// <summary>
        /// Null means no override, so the lineAspect property falls back to the plot configuration.
        /// </summary>
        private LineAspect? _lineAspect;

        /// <summary>
        /// Curves from the most recent _layoutContent; starts as an empty list so drawing and hit
        /// tests work before any layout.
        /// </summary>
        private IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _seriesCurves;

        public _BaseLineParalleSeriesView(TOwnerView plotView, TData series) : base(plotView, series)
        {
            _displayablePipeLine = new _DisplayablePipeLine(this);

            _lineAspect = null;

            _seriesCurves = new List<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>>();
        }

        public override IQueryInterface queryInterface(string name)
        {
            // One recognised name returns the display pipeline; every other name falls through to
            // the base lookup.
            switch (name)
            {
                case "":
                    return _displayablePipeLine;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Entry point of IDisplayable; it renders the curves stored by the last layout.
        /// </summary>
        public void _draw(IRender render, IRenderContext context)
        {
            _drawSeriesShape(render, context);
        }

        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// Wraps the coordinates in a point and tests them against every stored curve segment.
        /// </summary>
        public bool _contains(double x, double y)
        {
            IPoint point = DrawingFactory.buildPoint(x, y);

            return _seriesShapeContains(point);
        }

        /// <summary>
        /// Virtual so derived views can supply another curve type; each call receives one connected
        /// run of point views.
        /// </summary>
        protected virtual ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>> _createSeriesCurve(List<TPointView> pointViews)
        {
            return new _LineSeriesSeriesCurve<ILineParalleSeriesView<TPointView>, TPointView>(this, pointViews);
        }

        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        /// <summary>
        /// A rule can set the line aspect; a value that does not convert to LineAspect is ignored
        /// and the current aspect is kept. Other property names go to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            switch (seriesPropertyName)
            {
                case "":
                    var lineAspectValue = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                    if (lineAspectValue != null)
                    {
                        lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(lineAspectValue.Value, typeof(LineAspect));
                    }
                    break;

                default:
                    base._setRuleActionValue(seriesPropertyName, value);
                    break;
            }
        }

        /// <summary>
        /// Base layout runs first so the point views are placed before they are grouped into
        /// curves.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);

            _seriesCurves = _seriesCurvesFromPointViews(_getPointViews());
        }

        private IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _seriesCurvesFromPointViews(List<TPointView> pointViews)
        {
            var result = new List<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>>();

            // Keeps only point views whose _isFiltered() is false, so filtered points neither draw
            // nor bridge a gap.
            var unfilteredPointViews = ArrayExtension.filter(pointViews, a => a._isFiltered() == false);

            var shapePointViews = _buildShapePointViews(unfilteredPointViews);

            if (shapePointViews.Count <= 0)
            {
                return result;
            }

            foreach (var tempPointViews in shapePointViews)
            {
                result.Add(_createSeriesCurve(tempPointViews));
            }

            return result;
        }

        /// <summary>
        /// The pipeline flush is bracketed by its own transform scope so nothing it sets carries
        /// past this call.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _displayablePipeLine._flush(render, context);
            render.restoreTransform();
        }

        /// <summary>
        /// Splits the points into runs, starting a new run after any pair that _getConnectedStatus
        /// reports as not connected. For points A, B, C, D where only B and C are not connected,
        /// the result is [[A, B], [C, D]]. Empty input gives an empty list; a single point gives
        /// one run of one point.
        /// </summary>
        protected List<List<TPointView>> _buildShapePointViews(List<TPointView> pointViews)
        {
            if (pointViews.Count == 0)
            {
                return new List<List<TPointView>>();
            }

            var result = new List<List<TPointView>>();

            int shapeIndex = 0;

            var count = pointViews.Count;

            for (var i = 0; i < count; i++)
            {
                var pointView = ArrayExtension.get(pointViews, i);

                // A new inner list is created only once shapeIndex has moved past the last run, so
                // points keep joining the current run until a break.
                if (result.Count == shapeIndex)
                {
                    ArrayExtension.push(result, new List<TPointView>());
                }

                var shape = ArrayExtension.get(result, shapeIndex);

                ArrayExtension.push(shape, pointView);

                // The last point has no successor, so there is no connection to test.
                if (i >= count - 1)
                {
                    continue;
                }

                var nextPointView = ArrayExtension.get(pointViews, i + 1);
                if (_getConnectedStatus(pointView, nextPointView) == false)
                {
                    shapeIndex++;
                }
            }

            return result;
        }

        /// <summary>
        /// Decides whether a line joins two neighbouring points. When both settings differ from
        /// their default value, the pair is always joined. Otherwise each setting still at its
        /// default adds its own test, and either test can break the line.
        /// </summary>
        protected bool _getConnectedStatus(TPointView pointView, TPointView nextPointView)
        {
            var showNulls = _getShowNulls();
            var showNaNs = _getShowNaNs();

            if (showNulls != default(ShowNulls))
            {
                if (showNaNs != default(ShowNulls))
                {
                    return true;
                }
            }

            // With the nulls setting at its default, a null on either side breaks the line, and so
            // does a gap in category positions. For indices 2 and 4, the category list is searched
            // for the first point's category; the pair stays joined only if the entry right after
            // it is the second point's category.
            if (showNulls == default(ShowNulls))
            {
                if (pointView._getValue()._value() == null || nextPointView._getValue()._value() == null)
                {
                    return false;
                }

                if (pointView._getCategoryValue()._getIndex() + 1 != nextPointView._getCategoryValue()._getIndex())
                {
                    var categoryValues = _owner._getParallelPlotDataModel()._getCategoryValues();

                    var index = ArrayExtension.indexOf(categoryValues, pointView._getCategoryValue());

                    if (ArrayExtension.get(categoryValues, index + 1) != nextPointView._getCategoryValue())
                    {
                        return false;
                    }
                }
            }

            // With the NaN setting at its default, a NaN on either side breaks the line.
            if (showNaNs == default(ShowNulls))
            {
                if (Functions.isNaN(pointView._getValue()._value()) == false && Functions.isNaN(nextPointView._getValue()._value()) == false)
                {
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        protected void _applyConnectingLineStyle(IStyle style, IStyle shapeStyle)
        {
            _StyleUtility._applyStrokeStyle(style, shapeStyle);
        }

        protected override void _applyDefaultStyle(IStyle style)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
        }

        /// <summary>
        /// Each step below assigns stroke, so a later source replaces an earlier one: the palette
        /// default, then the series colour if one is set, then a gradient if the series has a
        /// gradient scale.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var seriesColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
            }

            seriesColor = _getSeriesColor();
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
            }

            var gradientColorScale = _data._getGradientColorScale();
            if (gradientColorScale == null)
            {
                return;
            }

            // Starts at the opposite extremes so the first usable value sets both bounds; nulls
            // and NaNs are skipped.
            var max = double.MinValue;
            var min = double.MaxValue;

            foreach (var pointView in _getPointViews())
            {
                var value = pointView._getValue()._value();

                if (value == null)
                {
                    continue;
                }

                if (Functions.isNaN(value))
                {
                    continue;
                }

                if (value > max)
                {
                    max = (double)value;
                }

                if (value < min)
                {
                    min = (double)value;
                }
            }

            // The colour stops cover the observed range of values, and the gradient is laid at 270
            // degrees across the stroke.
            style.stroke = _LinearGradientColor._fromDegree(270, gradientColorScale._calculateColorStopsOfRange(min, max));
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A view on another z-level returns null at once, without asking the base class.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = _rectangle();

            // The bounding rectangle is a coarse test before the test against each curve segment.
            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    if (_seriesShapeContains(point))
                    {
                        var result = new HitTestResult(point, this, this, ElementType.Series, null);

                        // A result that the prediction rejects returns null instead of falling
                        // back to the base hit test.
                        if (prediction != null)
                        {
                            if (prediction == null || prediction.predicate(result) == false)
                            {
                                return null;
                            }
                        }

                        return result;
                    }
                }
            }

            // Reached when the point is outside the rectangle or misses every segment.
            return base._hitTest(point, currentZLevel, prediction);
        }

        #region _RenderSeriesGraphicShape

        /// <summary>
        /// Flattens every curve's segments into one list, keeping curve order and then segment
        /// order, and renders them together.
        /// </summary>
        private void _renderSeriesGraphicShape(IRender render, IRenderContext context, IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> seriesCurves)
        {
            var seriesCurveSegments = new List<ILineAspectSeriesCurveSegment<TPointView>>();

            foreach (var seriesCurve in seriesCurves)
            {
                foreach (var seriesCurveSegment in seriesCurve._getSeriesCurveSegments())
                {
                    ArrayExtension.push(seriesCurveSegments, seriesCurveSegment);
                }
            }

            _renderSeriesGraphicShape(render, context, seriesCurveSegments);
        }

        /// <summary>
        /// A value stored by the setter or by a rule action takes precedence over the plot
        /// configuration's lineAspect.
        /// </summary>
        public LineAspect lineAspect
        {
            get { return _lineAspect ?? _getDefinition()._plotConfigOption.lineAspect; }
            set { _lineAspect = value; }
        }

        /// <summary>
        /// Series-level styles are applied once inside the outer transform. Each segment then gets
        /// its own nested begin/restore pair, in which the style option of its last point and the
        /// line style layers are added before the shape is drawn.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ILineAspectSeriesCurveSegment<TPointView>> seriesShape)
        {
            render.beginTransform();

            _StyleUtility._clearStyle(render);
            _applyDefaultStyle(render);
            _applyColor(render);
            _applyDataPointStyle(render);

            foreach (var seriesCurveSegment in seriesShape)
            {
                // A segment with no locations has no point to take a style from and is skipped.
                var pointView = _getLastPointView(seriesCurveSegment);
                if (pointView == null)
                {
                    continue;
                }

                render.beginTransform();
                {
                    var pointStyleOption = pointView._getDataPointStyleOption();

                    _OptionUtility._applyDataPointStyleOption(render, pointStyleOption);
                    _applyDataPointStyle(render, context);
                    _applyDataPointLineStyleOption(render, context, pointStyleOption);
                    seriesCurveSegment._drawShape(render, context);
                }
                render.restoreTransform();
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Returns the segment's last location as a point view, or null when the segment has none.
        /// </summary>
        private IDataPointXyLocation _getLastPointView(ISeriesCurveSegment<TPointView> seriesCurveSegment)
        {
            var locations = seriesCurveSegment._getLocations();
            return locations.Count > 0 ? (IDataPointXyLocation)ArrayExtension.get(locations, locations.Count - 1) : null;
        }

        #endregion _RenderSeriesGraphicShape

        #region _SeriesShapeOperator

        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            _renderSeriesGraphicShape(render, context, _seriesCurves);
        }

        /// <summary>
        /// The callback clears the cancel flag for each segment and sets both contained and cancel
        /// on the first hit. The traversal checks cancel before each segment, so it stops after the
        /// first containing segment.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            _ContainTraverseContext traverseContext = new _ContainTraverseContext();

            void SeriesContainsCallback(ILineAspectSeriesCurveSegment<TPointView> seriesCurveSeg, int index, IContainTraverseContext context)
            {
                context._cancel = false;

                if (seriesCurveSeg._contains(point.x, point.y))
                {
                    context._contained = true;
                    context._cancel = true;
                }
            }

            _seriesCurvesTraverse<IContainTraverseContext>(SeriesContainsCallback, traverseContext);

            return traverseContext._contained;
        }

        /// <summary>
        /// The index runs across all curves, so the second curve's first segment continues from the
        /// count reached in the first curve. Cancellation is checked before each callback and ends
        /// the whole traversal.
        /// </summary>
        private void _seriesCurvesTraverse<TContext>(ITraverseCallbackWithContextAndIndex<ILineAspectSeriesCurveSegment<TPointView>, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            var index = 0;
            foreach (var seriesCurve in _seriesCurves)
            {
                foreach (var seriesCurveSegment in seriesCurve._getSeriesCurveSegments())
                {
                    if (context != null && context._cancel)
                    {
                        return;
                    }
                    callback(seriesCurveSegment, index++, context);
                }
            }
        }

        #endregion _SeriesShapeOperator

        #region _DataPointShapeStyleOption

        /// <summary>
        /// Selection styles are applied only when something in the plot area is selected: the
        /// selected layers, including the context's API style when present, or the unselected
        /// layers. The hover style is applied last.
        /// </summary>
        private void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalSelectedStyle());

                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalUnselectedStyle());
                }
            }

            if (_isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Line style layers are applied in a fixed order: plot style, series style, internal
        /// series style, the point's own option, then selection layers, then hover.
        /// </summary>
        protected virtual void _applyDataPointLineStyleOption(IStyle style, IRenderContext context, IDataPointStyleOption pointStyleOption)
        {
            _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.style);

            _OptionUtility._applyDataPointLineStyleOption(style, _getSeriesStyleOption());

            _OptionUtility._applyDataPointLineStyleOption(style, _getInternalSeriesStyleOption());

            _OptionUtility._applyDataPointLineStyleOption(style, pointStyleOption);

            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);

                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);

                    _OptionUtility._applyDataPointLineStyleOption(style, _internalSelectedStyle());

                    _OptionUtility._applyDataPointLineStyleOption(style, context.apiSelectedStyle);
                }
                else
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _internalUnselectedStyle());
                }
            }

            if (_isHover())
            {
                _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        #endregion _DataPointShapeStyleOption

        #region LineStyleOption

        public LineAspect _getLineAspect()
        {
            return lineAspect;
        }

        /// <summary>
        /// Returns the stored list itself, built by the last layout or still empty from the
        /// constructor.
        /// </summary>
        public IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _getSeriesCurves()
        {
            return _seriesCurves;
        }

        #endregion LineStyleOption
    }
}
