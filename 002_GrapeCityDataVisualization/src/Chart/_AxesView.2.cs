/*
 * Holds the axis views of one orientation for a coordinate system view and lets them scroll
 * together. Axis views are collected with _add and emptied with _clear; rendering draws them in
 * insertion order, while hit testing tries them in reverse. Scrollability and logical size come
 * from the owner's horizontal and vertical view sizes; a polar coordinate system uses both sizes
 * whatever the orientation. During label rendering the content is drawn into a clipped group
 * element that is kept, so _redraw can move it to the current scroll offsets.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _AxesView :
        _ScrollableView<ICoordinateSystemView>,
        IAxesView {
        private readonly Orientation orientation;

        public Orientation _axisOrientation() {
            return orientation;
        }

        public ICoordinateSystemView _coordinateSystemView() {
            return _owner;
        }

        private readonly List<IAxisView> axisViews;

        public List<IAxisView> _axisViews() {
            return axisViews;
        }

        public _AxesView(ICoordinateSystemView coordinateSystemView, Orientation axisOrientation)
          : base(coordinateSystemView) {
            orientation = axisOrientation;
            this.axisViews = new List<IAxisView>();
        }

        /// <summary>
        /// Scrolling needs base approval first. For non-polar systems only the view size along this
        /// axis orientation counts, and a size of exactly 1.0 means no scrolling. A polar system
        /// scrolls unless both sizes are 1.0.
        /// </summary>
        public override bool _canScroll() {
            if (!base._canScroll()) {
                return false;
            }
            ICoordinateSystemView coordinateSystemView = _coordinateSystemView();
            double horizontalViewSize = coordinateSystemView._getHorizontalViewSize();
            double verticalViewSize = coordinateSystemView._getVerticalViewSize();
            if (coordinateSystemView._getCoordinateSystemDefinition()._getType() != "polar") {
                if (_axisOrientation() != Orientation.Horizontal) {
                    return verticalViewSize != 1.0;
                }
                return horizontalViewSize != 1.0;
            }
            if (horizontalViewSize == 1.0) {
                return verticalViewSize != 1.0;
            }
            return true;
        }

        public void _add(IAxisView axisView) {
            axisViews.push(axisView);
        }

        public void _clear() {
            // Removes every axis view, leaving the list empty for a new set of _add calls.
            axisViews.splice(0);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            List<IAxisView> list = _axisViews();
            for (int i = 0; i < list.Count; i++) {
                list.get(i)._render(render, context);
            }
        }

        /// <summary>
        /// Divides the rectangle by the view size along the scroll direction. For example, a
        /// horizontal axis in a 400 by 300 rectangle with horizontal view size 0.5 gives 800 by
        /// 300. Polar divides both dimensions. A view size of zero would make the division yield
        /// infinity.
        /// </summary>
        public override ISize _getLogicSize() {
            IRectangle rect = _getRectangle();
            ICoordinateSystemView coordinateSystemView = _coordinateSystemView();
            double horizontalViewSize = coordinateSystemView._getHorizontalViewSize();
            double verticalViewSize = coordinateSystemView._getVerticalViewSize();
            if (coordinateSystemView._getCoordinateSystemDefinition()._getType() != "polar") {
                if (_axisOrientation() == Orientation.Horizontal) {
                    return DrawingFactory.buildSize(rect.width / horizontalViewSize, rect.height);
                }
                return DrawingFactory.buildSize(rect.width, rect.height / verticalViewSize);
            }
            return DrawingFactory.buildSize(rect.width / horizontalViewSize, rect.height / verticalViewSize);
        }

        /// <summary>
        /// Set by _renderClippedContent and read by _redraw; it stays null until a label render
        /// creates a group, or when createGroup returns null.
        /// </summary>
        private IReferenceGroupRenderEngineElement groupElement;

        protected override void _redraw() {
            base._redraw();
            if (groupElement != null) {
                groupElement.offsetX = _getScrollX();
                groupElement.offsetY = _getScrollY();
                groupElement.flush();
            }
        }

        protected override void _renderScrollableContent(IRender render, IRenderContext context) {
            // Only label rendering goes through the clipped group; other passes use the base
            // scrollable rendering.
            if (context._renderLabel) {
                ISize logicSize = _getLogicSize();
                IRectangle viewport = _getViewport();
                _renderClippedContent(render, context, viewport, logicSize);
            } else {
                base._renderScrollableContent(render, context);
            }
        }

        private void _renderClippedContent(IRender render, IRenderContext context, IRectangle viewport, ISize logicSize) {
            groupElement = render.createGroup("controlClip-axesView", null, _transform, viewport, logicSize.width, logicSize.height, _getScrollX(),
              _getScrollY(), groupRender => _invokeBaseRenderContent(groupRender, context));
            // If no group element is created, the content is drawn as a plain group instead; later
            // redraws then skip the offset update.
            if (groupElement == null) {
                render.drawGroup("controlClip-axesView", null, _transform, groupRender => _invokeBaseRenderContent(groupRender, context));
            }
        }

        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            List<IAxisView> list = _axisViews();
            if (list.Count > 0) {
                // Reversed so the last-added axis view is tested first; the first non-null result
                // is returned, and base hit testing runs only if no axis view matches.
                using (List<IAxisView>.Enumerator enumerator = list.concat().reverse().GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        IAxisView current = enumerator.Current;
                        IHitTestResult result = current._hitTest(point, currentZLevel, prediction);
                        if (result != null) {
                            return result;
                        }
                    }
                }
            }
            return base._hitTestContent(point, currentZLevel, prediction);
        }
    }
}
