using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Space the margins of legends laid out one after another along an axis take in all: the sum of
    /// the gaps <see cref="_FixedValueSplitter"/> hands out for them (leading margin, the larger of the
    /// facing margins between two legends, trailing margin).
    /// </summary>
    internal class _MarginVerticalCalculator
    {
        private readonly List<IMarginOption> _margins;
        private readonly bool _isVertical;

        public _MarginVerticalCalculator(List<IMarginOption> margins, bool isVertical)
        {
            _margins = margins;
            _isVertical = isVertical;
        }

        public double _calculate()
        {
            if (_margins == null || _margins.Count == 0)
            {
                return 0;
            }
            var splitter = new _FixedValueSplitter(_margins, _isVertical);
            double total = 0;
            for (var i = 0; i <= _margins.Count; i++)
            {
                total += splitter.space().Value;
            }
            return total;
        }
    }
}
