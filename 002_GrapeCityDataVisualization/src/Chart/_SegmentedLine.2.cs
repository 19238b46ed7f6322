/*
 * Holds a line split into segments as two parallel lists of per-segment x and y values; the
 * constructor stores the given lists and the getters return those same list objects.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
  public class _SegmentedLine : ISegmentedLine {
    private List<List<double>> _segmentedXs;
    private List<List<double>> _segmentedYs;
    public _SegmentedLine(List<List<double>> segmentedXs, List<List<double>> segmentedYs) {
      this._segmentedXs = segmentedXs;
      this._segmentedYs = segmentedYs;
    }
    public List<List<double>> _getSegmentXs() {
      return this._segmentedXs;
    }
    public List<List<double>> _getSegmentYs() {
      return this._segmentedYs;
    }
    /// <summary>
    /// Uses the smaller count, so an unpaired trailing x or y segment is not counted; the count is
    /// returned as a double.
    /// </summary>
    public double _getSegmentCount() {
      return Math.min(this._segmentedXs.Count, this._segmentedYs.Count);
    }
    public bool _isEmpty() {
      return ArrayExtension.every(this._segmentedXs, a => a.Count == 0) && ArrayExtension.every(this._segmentedYs, a => a.Count == 0);
    }
  }
}
