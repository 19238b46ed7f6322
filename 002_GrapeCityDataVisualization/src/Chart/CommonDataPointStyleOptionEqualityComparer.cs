/*
 * Compares two data point style options by their background style alone: the same reference,
 * including two nulls, counts as equal; otherwise the shared style comparison decides, receiving
 * null for a null option.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
        internal class CommonDataPointStyleOptionEqualityComparer : IEqualityComparer<IDataPointStyleOption>
        {
            public static readonly CommonDataPointStyleOptionEqualityComparer BackgroundStyle = new CommonDataPointStyleOptionEqualityComparer();
            public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
            {
                if (a == b)
                    return true;
                // A null option yields a null background style instead of throwing.
                var styleOptionA = a?.backgroundStyle;
                var styleOptionB = b?.backgroundStyle;

                return _StyleOptionExtension._isStyleOptionEquals(styleOptionA, styleOptionB);
            }
        }
}
