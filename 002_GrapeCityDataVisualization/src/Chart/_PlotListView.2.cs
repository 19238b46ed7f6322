/*
 * A scrollable plot-area view that keeps a list of plot views, lays them out inside the owner
 * coordinate system and, during layout, sorts each plot's addition views into back and front
 * overlay lists. When the render context asks for labels, the scrollable content is drawn into a
 * scroll-offset base group and the displayable pipeline into a reference group. _redraw later
 * moves both groups to the current scroll position without re-rendering, and flush rebuilds the
 * reference group from the pipeline. Hit testing reads the overlay lists, so it gives sensible
 * results only after _layoutInnerContent has run.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotListView<TOwnerView> : _ScrollableView<TOwnerView>, IPlotListView where TOwnerView : class, ICoordinateSystemView
    {
        /// <summary>
        /// Returned by _getClassName and used as the prefix of the reference group's category, so
        /// both share one value.
        /// </summary>
        private readonly string styleCategory = "";
        /// <summary>
        /// Cleared and refilled on every layout pass with addition views whose display is Back,
        /// then read by _hitTestContent.
        /// </summary>
        readonly List<IPlotAdditionView> underPlotOverlayViews;
        /// <summary>
        /// Same lifecycle as the back list, holding addition views whose display is Front.
        /// </summary>
        readonly List<IPlotAdditionView> upperPlotOverlayViews;
        readonly List<IPlotView> plotViews;
        protected readonly DisplayablePipeLine _displayablePipeLine;
        /// <summary>
        /// Stays null until a label render succeeds in creating a group; _redraw checks for null
        /// before using it.
        /// </summary>
        IReferenceGroupRenderEngineElement baseGroupElement = null;
        /// <summary>
        /// Set by each _renderReferenceGroup call, so whichever render path runs last owns it;
        /// flush, _redraw and queryInterface all do nothing with it while it is null.
        /// </summary>
        IReferenceGroupRenderEngineElement _referenceGroupElement = null;

        public _PlotListView(TOwnerView ownerView) : base(ownerView)
        {

            plotViews = new List<IPlotView>();
            underPlotOverlayViews = new List<IPlotAdditionView>();
            upperPlotOverlayViews = new List<IPlotAdditionView>();
            _displayablePipeLine = new DisplayablePipeLine();
        }

        public ICoordinateSystemView _getCoordinateSystemView() => _owner;

        public IPlotView[] _getPlotViews() => plotViews.ToArray();

        public void _addPlotView(IPlotView plotView) => plotViews.push(plotView);

        /// <summary>
        /// A view size of 1 on both axes means the logical size equals the visible rectangle, so
        /// there is nothing to scroll even if the base class allows it.
        /// </summary>
        public override bool _canScroll() => base._canScroll() && (_owner._getHorizontalViewSize() != 1 || _owner._getVerticalViewSize() != 1);

        public override ISize _getLogicSize()
        {
            var ownerView = _owner;

            var horizontalViewSize = ownerView._getHorizontalViewSize();
            var verticalViewSize = ownerView._getVerticalViewSize();

            // The logical size is the visible size divided by the owner's view size; for example,
            // a 400-wide rectangle with a horizontal view size of 0.5 gives a logical width of
            // 800.
            return DrawingFactory.buildSize(_getRectangle().width / horizontalViewSize, _getRectangle().height / verticalViewSize);
        }

        /// <summary>
        /// Only repositions and flushes the retained group elements at the current scroll offsets,
        /// which lets scrolling update without rebuilding group content.
        /// </summary>
        protected override void _redraw()
        {
            base._redraw();
            if (baseGroupElement != null)
            {
                baseGroupElement.offsetX = _getScrollX();
                baseGroupElement.offsetY = _getScrollY();
                baseGroupElement.flush();
            }

            if (_referenceGroupElement != null)
            {
                _referenceGroupElement.offsetX = _getScrollX();
                _referenceGroupElement.offsetY = _getScrollY();
                _referenceGroupElement.flush();
            }
        }

        /// <summary>
        /// In label mode the base group replaces base._renderScrollableContent, drawing
        /// base._renderContent inside a group sized to the logical area, and the reference group is
        /// then created over the same viewport.
        /// </summary>
        protected override void _renderScrollableContent(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                var size = _getLogicSize();
                var viewport = _getViewport();
                _renderBaseGroup(render, context, viewport, size);
            }
            else
            {
                base._renderScrollableContent(render, context);
            }

            if (context._renderLabel)
            {
                var size = _getLogicSize();
                var viewport = _getViewport();
                _renderReferenceGroup(render, context, viewport, size);
            }
        }

        protected override void _renderNonScrollableContent(IRender render, IRenderContext context)
        {
            base._renderNonScrollableContent(render, context);

            // Also renders the reference group over the plot area rectangle, replacing any
            // reference group element kept from the scrollable pass.
            if (context._renderLabel)
            {
                var ownerView = _owner;
                var plotAreaRectangle = ownerView._getLayoutView()._getPlotAreaView()._getRectangle();
                var size = plotAreaRectangle.size;
                _renderReferenceGroup(render, context, plotAreaRectangle, size);
            }
        }

        private void _renderBaseGroup(IRender render, IRenderContext context, IRectangle viewport, ISize size)
        {
            // The group callback renders the base content; if the renderer cannot create a
            // retained group it returns null and the content is drawn once through drawGroup,
            // leaving baseGroupElement null.
            baseGroupElement = render.createGroup("", null, _transform, viewport, size.width, size.height, _getScrollX(), _getScrollY(), groupRender => _invokeBaseRenderContent(groupRender, context));
            if (baseGroupElement == null)
            {
                render.drawGroup("", null, _transform, groupRender => _invokeBaseRenderContent(groupRender, context));
            }
        }

        private void _renderReferenceGroup(IRender render, IRenderContext context, IRectangle viewport, ISize size)
        {
            // The pipeline is drawn only through the group callback, and no drawGroup call follows
            // when createGroup returns null.
            _referenceGroupElement = render.createGroup(styleCategory + "", null, _transform, viewport, size.width, size.height, _getScrollX(), _getScrollY(), groupRender => _displayablePipeLine._flush(groupRender, context));
        }

        private void _invokeBaseRenderContent(IRender render, IRenderContext context) => base._renderContent(render, context);

        protected virtual void _drawOverlayViews(List<IPlotAdditionView> overlayViews, IRender render, IRenderContext context)
        {
            foreach (var view in overlayViews)
            {
                view._render(render, context);
            }
        }

        /// <summary>
        /// Negative sizes are clamped to zero before the plots are laid out.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (rectangle.width < 0)
            {
                rectangle = rectangle.clone();
                rectangle.width = 0;
            }

            if (rectangle.height < 0)
            {
                rectangle.height = 0;
            }

            var plotRect = rectangle;

            var ownerView = _owner;

            // For any definition type other than SR.XyPlot in a scrollable view, plots are laid
            // out at the full logical size so they extend past the visible rectangle and can be
            // scrolled into view; XyPlot always uses the visible rectangle.
            if (ownerView._getDefinition()._getType() != SR.XyPlot)
            {
                if (_canScroll())
                {
                    var size = _getLogicSize();
                    plotRect = rectangle.clone();
                    plotRect.width = size.width;
                    plotRect.height = size.height;
                }
            }

            // Emptied first so that repeated layout passes do not collect duplicate overlay
            // entries.
            underPlotOverlayViews.setLength(0);
            upperPlotOverlayViews.setLength(0);

            foreach (var view in plotViews)
            {
                view._layout(render, plotRect, context);
                // Every addition view is laid out whatever its display value, but only Back and
                // Front views are recorded for hit testing.
                view._traverseAdditionView<ITraverseContext>((innerView, innerContext) =>
                {
                    var display = innerView._getOverlayDisplay();

                    if (display == OverlayDisplay.Back)
                    {
                        underPlotOverlayViews.push(innerView);
                    }
                    else if (display == OverlayDisplay.Front)
                    {
                        upperPlotOverlayViews.push(innerView);
                    }
                    innerView._layout(render, context);
                }, null);
            }
        }

        protected override string _getClassName() => styleCategory;

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._renderInnerContent(render, rectangle, context);

            _draw(render, context);
        }

        /// <summary>
        /// Always reports no containment and no cut-off, whatever the point.
        /// </summary>
        public bool _contains(IPoint point) => false;

        public bool _cutOff() => false;

        /// <summary>
        /// "displayable" exposes the pipeline. "baseGroupElement" returns this view only when a
        /// reference group exists and a renderer can be resolved from the plot area's view;
        /// otherwise it returns null. Any other name goes to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "displayable":
                    return _displayablePipeLine;
                case "baseGroupElement":
                    if (_referenceGroupElement != null)
                    {
                        if (_DvViewUtility._render(_owner._getLayoutView()._getPlotAreaView()._getDvView()) != null)
                        {
                            return this;
                        }
                    }
                    return null;

            }
            return base.queryInterface(name);
        }

        public IReferenceGroupRenderEngineElement referenceGroupElement => _referenceGroupElement;


        /// <summary>
        /// Rebuilds the reference group in place: it opens the group, removes all existing
        /// children, applies the group's styles inside a transform, replays the pipeline with a
        /// fresh render context, then closes, marks dirty and flushes. It does nothing when there
        /// is no group or no renderer.
        /// </summary>
        public void flush()
        {
            if (_referenceGroupElement != null)
            {
                var render = _DvViewUtility._render(_owner._getLayoutView()._getPlotAreaView()._getDvView());
                if (render != null)
                {
                    render.startReferenceGroup(_referenceGroupElement);
                    _referenceGroupElement.children.splice(0, _referenceGroupElement.children.Count);
                    render.beginTransform();
                    _StyleUtility._applyAllStyle(render, _referenceGroupElement.styleContext);
                    var context = new _RenderContext();
                    _displayablePipeLine._flush(render, context);
                    render.restoreTransform();
                    render.endReferenceGroup();
                    _referenceGroupElement.dirty();
                    _referenceGroupElement.flush();
                }
            }
        }


        /// <summary>
        /// Views on other z-levels never match. If the view does not scroll, or the point lies
        /// inside its rectangle, the point is moved into content coordinates by adding the scroll
        /// offsets; for example, scroll x 100 and point x 20 test content at x 120. When scrolling
        /// with a null rectangle or an outside point, the base test runs instead.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var rect = _getRectangle();

            if (!_canScroll() || rect != null && rect.contains(point))
            {
                return _hitTestContent(DrawingFactory.buildPoint(_getScrollX() + point.x, _getScrollY() + point.y), currentZLevel, prediction);
            }

            return base._hitTest(point, currentZLevel, prediction);
        }


        /// <summary>
        /// Layers are tried in a fixed order and the first non-null result wins: back overlay list,
        /// each plot's Back overlays, the plots, each plot's Front overlays, then the front overlay
        /// list. Each list is copied before being reversed, so the stored order is left unchanged
        /// and later entries are tried first.
        /// </summary>
        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            foreach (var view in underPlotOverlayViews.slice().reverse())
            {
                var result = view._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            foreach (var view in plotViews.slice().reverse())
            {
                foreach (var overlayView in view._getOverlayViews().slice().reverse())
                {
                    if (overlayView._getOverlayDisplay() == OverlayDisplay.Back)
                    {
                        var result = overlayView._hitTest(point, currentZLevel, prediction);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }

            foreach (var view in plotViews.concat().reverse())
            {
                var result = view._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            foreach (var view in plotViews.slice().reverse())
            {
                foreach (var overlayView in view._getOverlayViews().slice().reverse())
                {
                    if (overlayView._getOverlayDisplay() == OverlayDisplay.Front)
                    {
                        var result = overlayView._hitTest(point, currentZLevel, prediction);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            foreach (var view in upperPlotOverlayViews.slice().reverse())
            {
                var result = view._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            // Reached only when no overlay or plot reports a hit.
            return base._hitTestContent(point, currentZLevel, prediction);
        }

    }
}
