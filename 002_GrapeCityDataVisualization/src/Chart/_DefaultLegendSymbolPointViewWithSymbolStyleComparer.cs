using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Compares the styles of the point views related to a legend symbol by the fill and stroke style and the symbol style.
    /// </summary>
    public class _DefaultLegendSymbolPointViewWithSymbolStyleComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _DefaultLegendSymbolPointViewWithSymbolStyleComparer _defaultLegendSymbolPointWithSymbolStyleComparer = new _DefaultLegendSymbolPointViewWithSymbolStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(first, second)
                && _SymbolDataPointStyleOptionEqualityComparer._symbolDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
