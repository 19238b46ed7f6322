/*
 * Holds a list of legend layout columns and a list of legend layout rows. Neither list is created
 * here, so both stay null until they are assigned.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
  public class _LegendItemLayoutContext
  {
    private List<_LegendItemLayoutColumn> _cols;
    private List<_LegendItemLayoutRow> _rows;

    public List<_LegendItemLayoutColumn> cols {
      get {
        return _cols;
      }
      set {
        _cols = value;
      }
    }

    public List<_LegendItemLayoutRow> rows {
      get {
        return _rows;
      }
      set {
        _rows = value;
      }
    }
  }
}
