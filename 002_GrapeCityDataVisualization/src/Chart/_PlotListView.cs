/*
 * Lays out, draws and hit-tests the plots of a coordinate system inside a scrollable area, along
 * with the addition views attached to each plot. Layout fills two lists of addition views, one
 * drawn behind the plots and one in front, and _draw and _hitTestContent then work from those
 * lists. In the label pass, rendering builds reference groups: one holds the data area's base
 * content and one holds the output of _displayablePipeLine. _redraw and flush update those groups
 * later without a full render. Hit testing moves the point by the scroll offset and tries each
 * layer in a fixed order until one returns a result.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using System;

    public partial class _PlotListView<TOwnerView> :
        _ScrollableView<TOwnerView>, IPlotListView
        where TOwnerView : class, ICoordinateSystemView
    {
        /// <summary>
        /// Serves as this view's class name and as the name prefix of the overlay group.
        /// </summary>
        private readonly string _className = "";

        /// <summary>
        /// Addition views whose overlay display is Front. They are rebuilt on each layout, drawn
        /// after the plots and hit-tested after the plots' own front overlays.
        /// </summary>
        private List<IPlotAdditionView> _overlayViews =
          new List<IPlotAdditionView>();
        /// <summary>
        /// Addition views whose overlay display is Back. They are rebuilt on each layout, drawn
        /// before the plots and hit-tested first.
        /// </summary>
        private List<IPlotAdditionView> _overlayDataAreaViews =
          new List<IPlotAdditionView>();

        /// <summary>
        /// Set only by the label pass of scrollable rendering. It stays null until then, or when
        /// createGroup returns null, and _redraw skips it while null.
        /// </summary>
        private IReferenceGroupRenderEngineElement _dataAreaGroup;
        /// <summary>
        /// Set by the label-pass forward rendering. flush, referenceGroupElement and queryInterface
        /// all depend on it being non-null.
        /// </summary>
        private IReferenceGroupRenderEngineElement _overlayGroup;

        /// <summary>
        /// queryInterface hands this out as the IDisplayable. The overlay group's callback and
        /// flush drain it with _flush.
        /// </summary>
        protected readonly _DisplayablePipeLine _displayablePipeLine;

        public _PlotListView(TOwnerView ownerView) : base(ownerView)
        {
            _displayablePipeLine = new _DisplayablePipeLine();
        }

        public ICoordinateSystemView _getCoordinateSystemView()
        {
            return _owner;
        }
        public IReadOnlyList<IPlotView> _getPlotViews()
        {
            return _owner._getPlotViews();
        }

        /// <summary>
        /// Scrolling is off when both the horizontal and the vertical view size equal 1, even if
        /// the base allows it.
        /// </summary>
        public override bool _canScroll()
        {
            return base._canScroll() &&
              !(_owner._getHorizontalViewSize() == 1 &&
                _owner._getVerticalViewSize() == 1);
        }

        /// <summary>
        /// Divides the visible rectangle by the owner's view sizes to get the full content size.
        /// For example, a width of 600 with a horizontal view size of 0.5 gives a content width of
        /// 1200.
        /// </summary>
        public override ISize _getLogicSize()
        {
            var owner = this._owner;
            var hs = owner._getHorizontalViewSize();
            var vs = owner._getVerticalViewSize();
            return DrawingFactory.buildSize
            (this._getRectangle().width / hs, this._getRectangle().height / vs);
        }

        /// <summary>
        /// After the base redraw, both reference groups take the current scroll offsets and are
        /// flushed, so the content moves without being rebuilt.
        /// </summary>
        protected override void _redraw()
        {
            base._redraw();

            if (this._dataAreaGroup != null)
            {
                this._dataAreaGroup.offsetX = this._getScrollX();
                this._dataAreaGroup.offsetY = this._getScrollY();

                this._dataAreaGroup.flush();
            }

            if (this._overlayGroup != null)
            {
                this._overlayGroup.offsetX = this._getScrollX();
                this._overlayGroup.offsetY = this._getScrollY();

                this._overlayGroup.flush();
            }
        }

        /// <summary>
        /// In the label pass, the scrollable area renders as two groups: the base content first,
        /// then the pipeline's output on top. Outside the label pass it renders as the base does.
        /// </summary>
        protected override void _renderScrollableContent(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                var size = this._getLogicSize();
                var dataAreaRectangle = this._getViewport();
                this._renderPlotAreaInDataAreaBackward
                  (render, context, dataAreaRectangle, size);

                this._renderPlotAreaInDataAreaForward
                  (render, context, dataAreaRectangle, size);
            }
            else
            {
                base._renderScrollableContent(render, context);
            }
        }
        /// <summary>
        /// In the label pass, the pipeline is also rendered over the full plot-area rectangle and
        /// size, outside the scrolled area.
        /// </summary>
        protected override void _renderNonScrollableContent(IRender render, IRenderContext context)
        {
            base._renderNonScrollableContent(render, context);

            if (context._renderLabel)
            {
                var plotAreaRect = this._owner._getLayoutView()._getPlotAreaView()._getRectangle();
                var dataAreaSize = plotAreaRect.size;

                this._renderPlotAreaInDataAreaForward
                  (render, context, plotAreaRect, dataAreaSize);
            }
        }

        private void _renderPlotAreaInDataAreaBackward(
          IRender render, IRenderContext context, IRectangle dataAreaRectangle, ISize size)
        {
            // The group is given the viewport, the logical size and the current scroll offsets.
            // Its callback renders the base content into it.
            this._dataAreaGroup = render.createGroup
            (
              "", null, this._transform,
              dataAreaRectangle, size.width, size.height,
              this._getScrollX(), this._getScrollY(),
              (a) => this._invokeBaseRenderContent(a, context)
            );

            // When the render cannot create a group, the same content is drawn through drawGroup,
            // with the same transform and callback but no rectangle, size or scroll arguments.
            if (this._dataAreaGroup == null)
            {
                render.drawGroup
                (
                  "", null, this._transform,
                  (a) => this._invokeBaseRenderContent(a, context)
                );
            }
        }

        /// <summary>
        /// Replaces _overlayGroup with a group whose callback flushes the displayable pipeline,
        /// using the same rectangle, size and scroll arguments as the backward group.
        /// </summary>
        private void _renderPlotAreaInDataAreaForward(
          IRender render, IRenderContext context, IRectangle dataAreaRectangle, ISize size) {
            this._overlayGroup = render.createGroup(
                this._className + "", null, this._transform,
                dataAreaRectangle, size.width, size.height,
                this._getScrollX(), this._getScrollY(),
                (a) => _displayablePipeLine._flush(a, context));
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Works on a clone, so the caller's rectangle is not changed when negative sizes are
            // clamped to 0.
            rectangle = rectangle.clone();

            if (rectangle.width < 0)
            {
                rectangle.width = 0;
            }
            if (rectangle.height < 0)
            {
                rectangle.height = 0;
            }

            var viewRect = rectangle;

            // Polar systems always lay out plots in the clamped rectangle. Other systems that can
            // scroll use the logical size instead, keeping the rectangle's position.
            if (_owner._getCoordinateSystemDefinition()._getType() != "polar")
            {
                if (_canScroll())
                {
                    var phySize = this._getLogicSize();
                    viewRect = rectangle.clone();
                    viewRect.width = phySize.width;
                    viewRect.height = phySize.height;
                }
            }

            // Both lists are emptied before they are refilled, so views from earlier layouts do
            // not pile up.
            this._overlayViews.setLength(0);
            this._overlayDataAreaViews.setLength(0);

            foreach (var layerView in _getPlotViews())
            {
                layerView._layout(render, viewRect, context);
                layerView._traverseAdditionView<ITraverseContext>((a, _) =>
                {
                    var overlayDisplay = a._getOverlayDisplay();
                    // Addition views with any other overlay display value go into neither list,
                    // but they are still laid out.
                    switch (overlayDisplay)
                    {
                        case OverlayDisplay.Front:
                            this._overlayViews.push(a);
                            break;

                        case OverlayDisplay.Back:
                            this._overlayDataAreaViews.push(a);
                            break;
                    }
                    a._layout(render, context);
                }, null);
            }
        }
        protected override string _getClassName()
        {
            return _className;
        }

        /// <summary>
        /// After the base content, _draw paints the back overlays, the plots and the front
        /// overlays, in that order.
        /// </summary>
        protected override void _renderInnerContent(
          IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._renderInnerContent(render, rectangle, context);

            this._draw(render, context);
        }

        protected virtual void _drawOverlayViews
          (List<IPlotAdditionView> overlayViews, IRender render, IRenderContext context)
        {
            foreach (var overlayView in overlayViews)
            {
                overlayView._render(render, context);
            }
        }

        //IDisplayable
        public void _draw(IRender render, IRenderContext context)
        {
            this._drawOverlayViews(this._overlayDataAreaViews, render, context);
            // the plots stand between the overlays below them and those in front; the label pass
            // draws only the labels
            if (!context._renderLabel)
            {
                foreach (var plotView in this._getPlotViews())
                {
                    plotView._render(render, context);
                }
            }
            this._drawOverlayViews(this._overlayViews, render, context);
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }

        //IView
        public override IQueryInterface queryInterface(string name)
        {
            // "IDisplayable" resolves to the pipeline rather than to this view.
            if (name == "IDisplayable")
            {
                return this._displayablePipeLine;
            }
            else if (name == "IReferenceGroupRenderEngineElement")
            {
                // This view is returned as the reference group element only when an overlay group
                // exists and the plot area's view has a render. Otherwise the result is null.
                // Names other than the two handled here go to the base.
                if (this._overlayGroup != null &&
                    _DvViewUtility._render(this._owner._getLayoutView()._getPlotAreaView()._getDvView()) != null)
                {
                    return this;
                }
            }
            else
            {
                return base.queryInterface(name);
            }
            return null;
        }

        //IFlushable
        public IReferenceGroupRenderEngineElement referenceGroupElement
        {
            get
            {
                return this._overlayGroup;
            }
        }
        /// <summary>
        /// Rebuilds the overlay group from the pipeline, with a fresh render context. It does
        /// nothing if the group or the render is missing.
        /// </summary>
        public void flush()
        {
            if (this._overlayGroup != null)
            {
                var render = _DvViewUtility._render(this._owner._getLayoutView()._getPlotAreaView()._getDvView());
                if (render != null)
                {
                    render.startReferenceGroup(this._overlayGroup);

                    // The group's children are emptied first, so the pipeline's new output
                    // replaces the previous content instead of adding to it.
                    this._overlayGroup.children.splice(0, this._overlayGroup.children.Count);
                    var context = new _RenderContext();

                    // The pipeline flushes between beginTransform and restoreTransform, after the
                    // group is marked dirty. Styles are applied once drawing is done, and the
                    // group is flushed before the reference group ends.
                    render.beginTransform();

                    this._overlayGroup.dirty();
                    _displayablePipeLine._flush(render, context);

                    render.restoreTransform();

                    _StyleUtility._applyAllStyle(render, this._overlayGroup.styleContext);

                    this._overlayGroup.flush();

                    render.endReferenceGroup();
                }
            }
        }

        // IViewHitTest
        public override IHitTestResult _hitTest
            (IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views on another z-level never report a hit.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var rect = this._getRectangle();

            // When scrolling is off, every point is tested. When it is on, only points inside the
            // rectangle are tested here, and the rest go to the base. The point is shifted by the
            // scroll offset, so (10, 20) with a scroll of (100, 0) is tested as (110, 20).
            if (!this._canScroll() ||
                rect != null && rect.contains(point))
            {
                return this._hitTestContent(DrawingFactory.buildPoint(this._getScrollX() + point.x, this._getScrollY() + point.y), currentZLevel, prediction);
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// The first hit wins. The order is: this view's back overlays, each plot's back overlays,
        /// the plots, each plot's front overlays, this view's front overlays, and then the base.
        /// Each stage walks its list in reverse, last-added first.
        /// </summary>
        protected override IHitTestResult _hitTestContent
            (IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            foreach (var i in this._overlayDataAreaViews.slice().reverse())
            {
                // Back overlays that do not implement IViewWithHitTest are skipped.
                if (i is IViewWithHitTest)
                {
                    var idx = (i as IViewWithHitTest)._hitTest(point, currentZLevel, prediction);
                    if (idx != null)
                    {
                        return idx;
                    }
                }
            }

            var plotViews = this._getPlotViews().slice().reverse();

            foreach (var plotView in plotViews)
            {
                foreach (var overlayView in plotView._getOverlayViews().slice().reverse())
                {
                    if (overlayView._getOverlayDisplay() == OverlayDisplay.Back)
                    {
                        IHitTestResult idx;
                        if ((idx = overlayView._hitTest(point, currentZLevel, prediction)) != null)
                        {
                            return idx;
                        }
                    }
                }
            }

            foreach (var plotView in plotViews)
            {
                var idx = plotView._hitTest(point, currentZLevel, prediction);
                if (idx != null)
                {
                    return idx;
                }
            }

            foreach (var plotView in plotViews)
            {
                foreach (var overlayView in plotView._getOverlayViews().slice().reverse())
                {
                    if (overlayView._getOverlayDisplay() == OverlayDisplay.Front)
                    {
                        var idx = overlayView._hitTest(point, currentZLevel, prediction);
                        if (idx != null)
                        {
                            return idx;
                        }
                    }
                }
            }

            foreach (var overlayView in this._overlayViews.slice().reverse())
            {
                if (overlayView is IViewWithHitTest)
                {
                    var idx = (overlayView as IViewWithHitTest)._hitTest(point, currentZLevel, prediction);
                    if (idx != null)
                    {
                        return idx;
                    }
                }
            }

            return base._hitTestContent(point, currentZLevel, prediction);
        }

        //IWithContains
        public bool _contains(double x, double y)
        {
            return true;
        }
    }
}
