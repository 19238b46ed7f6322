/*
 * Scrollable view that renders and hit-tests the axis views of a parallel coordinate system. Its
 * logical size is its rectangle divided by the owner's horizontal and vertical view sizes, and
 * scrolling is allowed only when either size differs from 1. For label rendering, content goes
 * into a renderer group element, so later redraws only move that element's offset and flush it.
 * Otherwise the base scrollable rendering is used.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelAxesView : _ScrollableView<IParallelCoordinateSystemView>
	{
		private readonly List<IParallelAxisView> _axisViews;
		private IReferenceGroupRenderEngineElement _engineElement;

		public _ParallelAxesView(IParallelCoordinateSystemView coordinateSystemView, List<IParallelAxisView> axisViews)
			: base(coordinateSystemView)
		{
			_axisViews = axisViews;
			_engineElement = null;
		}

		public override ISize _getLogicSize()
		{
			var pcs = _owner;
			var pcsRect = _getRectangle();
			var viewWidth = pcs._getHorizontalViewSize();
			var viewHeight = pcs._getVerticalViewSize();
			// For example, a 400-wide rectangle with a horizontal view size of 0.5 gives a logical
			// width of 800.
			return DrawingFactory.buildSize(pcsRect.width / viewWidth, pcsRect.height / viewHeight);
		}

		public override bool _canScroll()
		{
			if (!base._canScroll())
			{
				return false;
			}
			var pcs = _owner;
			var viewWidth = pcs._getHorizontalViewSize();
			var viewHeight = pcs._getVerticalViewSize();

			// Both sizes equal to 1 mean the content is exactly the viewport size, so there is
			// nothing to scroll.
			return viewWidth != 1 || viewHeight != 1;
		}

		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			foreach (var axisView in _axisViews)
			{
				axisView._render(render, context);
			}
		}

		protected override void _redraw()
		{
			base._redraw();
			// The element exists only after a label render created one, so redraws move the
			// existing group by the scroll offsets instead of rendering again.
			if (_engineElement != null)
			{
				_engineElement.offsetX = _getScrollX();
				_engineElement.offsetY = _getScrollY();
				_engineElement.flush();
			}
		}

		protected override void _renderScrollableContent(IRender render, IRenderContext context)
		{
			if (context._renderLabel)
			{
				var rect = _getViewport();
				var size = _getLogicSize();
				_overrideRenderScrollableContent(render, context, rect, size);
				return;
			}

			base._renderScrollableContent(render, context);
		}

		private void _overrideRenderScrollableContent(IRender render, IRenderContext context, IRectangle rect, ISize size)
		{
			_engineElement = render.createGroup(
				"", null, _transform, rect, size.width, size.height, _getScrollX(), _getScrollY(),
				delegate (IRender r) {
					_invokeBaseRenderContent(r, context);
				}
			);
			// A non-null element is kept for `_redraw`. On null, `drawGroup` draws the content
			// directly and `_engineElement` stays null.
			if (_engineElement != null) return;

			render.drawGroup("", null, _transform, delegate (IRender r) {
				_invokeBaseRenderContent(r, context);
			});
		}

		protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (_axisViews.Count > 0)
			{
				// Axes are tested in reverse of drawing order, so a later-drawn axis takes the hit
				// first, and the first non-null result is returned.
				foreach (var axisView in _axisViews.concat().reverse())
				{
					var htr = axisView._hitTest(point, currentZLevel, prediction);
					if (htr != null)
					{
						return htr;
					}

				}
			}
			// Reached when there are no axes or no axis was hit.
			var ret = base._hitTestContent(point, currentZLevel, prediction);
			return ret;
		}
	}
}
