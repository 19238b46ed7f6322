/*
 * Gives a legend view a scrollable container, built from the plot area's DV view with the owner's
 * scroll rectangle and content logic size. Scrolling is passed on to the owner's content view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendScrollableContainerOwner<TOwnerView> : _BaseScrollableContainerOwner<TOwnerView> where TOwnerView : ILegendView
    {
        public _LegendScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
            : base(owner, horizontalScrollbarVisible, verticalScrollbarVisible) { }

        protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            var view = this._owner._getPlotAreaView()._getDvView();
            // Without a view no container can be built, so default is returned.
            if (view != default)
                return _ScrollUtility._buildScrollableContainer(this
                , view
                , this._owner.__scrollRect
                , this._owner.__scrollRect
                , this._owner._contentLogicSize
                , true
                , true
                );
            return default;
        }

        public override void _scrollTo(double x, double y)
        {
            this._owner._contentView()._scrollTo(x, y);
        }
    }
}
