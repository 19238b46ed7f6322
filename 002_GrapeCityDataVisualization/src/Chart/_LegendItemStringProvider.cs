/*
 * Walks the gaps between consecutive legend items along one axis, using top and bottom margins
 * when vertical and left and right margins otherwise. For n margin options there are n + 1 gaps:
 * the first item's leading margin, the larger of each neighbouring trailing and leading pair, and
 * the last item's trailing margin. A cursor steps through the gaps forward or backward. A saved
 * start position lets a measuring pass such as _moveAll run and then put the cursor back where it
 * was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart
{
    class _LegendItemStringProvider
    {
        readonly bool _isVertical;
        readonly List<Options.IMarginOption> _margins;
        double _index;
        double _startIndex;
        public _LegendItemStringProvider(List<Options.IMarginOption> margins, bool isVertical) {
            _index = 0;
            _margins = margins;
            _isVertical = isVertical;
            _startIndex = 0;
        }

        public void _startMeasureStep() {
            _startIndex = _index;
        }

        public void _endMeasureStep() {
            _index = _startIndex;
        }

        public void _reset() {
            _index = 0;
        }

        public double? _moveNext() {
            // The cursor may reach _margins.Count, so indices 0 to Count are returned before null;
            // with two items that is three gaps.
            if (_index > _margins.Count) {
                return null;
            } else {
                _index += 1;
                return _getMargin(_index - 1);
            }
        }

        public double? _movePrevious() {
            // Moves the cursor back first and returns the gap at its new position, so _moveNext
            // followed by _movePrevious returns the same gap twice.
            if (_index == 0)
                return null;
            else {
                _index -= 1;
                return _getMargin(_index);
            }
        }

        /// <summary>
        /// Example: horizontal margins with left/right of 2/3 and 4/1 give gaps 2, max(3,4) = 4 and
        /// 1, totalling 7, and the cursor ends where it started.
        /// </summary>
        public double _moveAll() {
            _startMeasureStep();
            _reset();
            double total = 0;
            for (; ; ) {
                var margin = _moveNext();
                if (margin == null)
                    break;
                total += margin.Value;
            }
            _endMeasureStep();
            return total;
        }

        private double _getMargin(double index) {
            if (index == 0)
                return _getLeadingMargin(index);
            if (index == _margins.Count)
                return _getTrailingMargin(index - 1);
            // Neighbouring margins overlap rather than add, so only the larger of the two
            // separates adjacent items.
            return System.Math.Max(_getTrailingMargin(index - 1), _getLeadingMargin(index));
        }

        private double _getLeadingMargin(double index) {
            if (_isVertical)
                return GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_margins, index).top;
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_margins, index).left;
        }

        private double _getTrailingMargin(double index) {
            if (_isVertical)
                return GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_margins, index).bottom;
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_margins, index).right;
        }
    }
}
