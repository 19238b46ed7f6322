/*
 * Lays out, renders, hit-tests and scrolls a text-categories coordinate system that keeps only
 * horizontal axis views. Plots attach axes through _attachAxisView, which reuses or builds axis
 * views and stores the horizontal ones. Axis work runs in order: _resetData resets axis data
 * models, then _layoutData builds scales and lets each plot initialise its axes. _layoutContent
 * fixes the axis pixel range before the base layout, then places each axis above or below the plot
 * area. At render time, the axes and plots are drawn in one group shifted by an alignment matrix,
 * which is derived from the bounding box of points, overlays and axis labels.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using System.Text.Json;
using System.Text.Json.Serialization;using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCategoriesCoordinateSystemView<TOwnerView> : _BaseCoordinateSystemView<TOwnerView, ICoordinateSystemDefinition, ITextCategoriesPlotListView>, ITextCategoriesCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        /// <summary>
        /// Horizontal axis views owned by this coordinate system, in attach order; index 0 is the
        /// fallback for definitions that carry no option.
        /// </summary>
        private List<IAxisView> horizontalAxisViewList;
        /// <summary>
        /// Created lazily by _horizontalAxesView; it is cleared and refilled on every
        /// _layoutContent.
        /// </summary>
        private IAxesView horizontalAxesView;
        public _TextCategoriesCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
            horizontalAxisViewList = new List<IAxisView>();
        }
        public List<IAxisView> _horizontalAxisViews()
        {
            return horizontalAxisViewList;
        }
        /// <summary>
        /// Returns the first attached horizontal axis view.
        /// </summary>
        public IAxisView _horizontalAxisView()
        {
            return horizontalAxisViewList.@get(0);
        }
        /// <summary>
        /// Lazy getter, so a single axes container serves layout, hit testing, rendering and
        /// scrolling.
        /// </summary>
        protected IAxesView _horizontalAxesView()
        {
            if (this.horizontalAxesView == null)
            {
                this.horizontalAxesView = this._createAxesView(Orientation.Horizontal);
            }
            return this.horizontalAxesView;
        }
        public void _renderCartesianSystem(IRender render, IRenderContext context)
        {
        }
        public override void _resetData()
        {
            base._resetData();
            // Runs after the base reset so every horizontal axis starts its data model again
            // before _layoutData builds scales.
            this._horizontalAxisViews().forEach(a => a._resetAxisDataModel());
        }
        public override void _layoutData()
        {
            base._layoutData();
            // Scales are created before the plot loop so that _initAxis on each plot sees a built
            // scale.
            this._horizontalAxisViews().forEach(a => a._createAxisScale());
            foreach (var p in this._getPlotViews())
            {
                (p as ITextCartesianPlotView)._initAxis();
            }
        }
        /// <summary>
        /// Returns the axis view for a plot's axis option, building it only once per option. The
        /// definition is found by reference equality with the option, and a missing definition
        /// throws an assertion error. If a stored horizontal view already has that option it is
        /// reused. A definition with an option gets a new view from its builder, and only
        /// horizontal views are kept in the list. A definition without an option falls back to the
        /// first horizontal view, and for other orientations it returns null.
        /// </summary>
        public IAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition)
        {
            var axisDefinition = this._findAxisDefinition(this._getCoordinateSystemDefinition()._axisDefinitions, plotDefinition, axisOption);
            if (axisDefinition == null)
            {
                throw new RuntimeError(ErrorCode.AssertionError);
            }
            List<IAxisView> list = new List<IAxisView>();
            if (axisDefinition._orientation == Orientation.Horizontal)
            {
                list = this._horizontalAxisViews().filter(a => a._getDefinition()._option == axisOption);
            }
            if (list.Count > 0)
            {
                return list.@get(0);
            }
            IAxisView axisView = null;
            if (axisDefinition._option != null)
            {
                axisView = this._createAxisView(this, axisDefinition);
                if (axisView != null)
                {
                    if (axisDefinition._orientation == Orientation.Horizontal)
                    {
                        this.horizontalAxisViewList.push(axisView);
                    }
                }
            }
            else
            {
                if (axisDefinition._orientation == Orientation.Horizontal)
                {
                    axisView = this._horizontalAxisView();
                }
            }
            return axisView;
        }
        protected IAxisDefinition _findAxisDefinition(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, IAxisOption axisOption)
        {
            // Returns the first definition whose option is the same reference as axisOption;
            // plotDefinition does not take part in the match.
            return _Utility._find<IAxisDefinition>(axisDefinitions, (a) => { return a._option == axisOption; });
        }
        protected IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // A definition that does not expose IAxisViewBuilder yields null, and _attachAxisView
            // then keeps nothing.
            var axisViewBuilder = axisDefinition.queryInterface(nameof(IAxisViewBuilder)) as IAxisViewBuilder;
            if (axisViewBuilder != null)
            {
                return axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
            }
            return null;
        }
        protected override ITextCategoriesPlotListView _createPlotListView()
        {
            return new _TextCategoriesPlotListView(this);
        }
        /// <summary>
        /// Returns the union of every text point's rectangle, the bounding rectangles of its
        /// overlay items that expose IBoxBounded, and every visible horizontal axis label; it
        /// returns null when none of these exist.
        /// </summary>
        public IRectangle _getBox()
        {
            double minX = 0, maxX = 0, minY = 0, maxY = 0;
            IRectangle box = null;
            foreach (var plotView in this._getPlotViews())
            {
                foreach (var pointView in plotView._getPointViews())
                {
                    if (pointView is ITextCartesianPointView)
                    {
                        var textCartesianPointView = pointView as ITextCartesianPointView;
                        var rect = textCartesianPointView._getRect();
                        if (rect != null)
                        {
                            box = box == null ? rect : _RectangleUtility._unionOfRectangles(box, rect);
                        }
                        foreach (var item in textCartesianPointView._overlayItemViews())
                        {
                            var boundingItem = item.queryInterface(nameof(IBoxBounded)) as IBoxBounded;
                            if (boundingItem != null)
                            {
                                rect = boundingItem._getBoundingRectangle();
                                if (rect != null)
                                {
                                    box = box == null ? rect : _RectangleUtility._unionOfRectangles(box, rect);
                                }
                            }
                        }
                    }
                }
            }
            foreach (var axisView in this._horizontalAxisViews())
            {
                foreach (var labelView in axisView._labelViews())
                {
                    if (labelView._isVisible())
                    {
                        // Labels may be rotated, so the four corners are reduced to an
                        // axis-aligned box. For example, corner x values 10, 30, 25 and 5 give
                        // minX 5 and maxX 30, so the width is 25.
                        var rect = labelView._getRotatedRectangle() as _RectangleShape;
                        minX = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        maxX = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        minY = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        maxY = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var r = DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);
                        box = box == null ? r : _RectangleUtility._unionOfRectangles(box, r);
                    }
                }
            }
            return box;
        }
        /// <summary>
        /// Computes the translation that aligns the content box inside this view's rectangle.
        /// Example: with HAlign.Left, a rectangle left of 0 and a box left of 20, num is -20, so
        /// the content moves 20 units left. Alignments that are not matched leave that offset at 0.
        /// Returns null when there is no box or both offsets are zero.
        /// </summary>
        private IMatrix _getAlignmentMatrix()
        {
            double num = 0;
            double num2 = 0;
            var box = this._getBox();

            if (box != null)
            {
                switch (this._definition._hAlign)
                {
                    case HAlign.Left:
                        num = this._rectangle().left - box.left;
                        break;
                    case HAlign.Right:
                        num = this._rectangle().right - box.right;
                        break;
                    case HAlign.Center:
                        num = this._rectangle().center.x - box.center.x;
                        break;
                    default:
                        break;
                }
                switch (this._definition._vAlign)
                {
                    case VAlign.Top:
                        num2 = this._rectangle().top - box.top;
                        break;
                    case VAlign.Bottom:
                        num2 = this._rectangle().bottom - box.bottom;
                        break;
                    case VAlign.Middle:
                        num2 = this._rectangle().center.y - box.center.y;
                        break;
                    default:
                        break;
                }
                if (num != 0 || num2 != 0)
                {
                    IMatrix translate = new Matrix(null);
                    translate.translate(num, num2);
                    return translate;
                }
            }
            return null;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            ISize size = null;
            IRectangle rectangleLabel = null;
            var axesView = this._horizontalAxesView();

            // When the axes can scroll, the visible span is the width divided by the horizontal
            // view size. For example, a width of 600 with a view size of 3 sets the range to left
            // through left+200.
            double num = axesView._canScroll() ? this._getHorizontalViewSize() : 1;
            this._horizontalAxisViews().forEach(a => a._scaleModel._setRange(new List<double>() { rectangle.left, rectangle.left + (rectangle.width / num) })); // 重新设定程序方向的轴的范围
            // The base layout runs after the range is set, so the plots lay out against the
            // updated horizontal scale.
            base._layoutContent(render, rectangle, context);

            IRectangle box = null;
            foreach (var plotView in this._getPlotViews())
            {
                var r = plotView._rectangle().clone();
                // box grows as the union of the plot rectangles visited so far, and the axes below
                // are placed against it.
                box = box == null ? r : _RectangleUtility._unionOfRectangles(box, r);

                foreach (var axisView in this._horizontalAxisViews())
                {
                    // A near axis is measured against the plot width. Its label strip takes the
                    // measured height and sits directly above the box, so its top is box.top minus
                    // that height.
                    if (axisView._getDefinition()._orientation == Orientation.Horizontal && axisView.position == AxisPosition.Near)
                    {
                        size = axisView._measure(render, DrawingFactory.buildSize(r.width, rectangle.height))._size;

                        rectangleLabel = box.clone();
                        rectangleLabel.height = size.height;
                        rectangleLabel.top = box.top - rectangleLabel.height;

                        // The content rectangle is exposed on the context only while this axis
                        // lays out, then cleared so later views do not see it.
                        context._lineCartesianCoordinateSystemContent = box.clone();
                        axisView._layout(render, rectangleLabel, context);
                        context._lineCartesianCoordinateSystemContent = null;
                        continue;
                    }

                    // A far axis is measured against the whole rectangle and gets the rectangle
                    // with its top moved to the bottom of the box.
                    if (axisView._getDefinition()._orientation == Orientation.Horizontal && axisView.position == AxisPosition.Far)
                    {
                        size = axisView._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height))._size;

                        rectangleLabel = rectangle.clone();
                        rectangleLabel.top = (box.bottom);
                        context._lineCartesianCoordinateSystemContent = box.clone();
                        axisView._layout(render, rectangleLabel, context);
                        context._lineCartesianCoordinateSystemContent = null;
                    }
                }
            }

            // The axes container is rebuilt from the axes that have a position, then laid out over
            // the whole rectangle.
            axesView._clear();
            this._horizontalAxisViews().filter(a => a.position > AxisPosition.None).forEach(a => axesView._add(a));
            axesView._layout(render, rectangle, context);
        }

        /// <summary>
        /// Only answers at this view's own z level. Plots and other children tested by the base
        /// class win over the axes, and null means nothing was hit.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel) return null;

            var hitTestResult = base._hitTest(point, currentZLevel, prediction);
            if (hitTestResult != null)
            {
                return hitTestResult;
            }
            hitTestResult = this._horizontalAxesView()._hitTest(point, currentZLevel, prediction);

            if (hitTestResult != null)
            {
                return hitTestResult;
            }

            return null;
        }
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            IRender render2 = render;
            IRenderContext context2 = context;
            // When the context is rendering labels, the point backgrounds are skipped.
            if (!context2._renderLabel)
            {
                // Backgrounds are drawn inside their own transform scope, outside the aligned
                // group below, so the alignment matrix does not shift them.
                render.beginTransform();
                foreach (var plotView in this._getPlotViews())
                {
                    plotView._traversePointView<ITraverseContext>(delegate (IPointView pointView, ITraverseContext context3)
                    {
                        if (pointView is ITextCartesianPointView)
                        {
                            (pointView as ITextCartesianPointView)._renderBackground(render2, context2);
                        }
                    }, null);
                }
                render.restoreTransform();
            }
            // Axes are drawn before plots inside one group, so the alignment translation moves
            // both together; a null matrix means no shift.
            render.drawGroup(null, null, this._getAlignmentMatrix(), delegate (IRender r)
            {
                this._horizontalAxesView()._render(r, context2);
                this._plotListView._render(r, context2);
            });
        }
        protected IAxesView _createAxesView(Orientation axisOrientation)
        {
            return new _AxesView(this, axisOrientation);
        }
        /// <summary>
        /// The view can scroll if either the plot list or the axes can scroll.
        /// </summary>
        public bool _canScroll()
        {
            return this._plotListView._canScroll() || this._horizontalAxesView()._canScroll();
        }
        public void _scrollTo(double x, double y)
        {
            // Both plots and axes get the same offset so the axis labels stay aligned with the
            // plotted categories.
            this._plotListView._scrollTo(x, y);
            this._horizontalAxesView()._scrollTo(x, y);
        }
        /// <summary>
        /// Visits only the horizontal axis views stored by _attachAxisView, passing the caller's
        /// context to each callback.
        /// </summary>
        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, _horizontalAxisViews(), context, true);
        }
    }
}
