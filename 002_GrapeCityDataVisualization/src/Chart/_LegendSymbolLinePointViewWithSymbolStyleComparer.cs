using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Compares the styles of the point views related to a legend symbol by the fill and stroke style, the line style and the symbol style.
    /// </summary>
    public class _LegendSymbolLinePointViewWithSymbolStyleComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _LegendSymbolLinePointViewWithSymbolStyleComparer _legendSymbolLinePointViewWithSymbolStyleComparer = new _LegendSymbolLinePointViewWithSymbolStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(first, second)
                && _LineDataPointStyleOptionEqualityComparer._lineDataPointStyleOptionEqualityComparer._equalsWith(first, second)
                && _SymbolDataPointStyleOptionEqualityComparer._symbolDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
