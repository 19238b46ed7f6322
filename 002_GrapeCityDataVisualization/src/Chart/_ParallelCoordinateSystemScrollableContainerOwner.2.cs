/*
 * Builds and drives the scrollable container for a parallel coordinate system view. The
 * container's content size is the owner's rectangle divided by its view sizes, matching
 * `_ParallelAxesView._getLogicSize`. A scroll updates and redraws the owner only when it can
 * scroll, then passes the same offsets to the plot list view and the axes view so they stay
 * aligned.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelCoordinateSystemScrollableContainerOwner<TOwnerView>
		: _BaseScrollableContainerOwner<TOwnerView>
			where TOwnerView : IParallelCoordinateSystemView
	{
		public _ParallelCoordinateSystemScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
			: base(owner, horizontalScrollbarVisible, verticalScrollbarVisible)
		{
		}

		protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
		{
			var dvView = _ViewUtility._dvView(this._owner);
			if (dvView != null)
			{
				var rectangle = _owner._rectangle();
				var horizontalViewSize = _owner._getHorizontalViewSize();
				var verticalViewSize = _owner._getVerticalViewSize();
				return _ScrollUtility._buildScrollableContainer(this, dvView, rectangle, rectangle, DrawingFactory.buildSize(rectangle.width / horizontalViewSize, rectangle.height / verticalViewSize), horizontalScrollbarVisible, verticalScrollbarVisible);
			}
			// Without a `_dvView` result for the owner, no container is created.
			return null;
		}

		public override void _scrollTo(double x, double y)
		{
			if (_owner._canScroll())
			{
				_owner.__scrollX = x;
				_owner.__scrollY = y;
				_owner._redraw();
			}
			// Forwarded even when the owner itself cannot scroll.
			_owner._getPlotListView()._scrollTo(x, y);
			// The axes view may be absent, so it is checked before forwarding.
			if (_owner.__axesView != null)
			{
				_owner.__axesView._scrollTo(x, y);
			}
		}
	}
}
