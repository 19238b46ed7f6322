namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendComparer {
        public int compare(ILegendDataModel a, ILegendDataModel b) {
            if (a is ISingleLegendDataModel &&
                b is ISingleLegendDataModel)
            {
                var aItem = a as ISingleLegendDataModel;
                var bItem = b as ISingleLegendDataModel;
                var aT = aItem._getDefinition()._legendType;
                var bT = bItem._getDefinition()._legendType;

                if (aT == 0 && bT == 0)
                    return 0;
                if (aT == 0)
                    return -1;
                if (bT == 0)
                    return 1;

                if (aT == Options.LegendType.Ordinary && bT == Options.LegendType.Ordinary) //都是Ordinary不排序
                    return 0;
                if (aT == Options.LegendType.Ordinary)
                    return -1;
                if (bT == Options.LegendType.Ordinary)
                    return 1;

                //重复a maximum b maximum
                if (aT == Options.LegendType.Maximum && bT == Options.LegendType.Maximum) //a, b都为Maximum不排序
                    return 0;

                if (aT == Options.LegendType.Maximum)
                    return -1;
                if (bT == Options.LegendType.Maximum)
                    return 1;

                //重复a minimum b minimum
                if (aT == Options.LegendType.Minimum && bT == Options.LegendType.Minimum) //a, b都为Minimum不排序
                    return 0;

                if (aT == Options.LegendType.Minimum)
                    return -1;
                if (bT == Options.LegendType.Minimum)
                    return 1;
            }
            return 0;
        }
    }
}
