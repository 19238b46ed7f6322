using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Compares the styles of the point views related to a legend symbol by the fill and stroke style and the line style.
    /// </summary>
    public class _LegendSymbolLinePointViewStyleComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _LegendSymbolLinePointViewStyleComparer _legendSymbolLinePointViewStyleComparer = new _LegendSymbolLinePointViewStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(first, second)
                && _LineDataPointStyleOptionEqualityComparer._lineDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
