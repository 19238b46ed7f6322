namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds the scrollable container of a legend list whose legends take more room than the list has:
    /// a scrollbar is shown along each direction in which the legends overflow the visible rectangle,
    /// and scrolling moves the legend list.
    /// </summary>
    public class _LegendListScrollableContainerOwner<TOwner> : _BaseScrollableContainerOwner<TOwner> where TOwner : class, ILegendListView
    {
        public _LegendListScrollableContainerOwner(TOwner owner)
            : base(owner, _overflows(owner, true), _overflows(owner, false))
        {
        }

        protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            var scrollRect = this._owner._getScrollRect();
            var dvView = this._owner._getPlotAreaView()._getDvView();
            return _ScrollUtility._buildScrollableContainer(this, dvView, scrollRect, scrollRect, this._owner._getLogicSize(), horizontalScrollbarVisible, verticalScrollbarVisible);
        }

        public override void _scrollTo(double x, double y)
        {
            this._owner._scrollTo(x, y);
        }

        private static bool _overflows(TOwner owner, bool horizontal)
        {
            var scrollRect = owner._getScrollRect();
            var logicSize = owner._getLogicSize();
            if (scrollRect == null || logicSize == null)
            {
                return false;
            }
            return horizontal ? logicSize.width > scrollRect.width : logicSize.height > scrollRect.height;
        }
    }
}
