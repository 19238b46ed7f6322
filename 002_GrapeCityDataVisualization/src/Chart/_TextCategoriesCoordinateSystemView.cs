/*
 * Lays out, hit-tests and renders a category coordinate system whose plot views hold text points
 * and which handles only horizontal axes. Resetting data clears each horizontal axis's data model.
 * Laying out data builds the axis scales before each plot view initializes its axes. Layout sets
 * each axis scale range from the content rectangle, lays out the plots through the base class,
 * then places each axis above or below the accumulated plot box. Rendering draws the axes and
 * plots in one group, shifted so the bounds of all content meet the alignment in the definition;
 * the axes container is created once and cached.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TextCategoriesCoordinateSystemView<TOwnerView> :
    _BaseCoordinateSystemView<TOwnerView, ICoordinateSystemDefinition, ITextCategoriesPlotListView>,
    ITextCategoriesCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        public override void _resetData()
        {
            base._resetData();
            // Only horizontal axis views are registered here, so resetting this list covers every
            // axis this view owns.
            _horizontalAxisViews().forEach(_ => _._resetAxisDataModel());
        }
        //#region data model
        public override void _layoutData()
        {
            base._layoutData();
            // Scales are created for every horizontal axis first; each plot view is then treated
            // as an ITextCartesianPlotView and asked to initialize its axes.
            _horizontalAxisViews().forEach(_ => _._createAxisScale());
            foreach (var plotView in _getPlotViews())
            {
                (plotView as ITextCartesianPlotView)._initAxis();
            }
        }
        /// <summary>
        /// Returns one view per axis option. An existing view with the same option is reused.
        /// Otherwise a view is built and, if horizontal, registered. A horizontal definition with
        /// no option falls back to the first registered horizontal view. Throws when no definition
        /// matches the option.
        /// </summary>
        public IAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition)
        {
            // The lookup matches on the axis option reference only; the plot definition argument
            // does not take part in the search.
            var axisDefinition = _findAxisDefinition(_getCoordinateSystemDefinition()._axisDefinitions, plotDefinition, axisOption);
            if (axisDefinition == null) throw new RuntimeError(ErrorCode.AxisDefinition_is_needed);

            var axisViews = new List<IAxisView>();
            // Reusing a matching view keeps several plots that share one option on a single axis
            // view; non-horizontal definitions skip this reuse.
            if (axisDefinition._orientation == Orientation.Horizontal) axisViews = _horizontalAxisViews().filter(_ => _._getDefinition()._option == axisDefinition._option);
            if (axisViews.Count > 0) return axisViews.get(0);

            IAxisView result = null;

            // A built view that is not horizontal is returned but not added to the list. A
            // non-horizontal definition with no option returns null.
            if (axisDefinition._option != null)
            {
                result = _createAxisView(this, axisDefinition);
                if (result != null)
                {
                    if (axisDefinition._orientation == Orientation.Horizontal) horizontalAxisViewList.push(result);
                }
            }
            else if (axisDefinition._orientation == Orientation.Horizontal)
                result = _horizontalAxisView();
            return result;
        }
        protected IAxisDefinition _findAxisDefinition(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, IAxisOption axisOption)
        {
            return _Utility._find(axisDefinitions, _ => _._option == axisOption);
        }
        protected IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // Building is delegated to the definition when it exposes IAxisViewBuilder;
            // definitions without it yield null.
            if (axisDefinition.queryInterface("IAxisViewBuilder") is IAxisViewBuilder axisViewBuilder)
                return axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
            return null;
        }
        //#endregion data model
        //#region layout
        protected override ITextCategoriesPlotListView _createPlotListView()
        {
            return new _TextCategoriesPlotListView(this);
        }
        /// <summary>
        /// Unions the rectangles of every text point, every box-bounded overlay item and every
        /// visible horizontal axis label. The result is null when nothing contributes. A rotated
        /// label counts by the axis-aligned bounds of its four corners. For example, corners
        /// (10,0), (20,5), (15,15) and (5,10) give x 5..20 and y 0..15, so the label adds the
        /// rectangle (5, 0, 15, 15).
        /// </summary>
        public IRectangle _getBox()
        {
            IRectangle r = null;
            foreach (var plotView in _getPlotViews())
            {
                foreach (var pointView in plotView._getPointViews())
                {
                    if (pointView is ITextCartesianPointView)
                    {
                        var cartesianPointView = pointView as ITextCartesianPointView;
                        var rect = cartesianPointView._getRect();
                        if (rect != null)
                            r = r == null ? rect : _RectangleUtility._unionOfRectangles(r, rect);
 
                        foreach (var overlayItem in cartesianPointView._overlayItemViews())
                        {
                            if (overlayItem.queryInterface("IBoxBounded") is IBoxBounded boxBounded)
                            {
                                rect = boxBounded._getBoundingRectangle();
                                if (rect != null)
                                    r = r == null ? rect : _RectangleUtility._unionOfRectangles(r, rect);
                            }
                        }
                    }
                }
            }
            foreach (var axisView in _horizontalAxisViews())
            {
                foreach (var labelView in axisView._labelViews())
                {
                    if (labelView._isVisible())
                    {
                        var rect = labelView._getRotatedRectangle() as _RectangleShape;
                        var x1 = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var x2 = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var y1 = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var y2 = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var drect = DrawingFactory.buildRectangle(x1, y1, x2 - x1, y2 - y1);
                        r = r == null ? drect : _RectangleUtility._unionOfRectangles(r, drect);
                    }
                }
            }
            return r;
        }
        /// <summary>
        /// Computes a translation that moves the content box to the alignment edge or center of
        /// this view's rectangle. For example, with HAlign.Left, a view left of 100 and a box left
        /// of 80, tx is 20. It returns null when there is no box or both offsets are zero.
        /// </summary>
        private IMatrix _calcTransform()
        {
            var box = _getBox();
            if (box != null)
            {
                double tx = 0;
                double ty = 0;

                switch (_definition._hAlign)
                {
                    case HAlign.Left:
                        tx = _rectangle().left - box.left;
                        break;
                    case HAlign.Center:
                        tx = _rectangle().center.x - box.center.x;
                        break;
                    case HAlign.Right:
                        tx = _rectangle().right - box.right;
                        break;
                    default: break;
                }
     
                switch (_definition._vAlign)
                {
                    case VAlign.Top:
                        ty = _rectangle().top - box.top;
                        break;
                    case VAlign.Middle:
                        ty = _rectangle().center.y - box.center.y;
                        break;
                    case VAlign.Bottom:
                        ty = _rectangle().bottom - box.bottom;
                        break;
                    default: break;
                }
                // A null matrix lets the group render untranslated, so the matrix is only built
                // when a shift is needed.
                if (tx != 0 || ty != 0)
                {
                    IMatrix m = new Matrix(null);
                    m.translate(tx, ty);
                    return m;
                }
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var horizontalAxesView = _horizontalAxesView();
            // When the axes can scroll, the visible range is narrowed by the view size. For
            // example, a width of 400 with a view size of 2 sets each scale range to [left, left +
            // 200]; otherwise the full width is used.
            var zoomRatio = horizontalAxesView._canScroll() ? _getHorizontalViewSize() : 1;
            foreach (var axisView in _horizontalAxisViews())
            {
                axisView._scaleModel._setRange(new List<double>() { 
                    rectangle.left, rectangle.left + rectangle.width / zoomRatio
                });
            }
            // The base layout runs after the scale ranges are set, so plot layout sees the updated
            // ranges.
            base._layoutContent(render, rectangle, context);

            IRectangle box = null;
            foreach (var plotView in _getPlotViews())
            {
                // The box grows with each plot's rectangle, so every axis laid out in this pass is
                // placed against the union of plots so far, not only the current one.
                var plotRect = plotView._rectangle().clone();
                box = box == null ? plotRect : _RectangleUtility._unionOfRectangles(box, plotRect);

                foreach (var axisView in _horizontalAxisViews())
                {
                    var rect = box.clone();
                    // The axis is measured against the current plot's width and the full content
                    // height, but only the measured height is used for its strip.
                    var size = axisView._measure(render, DrawingFactory.buildSize(plotRect.width, rectangle.height))._size;
                    rect.height = size.height;
                    switch (axisView.position)
                    {
                        case AxisPosition.Top:
                            rect.top = box.top - rect.height;
                            break;
                        case AxisPosition.Bottom:
                            rect.top = box.bottom;
                            break;
                        // Axes that are neither Top nor Bottom get no layout in this loop.
                        default:
                            continue;
                    }
                    // The content box is exposed on the context only while this axis lays out,
                    // then cleared so later layout does not see a stale value.
                    context._lineCartesianCoordinateSystemContent = box.clone();
                    axisView._layout(render, rect, context);
                    context._lineCartesianCoordinateSystemContent = null;
                }
            }

            // The axes container is rebuilt on each layout from the axes that are not hidden, so
            // its membership follows the current positions.
            horizontalAxesView._clear();
            _horizontalAxisViews().filter(_ => _.position != AxisPosition.Hidden).forEach(_ => horizontalAxesView._add(_));
            horizontalAxesView._layout(render, rectangle, context);
        }
        //#endregion layout
        //#region hit test
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Hits count only on this view's z-level. Results from the base class take precedence
            // over the horizontal axes.
            if (_zLevel != currentZLevel) return null;
            var r = base._hitTest(point, currentZLevel, prediction);
            if (r != null) return r;

            r = _horizontalAxesView()._hitTest(point, currentZLevel, prediction);
            if (r != null) return r;
            return null;
        }
        //#endregion hit test
        //#region render
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            // Point backgrounds are drawn inside their own begin/restore transform pair, outside
            // the group below. The alignment matrix is therefore not applied to them.
            var matrix = _calcTransform();

            if (context._renderLabel)
            {
                render.beginTransform();
                foreach (var plotView in _getPlotViews())
                {
                    plotView._traversePointView<ITraverseContext>((pointView, traverseContext) =>
                    {
                        if (pointView is ITextCartesianPointView)
                        {
                            (pointView as ITextCartesianPointView)._renderBackground(render, context);
                        }
                    }, null);
                }
                render.restoreTransform();
            }
            // Axes and plots share one group and the same alignment matrix, with the axes drawn
            // before the plot list.
            render.drawGroup(null, null, matrix, groupRender =>
            {
                _horizontalAxesView()._render(groupRender, context);
                _plotListView._render(groupRender, context);
            });
        }
        //#endregion render
    }

    public partial class _TextCategoriesCoordinateSystemView<TOwnerView>
    {
        /// <summary>
        /// The horizontal axes container is created on first use and reused afterwards, so layout,
        /// hit testing, scrolling and rendering all act on one instance.
        /// </summary>
        protected IAxesView _horizontalAxesView()
        {
            if (horizontalAxesViewCache == null)
            {
                horizontalAxesViewCache = _createAxesView(Orientation.Horizontal);
            }
            return horizontalAxesViewCache;
        }

        protected IAxesView _createAxesView(Orientation axisOrientation)
        {
            return new _AxesView(this, axisOrientation);
        }

        /// <summary>
        /// The system counts as scrollable when either the plot list or the horizontal axes can
        /// scroll.
        /// </summary>
        public bool _canScroll()
        {
            if (_plotListView._canScroll())
            {
                return true;
            }
            if (_horizontalAxesView()._canScroll())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The plots and the horizontal axes are scrolled with the same offsets, so the axis labels
        /// stay aligned with the plotted content.
        /// </summary>
        public void _scrollTo(double x, double y)
        {
            _plotListView._scrollTo(x, y);
            _horizontalAxesView()._scrollTo(x, y);
        }

        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            // Traversal covers only the registered horizontal axis views.
            _TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, _horizontalAxisViews(), context, false);
        }

        private IAxesView horizontalAxesViewCache;
    }
}
