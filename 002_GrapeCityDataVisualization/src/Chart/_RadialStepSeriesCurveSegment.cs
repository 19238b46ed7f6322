/*
 * Builds a step-style curve segment for radial plots. The line aspect is converted to a step line
 * type, and a radial step line then derives the points and the per-segment coordinates from the
 * anchors, the axis swap flag and the radial center.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialStepSeriesCurveSegment<TLocation> : _BaseSeriesCurveSegment<ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>>, TLocation, ILineAspectSeriesCurveSegment<TLocation>>, ILineAspectSeriesCurveSegment<TLocation>
        where TLocation : class, IDataPointXyLocation
    {
        public _RadialStepSeriesCurveSegment(ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>> owner, System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style, LineAspect lineAspect, bool swapAxes, double radialCenterX, double radialCenterY) : base(owner, locations, style)
        {
            var lineType = _lineAspectToStepLineType(lineAspect);
            // A line aspect with no step line type leaves the segment with no points and no
            // segments, rather than falling back to a straight line.
            if (lineType != null)
            {
                var line = new _RadialStepLine(_anchorXs, _anchorYs, lineType, swapAxes, radialCenterX, radialCenterY);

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
