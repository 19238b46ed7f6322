/*
 * Creates itemized legend views for the plugin and passes the legend option to each view it
 * builds.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default implementation of the legendViewBuilder where legendView is either itemized or non-itemized.
    /// </summary>
    public class _SjsLegendViewBuilder : _DefaultLegendViewBuilder
    {
        private readonly ISjsLegendViewManagerOption _sjsOption;

        public _SjsLegendViewBuilder(ISjsLegendViewManagerOption option)
        {
            _sjsOption = option;
        }

        protected override ILegendView _createItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel legendModel)
        {
            // Overlay-type legend models get no itemized view and return null; every other model
            // gets an _SjsItemizedLegendView.
            if (_LegendUtility._isType(legendModel, LegendType.Overlay))
                return null;
        
            return new _SjsItemizedLegendView(plotAreaView, legendModel, _sjsOption);
        }
    }
}
