/*
 * Builds the extra legend list only for the position that matches the option's excelPosition, and
 * only when there is at least one legend view. Otherwise it returns null, which
 * _SjsFixedLegendLayerView treats as having no list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public  class  _SjsFixedLegendListViewBuilder: ILegendListViewBuilder
    {
        private readonly SjsLegendPosition sjsLegendPosition;
        private readonly bool acceptable;

        public _SjsFixedLegendListViewBuilder(ISjsLegendViewManagerOption option, SjsLegendPosition position)
        {
            this.sjsLegendPosition = position;
            // Bottom is the fallback passed to _toNonNullEnum for a null excelPosition, so with no
            // position set, only a Bottom builder is acceptable.
            var excelPosition = _EnumExtension._toNonNullEnum(option.excelPosition, SjsLegendPosition.Bottom);
            this.acceptable = position == excelPosition;

        }

        public ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews)
        {
            // acceptable is fixed when the builder is constructed; only the legend-view count is
            // checked on each call.
            if (this.acceptable && legendViews.Count>0)
            {
                return new SjsLegendListView(legendLayerView, legendViews, this.sjsLegendPosition);
            }
            return null;
        }
    }
}
