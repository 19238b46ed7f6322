/*
 * Lays out and draws text-category plots together with their horizontal axes, which it creates and
 * keeps in a list. A lazily built axes view groups those axes for scrolling, hit testing and
 * rendering. Resetting and laying out data first run the base class, then pass down to each
 * horizontal axis, and finally let each plot view initialize its axis. Content layout sets the
 * axis ranges from the given rectangle and lays out the plots. It then places each axis below or
 * above the plots. Drawing shifts axes and plots by an offset that aligns their combined bounding
 * box inside the view rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _TextCategoriesCoordinateSystemView : _BaseCoordinateSystemView<ILayoutView, ICoordinateSystemDefinition, ITextCategoriesPlotListView>, ITextCategoriesCoordinateSystemView
    {
        /// <summary>
        /// Filled only by _attachAxisView. Reset, layout, bounding box, scroll grouping and
        /// traversal all read it.
        /// </summary>
        private readonly List<IAxisView> _horizontalAxisViewList = new List<IAxisView>();

        /// <summary>
        /// Created on the first call to _horizontalAxesView and reused after that. Its members are
        /// cleared and refilled on every content layout.
        /// </summary>
        private IAxesView _horizontalAxesViewCache;

        public _TextCategoriesCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition)
            : base(ownerView, coordinateSystemDefinition)
        {
        }

        public List<IAxisView> _horizontalAxisViews() => this._horizontalAxisViewList;

        /// <summary>
        /// Returns the first attached horizontal axis view, so at least one must have been attached
        /// before calling it.
        /// </summary>
        public IAxisView _horizontalAxisView() => this._horizontalAxisViews().get(0);

        protected IAxesView _horizontalAxesView()
        {
            if (this._horizontalAxesViewCache == null)
            {
                this._horizontalAxesViewCache = this._createAxesView(Orientation.Horizontal);
            }

            return this._horizontalAxesViewCache;
        }

        public void _renderCartesianSystem(IRender render, IRenderContext context)
        {
        }

        public override void _resetData()
        {
            base._resetData();

            // The base reset runs first, then each horizontal axis resets its data model.
            this._horizontalAxisViews().forEach(a => a._resetAxisDataModel());
        }

        public override void _layoutData()
        {
            base._layoutData();

            // Axis scales are created after the base layout and before any plot calls _initAxis.
            // Every plot view here is expected to implement ITextCartesianPlotView.
            this._horizontalAxisViews().forEach(a => a._createAxisScale());

            foreach (var plotView in this._getPlotViews())
            {
                (plotView as ITextCartesianPlotView)._initAxis();
            }
        }

        /// <summary>
        /// Attaching a horizontal option a second time returns the view made the first time instead
        /// of adding a duplicate. A definition with a null option reuses the first horizontal view
        /// when horizontal and yields null otherwise. Vertical views that are built are returned
        /// but not stored in any list here.
        /// </summary>
        public IAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition)
        {
            var axisDefinition = this._findAxisDefinition(this._getCoordinateSystemDefinition()._axisDefinitions, plotDefinition, axisOption);
            if (axisDefinition == null)
            {
                throw new RuntimeError(ErrorCode.XXX_I_am_lazy);
            }

            if (axisDefinition._orientation == Orientation.Horizontal)
            {
                var horizontalAxisviews = this._horizontalAxisViews().filter(a => a._getDefinition()._option == axisOption);
                if (horizontalAxisviews.Count > 0)
                {
                    return horizontalAxisviews.get(0);
                }
            }

            IAxisView retValue;
            if (axisDefinition._option != null)
            {
                retValue = this._createAxisView(this, axisDefinition);
                if (retValue != null)
                {
                    if(axisDefinition._orientation == Orientation.Horizontal)
                    {
                        this._horizontalAxisViews().push(retValue);
                    }
                }
            }
            else if (axisDefinition._orientation == Orientation.Horizontal)
            {
                retValue = this._horizontalAxisView();
            }
            else
            {
                retValue = null;
            }

            return retValue;
        }

        protected IAxisDefinition _findAxisDefinition(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, IAxisOption axisOption)
        {
            // Matching compares only the option by reference; plotDefinition plays no part.
            return _Utility._find(axisDefinitions, a => a._option == axisOption);
        }

        protected IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // If the definition offers no "axisViewBuilder", null is returned, and _attachAxisView
            // then adds nothing to the list.
            var axisViewBuilder = (axisDefinition.queryInterface("axisViewBuilder")) as IAxisViewBuilder;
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
        /// Unions the rectangles of text point views, the bounding rectangles of box-bounded
        /// overlay items, and the bounds of visible horizontal axis labels. Returns null when
        /// nothing contributes.
        /// </summary>
        public IRectangle _getBox()
        {
            IRectangle box = null;

            for (var i = 0; i < this._getPlotViews().Count; i++)
            {
                foreach (var pointView in this._getPlotViews()[i]._getPointViews())
                {
                    if ((pointView is ITextCartesianPointView))
                    {
                        var rect = (pointView as ITextCartesianPointView)._getRect();
                        if (rect != null)
                        {
                            box = box == null ? rect : _RectangleUtility._unionOfRectangles(box, rect);
                        }

                        foreach (var overlayItemView in (pointView as ITextCartesianPointView)._overlayItemViews())
                        {
                            var item = (overlayItemView.queryInterface("boxBounded")) as IBoxBounded;
                            if (item != null)
                            {
                                rect = item._getBoundingRectangle();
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
                foreach (var axisLabelView in axisView._labelViews())
                {
                    if (axisLabelView._isVisible())
                    {
                        // A rotated label is turned into an upright box by taking min and max over
                        // its four corners. For example, corner x values 10, 30, 25 and 5 give
                        // left 5 and right 30.
                        var rect = (axisLabelView._getRotatedRectangle()) as _RectangleShape;

                        var left = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var right = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var top = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var bottom = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);

                        var labelRect = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
                        box = box == null ? labelRect : _RectangleUtility._unionOfRectangles(box, labelRect);
                    }
                }
            }

            return box;
        }

        /// <summary>
        /// Each offset moves the box edge or centre onto the matching edge or centre of the view
        /// rectangle. For example, Left alignment with rectangle.left 20 and box.left 35 gives
        /// xOffset -15. Alignment values not listed leave the offset at 0.
        /// </summary>
        private IMatrix _getContentTransform()
        {
            var box = this._getBox();
            if (box != null)
            {
                var xOffset = 0.0;
                var yOffset = 0.0;
                if (this._definition._hAlign == HAlign.Left)
                {
                    xOffset = this._rectangle().left - box.left;
                }
                else if (this._definition._hAlign == HAlign.Right)
                {
                    xOffset = this._rectangle().right - box.right;
                }
                else if (this._definition._hAlign == HAlign.Center)
                {
                    xOffset = this._rectangle().center.x - box.center.x;
                }

                if (this._definition._vAlign == VAlign.Top)
                {
                    yOffset = this._rectangle().top - box.top;
                }
                else if (this._definition._vAlign == VAlign.Bottom)
                {
                    yOffset = this._rectangle().bottom - box.bottom;
                }
                else if (this._definition._vAlign == VAlign.Middle)
                {
                    yOffset = this._rectangle().center.y - box.center.y;
                }

                // No matrix is made when there is no box or both offsets are 0, so drawGroup then
                // gets a null transform.
                if (xOffset != 0.0 || yOffset != 0.0)
                {
                    IMatrix matrix = new Matrix(null);
                    matrix.translate(xOffset, yOffset);
                    return matrix;
                }
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var scrollView = this._horizontalAxesView();
            // When the axes can scroll, the range width is divided by the horizontal view size.
            // For example, left 50, width 600 and factor 2 give the range [50, 350].
            var factor = scrollView._canScroll() ? this._getHorizontalViewSize() : 1.0;

            this._horizontalAxisViews().forEach(a => a._scaleModel._setRange(new List<double>() { rectangle.left, rectangle.left + rectangle.width / factor }));

            // The ranges are set before base._layoutContent, so anything it lays out sees the new
            // horizontal ranges.
            base._layoutContent(render, rectangle, context);

            IRectangle axesBox = null;
            var plotViews = this._getPlotViews();
            // axesBox grows by one plot rectangle per pass. Every axis is laid out again in each
            // pass, so the final layout uses the union of all plots.
            for (int index = 0; index < plotViews.Count; index++)
            {
                var plotView = plotViews[index];
                var plotRect = plotView._rectangle().clone();
                axesBox = axesBox != null ? _RectangleUtility._unionOfRectangles(axesBox, plotRect) : plotRect;

                foreach (var axisView in this._horizontalAxisViews())
                {
                    // Each axis is measured against the current plot's width and the full height.
                    // Its layout rectangle keeps the box's width and takes the measured height.
                    var size = axisView._measure(render, DrawingFactory.buildSize(plotRect.width, rectangle.height))._size;
                    var contentRect = axesBox.clone();
                    contentRect.height = size.height;

                    // Near puts the axis directly under the box and Far directly above it. Axes
                    // with any other position are not laid out in this loop.
                    if (axisView.position == AxisPosition.Near)
                    {
                        contentRect.top = axesBox.bottom;

                        // The plot box is exposed on the context only while this axis lays out,
                        // then cleared.
                        context._lineCartesianCoordinateSystemContent = axesBox.clone();
                        axisView._layout(render, contentRect, context);
                        context._lineCartesianCoordinateSystemContent = null;
                    }
                    else if (axisView.position == AxisPosition.Far)
                    {
                        contentRect.top = axesBox.top - contentRect.height;

                        context._lineCartesianCoordinateSystemContent = axesBox.clone();
                        axisView._layout(render, contentRect, context);
                        context._lineCartesianCoordinateSystemContent = null;
                    }
                }
            }

            // The scroll view is refilled on every layout so it holds only the current axes whose
            // position is not 0. It is then laid out over the whole rectangle.
            scrollView._clear();
            this._horizontalAxisViews().filter(a => a.position != 0).forEach(a => scrollView._add(a));
            scrollView._layout(render, rectangle, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits at this view's z-level count. The base class is checked first, then the
            // axes.
            if (this._zLevel != currentZLevel) return null;

            var result = base._hitTest(point, currentZLevel, prediction);
            if (result != null) return result;

            result = this._horizontalAxesView()._hitTest(point, currentZLevel, prediction);
            if (result != null) return result;

            return null;
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            // Point backgrounds are drawn outside the content group, so the alignment transform
            // does not move them. They are skipped when the context is rendering labels.
            if (!context._renderLabel)
            {
                ITraverseCallbackWithContext<IPointView, ITraverseContext> renderBackground = (pointView, traverseContext) =>
                {
                    if (pointView is ITextCartesianPointView)
                    {
                        (pointView as ITextCartesianPointView)._renderBackground(render, context);
                    }
                };

                render.beginTransform();
                foreach (var plotView in this._getPlotViews())
                {
                    plotView._traversePointView<ITraverseContext>(renderBackground, null);
                }
                render.restoreTransform();
            }

            // Axes are drawn before plots within the aligned group, so plots paint over axes.
            render.drawGroup(null, null, this._getContentTransform(), new CallbackGroupContentDraw(groupRender =>
            {
                this._horizontalAxesView()._render(groupRender, context);
                this._plotListView._render(groupRender, context);
            }));
        }

        protected IAxesView _createAxesView(Orientation axisOrientation)
        {
            return new _AxesView(this, axisOrientation);
        }

        public bool _canScroll()
        {
            // Scrolling is possible if either the plot list or the axes view can scroll.
            if (this._plotListView._canScroll()) return true;
            if (this._horizontalAxesView()._canScroll()) return true;

            return false;
        }

        public void _scrollTo(double x, double y)
        {
            // Plots and axes receive the same offsets so they stay in step.
            this._plotListView._scrollTo(x, y);
            this._horizontalAxesView()._scrollTo(x, y);
        }

        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            // Only horizontal axis views are traversed.
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._horizontalAxisViews(), context, false);
        }
    }
}
