/*
 * Carries the measured sizes of an axis view: its overall size, held by the base result, plus the
 * sizes of its lines, all of its labels, a single label and its title.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisViewMetricsResult : _RectangleViewMetricsResult, IAxisViewMetricsResult
    {
        public _AxisViewMetricsResult(
            ISize size,
            ISize linesSize = null,
            ISize labelsSize = null,
            ISize labelSize = null,
            ISize titleSize = null
        ) : base(size)
        {
            // Any size that is left out or passed as null becomes 0 by 0, so readers never get
            // null.
            _linesSize = linesSize == null ? DrawingFactory.buildSize(0, 0) : linesSize;
            _lablesSize = labelsSize == null ? DrawingFactory.buildSize(0, 0) : labelsSize;
            _labelSize = labelSize == null ? DrawingFactory.buildSize(0, 0) : labelSize;
            _titleSize = titleSize == null ? DrawingFactory.buildSize(0, 0) : titleSize;
        }

        public ISize _linesSize { get; private set; }
        public ISize _lablesSize { get; private set; }
        public ISize _labelSize { get; private set; }
        public ISize _titleSize { get; private set; }
    }
}
