/*
 * Compares two data point style options by their background style alone; the same reference,
 * including two nulls, counts as equal, and a null option is treated as having a null background
 * style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _StyleOptionComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _StyleOptionComparer _singleton = new _StyleOptionComparer();

        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            var aStyle = a != null ? a.backgroundStyle : null;
            var bStyle = b != null ? b.backgroundStyle : null;

            return _StyleOptionExtension._isStyleOptionEquals(aStyle, bStyle);
        }
    }
}
