/*
 * Scroll container owner for a Cartesian coordinate system view. It builds a scrollable container
 * over the plot list's rectangle, sized by the plot list's logical size, and forwards each scroll
 * position to both axes views and then to the plot list.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianCoordinateSystemScrollableContainerOwner<TOwnerView> : _BaseScrollableContainerOwner<TOwnerView>
		where TOwnerView : ICartesianCoordinateSystemView
	{
		public _CartesianCoordinateSystemScrollableContainerOwner(
			TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
			: base(owner, horizontalScrollbarVisible, verticalScrollbarVisible)
		{

		}

		/// <summary>
		/// Returns null when no enclosing dv view is found. Otherwise the plot list rectangle is
		/// passed for both rectangle arguments.
		/// </summary>
		protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
		{
			var dvView = _ViewUtility._findDvView(this._owner);

			if (dvView != null)
			{
				var clientRect = this._owner._getPlotListView()._getRectangle();

				return _ScrollUtility._buildScrollableContainer(
					this, dvView, clientRect, clientRect, this._owner._getPlotListView()._getLogicSize(),
					horizontalScrollbarVisible,
					verticalScrollbarVisible);
			}

			return null;
		}

		public override void _scrollTo(double x, double y)
		{
			var owner = this._owner;

			owner._horizontalAxesView()._scrollTo(x, y);
			owner._verticalAxesView()._scrollTo(x, y);

			owner._getPlotListView()._scrollTo(x, y);
		}
	}
}
