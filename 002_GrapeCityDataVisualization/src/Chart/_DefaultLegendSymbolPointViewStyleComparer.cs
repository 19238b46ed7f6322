using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Compares the styles of the point views related to a legend symbol by the fill and stroke style.
    /// </summary>
    public class _DefaultLegendSymbolPointViewStyleComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _DefaultLegendSymbolPointViewStyleComparer _defaultLegendSymbolPointStyleComparer = new _DefaultLegendSymbolPointViewStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
