/*
 * Holds a line split into segments as two parallel lists, one list of x values and one list of y
 * values per segment.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SegmentedLine : ISegmentedLine
    {
        List<List<double>> segmentedXs;
        List<List<double>> segmentedYs;

        /// <summary>
        /// Stores the given lists directly, and the getters return those same references.
        /// </summary>
        public _SegmentedLine(List<List<double>> segmentedXs, List<List<double>> segmentedYs)
        {
            this.segmentedXs = segmentedXs;
            this.segmentedYs = segmentedYs;
        }

        public List<List<double>> _getSegmentXs()
        {
            return this.segmentedXs;
        }
        public List<List<double>> _getSegmentYs()
        {
            return this.segmentedYs;
        }
        public double _getSegmentCount()
        {
            // Uses the smaller of the two outer counts, so a caller indexing both lists by segment
            // stays in range when their lengths differ.
            return Math.min(this.segmentedXs.Count, this.segmentedYs.Count);
        }
        public bool _isEmpty()
        {
            // True only when every segment in both lists has no values.
            return this.segmentedXs.every(a => a.Count == 0) && this.segmentedYs.every(a => a.Count == 0);
        }
    }
}
