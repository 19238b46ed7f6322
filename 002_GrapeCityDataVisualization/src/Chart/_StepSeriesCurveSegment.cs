/*
 * Builds a step-style curve segment for cartesian plots. The line aspect is mapped to a step line
 * type, and a step line built from the anchors and the axis swap flag supplies the points and the
 * per-segment x and y lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _StepSeriesCurveSegment<TLocation> : _BaseSeriesCurveSegment<ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>>, TLocation, ILineAspectSeriesCurveSegment<TLocation>>, ILineAspectSeriesCurveSegment<TLocation>
        where TLocation : class, IDataPointXyLocation
    {
        public _StepSeriesCurveSegment(ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>> owner, System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style, LineAspect lineAspect, bool swapAxes) : base(owner, locations, style)
        {
            var lineType = _lineAspectToStepLineType(lineAspect);
            // If the aspect has no step line type, the segment is left empty, with no points and
            // no segments.
            if (lineType != null)
            {
                var line = new _StepLine(_anchorXs, _anchorYs, lineType, swapAxes);

                _points = _createPoints(line._xs, line._ys);
                _segmentXs = line._getSegmentXs();
                _segmentYs = line._getSegmentYs();
            }
            else
            {
                _points = new System.Collections.Generic.List<IPoint>();
                _segmentXs = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
                _segmentYs = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
            }
        }
    }
}
