/*
 * Holds the measured sizes of an axis view: the overall size passed to the base result, plus the
 * sizes of its lines, its label area, a single label and its title. Any size not supplied is
 * stored as 0 by 0, so none of these properties is null after construction, and only the
 * constructor can set them.
 */
namespace GrapeCity.DataVisualization.Chart {
  public class _AxisViewMetricsResult : _RectangleViewMetricsResult, IAxisViewMetricsResult {
    public _AxisViewMetricsResult(ISize size, ISize? linesSize = null, ISize? labelsSize = null, ISize? labelSize = null, ISize? titleSize = null)
      : base(size) {
      _linesSize = linesSize == null ? DrawingFactory.buildSize(0, 0) : linesSize;
      _lablesSize = labelsSize == null ? DrawingFactory.buildSize(0, 0) : labelsSize;
      _labelSize = labelSize == null ? DrawingFactory.buildSize(0, 0) : labelSize;
      _titleSize = titleSize == null ? DrawingFactory.buildSize(0, 0) : titleSize;
    }

    #region IAxisViewMetricsResult members

    public ISize _linesSize {
      get; private set;
    }

    public ISize _lablesSize {
      get; private set;
    }

    public ISize _labelSize {
      get; private set;
    }

    public ISize _titleSize {
      get; private set;
    }
    #endregion
  }
}
