/*
 * Orders legend data models for sorting: when both are single-legend models, a legend type of 0
 * comes first, then Shape, then Size, then Overlay, and two equal types compare as 0.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendComparer {
        /// <summary>
        /// Returns a negative value when a goes first; types outside these four compare equal to
        /// each other and after all four, and any pair that is not two single-legend models
        /// compares as 0.
        /// </summary>
        public int compare(ILegendDataModel a, ILegendDataModel b) {
            if (a is ISingleLegendDataModel &&
                b is ISingleLegendDataModel)
            {
                var aItem = a as ISingleLegendDataModel;
                var bItem = b as ISingleLegendDataModel;
                var aT = aItem._getDefinition()._legendType;
                var bT = bItem._getDefinition()._legendType;

                // The tests run in precedence order, so each later pair of checks only sees types
                // that no earlier check has handled.
                if (aT == 0 && bT == 0)
                    return 0;
                if (aT == 0)
                    return -1;
                if (bT == 0)
                    return 1;

                if (aT == Options.LegendType.Shape && bT == Options.LegendType.Shape) //都是Shape不排序
                    return 0;
                if (aT == Options.LegendType.Shape)
                    return -1;
                if (bT == Options.LegendType.Shape)
                    return 1;

                //重复a size b size
                if (aT == Options.LegendType.Size && bT == Options.LegendType.Size) //a, b都为Size不排序
                    return 0;

                if (aT == Options.LegendType.Size)
                    return -1;
                if (bT == Options.LegendType.Size)
                    return 1;

                //重复a overlay b overlay
                if (aT == Options.LegendType.Overlay && bT == Options.LegendType.Overlay) //a, b都为Overlay不排序
                    return 0;

                if (aT == Options.LegendType.Overlay)
                    return -1;
                if (bT == Options.LegendType.Overlay)
                    return 1;
            }
            return 0;
        }
    }
}
