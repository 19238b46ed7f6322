/*
 * Decides whether two plot config options are equal. It compares their symbols unless it was told
 * to ignore type, then compares their styles with one of two shared style comparers. Both choices
 * are fixed by the constructor flags.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PlotConfigOptionEqualityComparer : IEqualityComparer<IPlotConfigOption>
    {
        private readonly bool _ignoreType;

        private readonly bool _symbolFirstOrderOfDataPointStyleOptionEqualityComparer;

        public _PlotConfigOptionEqualityComparer(bool ignoreType = false, bool symbolFirstOrderOfDataPointStyleOptionEqualityComparer = true)
        {
            this._ignoreType = ignoreType;
            this._symbolFirstOrderOfDataPointStyleOptionEqualityComparer = symbolFirstOrderOfDataPointStyleOptionEqualityComparer;
        }

        /// <summary>
        /// Returns at the first mismatch, and the style comparison result is the final answer. For
        /// example, with ignoreType false, different symbols return false without looking at style.
        /// </summary>
        public bool _equalsWith(IPlotConfigOption x, IPlotConfigOption y)
        {
            // If both are the same object, they have the same values.
            if ((object)x == (object)y) return true;

            // If one are null, they have different values.
            if (x == null || y == null) return false;

            if (!this._ignoreType)
            {
                // Because this uses !=, the result follows that type's operator; for a reference
                // type without an overload this is reference equality.
                if (x.symbols != y.symbols) return false;
            }

            // With the default value true, the symbol-first style comparer is used.
            if (this._symbolFirstOrderOfDataPointStyleOptionEqualityComparer)
            {
                return _SymbolDataPointStyleOptionEqualityComparer._symbolDataPointStyleOptionEqualityComparer._equalsWith(x.style, y.style);
            }
            else
            {
                return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(x.style, y.style);
            }
        }
    }
}
