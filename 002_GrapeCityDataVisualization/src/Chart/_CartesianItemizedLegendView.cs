/*
 * Builds the Cartesian itemized legend by overriding two factories of the itemized legend base:
 * one default content view wrapping the item views, and a plain legend item view for each item.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianItemizedLegendView : _ItemizedLegendView
    {
        public _CartesianItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data) : base(plotAreaView, data)
        {
        }

        protected override ILegendContentView _createContentView()
        {
            // Item views are created first through _createItemViews, so each goes through
            // _createItemView below.
            return new _DefaultItemizedLegendContentView(this, _createItemViews());
        }

        protected override ILegendItemView _createItemView(ILegendItemDataModel data)
        {
            return new _LegendItemView(this, data);
        }
    }
}
