/*
 * A legend view builder that passes its stored legend manager option into each itemized legend
 * view it creates for a plot area. When _LegendUtility._isType reports the model as Itemized, it
 * returns null instead of a view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsLegendViewBuilder : _DefaultLegendViewBuilder
    {
        private readonly ISjsLegendViewManagerOption _option;

        public _SjsLegendViewBuilder(ISjsLegendViewManagerOption option)
        {
            _option = option;
        }

        protected override ILegendView _createItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel legendModel)
        {
            if (_LegendUtility._isType(legendModel, LegendType.Itemized))
                return null;

            return new SjsItemizedLegendView(plotAreaView, legendModel, _option);
        }
    }
}
