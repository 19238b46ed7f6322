using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Hands out, in order, the gaps between legend boxes laid out along one axis, taken from their
    /// margins: the leading margin of the first box, then between two boxes the larger of the facing
    /// margins, then the trailing margin of the last box. <see cref="space"/> walks the gaps from the
    /// start, <see cref="spaceFromEnd"/> from the end; <see cref="reset"/> marks the place of the forward
    /// walk so a measuring pass can run ahead, and <see cref="release"/> goes back to the mark.
    /// Past the last gap both walks give 0.
    /// </summary>
    internal class _FixedValueSplitter
    {
        private readonly List<double> _gaps;
        private int _index;
        private int _mark;
        private int _indexFromEnd;

        public _FixedValueSplitter(List<IMarginOption> margins, bool vertical)
        {
            _gaps = new List<double>();
            double? trailing = null;
            foreach (var margin in margins)
            {
                double leading = margin == null ? 0 : (vertical ? margin.top : margin.left);
                if (trailing == null)
                {
                    _gaps.Add(leading);
                }
                else
                {
                    _gaps.Add(trailing.Value > leading ? trailing.Value : leading);
                }
                trailing = margin == null ? 0 : (vertical ? margin.bottom : margin.right);
            }
            if (trailing != null)
            {
                _gaps.Add(trailing.Value);
            }
        }

        public double? space()
        {
            if (_index < _gaps.Count)
            {
                return _gaps[_index++];
            }
            return 0;
        }

        public double? spaceFromEnd()
        {
            var index = _gaps.Count - 1 - _indexFromEnd;
            _indexFromEnd++;
            if (index >= 0)
            {
                return _gaps[index];
            }
            return 0;
        }

        public void reset()
        {
            _mark = _index;
        }

        public void release()
        {
            _index = _mark;
        }
    }
}
