/*
 * Compares two data point styles by their line style, which is handed to
 * _isStyleOptionLineWithBaseStyleEquals together with the points themselves.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineDataPointStyleOptionEqualityComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _LineDataPointStyleOptionEqualityComparer _lineDataPointStyleOptionEqualityComparer = new _LineDataPointStyleOptionEqualityComparer();

        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            if (ReferenceEquals(a, b)) return true;

            // A null point gives a null line style. A case where only one side is null is not
            // rejected here but left to the helper.
            var styleOptionA = a != null ? a.lineStyle : null;
            var styleOptionB = b != null ? b.lineStyle : null;
            return _StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(styleOptionA, styleOptionB, a, b);
        }
    }
}
