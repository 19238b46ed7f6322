/*
 * Builds a _SjsFixedLegendLayerView with the stored option and all five list builders null, so the
 * layer gets no side lists and no extra list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsFixedLegendLayerViewBuilder: ILegendLayerViewBuilder
    {
        private readonly ISjsLegendViewManagerOption option;
        public _SjsFixedLegendLayerViewBuilder(ISjsLegendViewManagerOption option)
        {
            this.option = option;
        }

        public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
        {
            return new _SjsFixedLegendLayerView(plotAreaView,this.option, legendViews,null,null,null,null,null);
        }
    }
}
