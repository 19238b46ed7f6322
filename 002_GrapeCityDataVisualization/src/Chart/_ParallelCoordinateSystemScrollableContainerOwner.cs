/*
 * Scroll container owner for a parallel coordinate system view. It builds a container whose
 * content size is the owner's rectangle divided by its view sizes. It passes every scroll to the
 * owner's plot list view and, if present, to its axes view, so both move together.
 */
using System.Dynamic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelCoordinateSystemScrollableContainerOwner<TOwnerView> : _BaseScrollableContainerOwner<TOwnerView> where TOwnerView : class, IParallelCoordinateSystemView
	{
		public _ParallelCoordinateSystemScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible) : base(owner, horizontalScrollbarVisible, verticalScrollbarVisible)
		{
		}

		protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
		{
			IRectangle rectangle = this._owner._rectangle();

			// Same scaling as the axes view's logical size, e.g. height 300 with a vertical view
			// size of 0.5 gives content 600 high.
			double width = (double)rectangle.width;

			double horizontalViewSize = this._owner._getHorizontalViewSize();

			double height = (double)rectangle.height;

			double verticalViewSize = this._owner._getVerticalViewSize();
			return _ScrollUtility._buildScrollableContainer(this, this._owner._getLayoutView()._getPlotAreaView()._getDvView(), rectangle, rectangle, DrawingFactory.buildSize(width / horizontalViewSize, height / verticalViewSize), horizontalScrollbarVisible, verticalScrollbarVisible);
		}

		public override void _scrollTo(double x, double y)
		{
			// The owner's own scroll state and redraw change only when it can scroll, but the plot
			// list and axes view always receive the new position.
			bool flag = !this._owner._canScroll();
			if (!flag)
			{
				this._owner.__scrollX = x;
				this._owner.__scrollY = y;
				this._owner._redraw();
			}
			this._owner._getPlotListView()._scrollTo(x, y);
			// The axes view may be absent, so it is scrolled only when set.
			bool flag2 = this._owner.__axesView != null;
			if (flag2)
			{
				this._owner.__axesView._scrollTo(x, y);
			}
		}
	}
}
