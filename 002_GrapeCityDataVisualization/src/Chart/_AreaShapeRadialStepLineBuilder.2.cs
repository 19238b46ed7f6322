/*
 * Builds a radial step line outline for one piece of an area series. The constructor fixes the
 * step direction, axis swap and radial centre, and every build call reuses them. Each call drops
 * points with a missing or NaN coordinate and adds the optional crossing points at the ends unless
 * they repeat the end point. It then hands the lists and settings to _RadialStepLine. An empty
 * input list yields an empty _SegmentedLine instead.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeRadialStepLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        /// <summary>
        /// These settings are read-only after construction, so one builder instance produces lines
        /// with the same step direction and centre for every piece.
        /// </summary>
        private readonly LineAspect _lineAspect;
        private readonly bool _swapAxes;
        private readonly double _radialCenterX;
        private readonly double _radialCenterY;
        public _AreaShapeRadialStepLineBuilder(
            LineAspect lineAspect,
            bool swapAxes,
            double radialCenterX,
            double radialCenterY
            )
        {
            this._lineAspect = lineAspect;
            this._swapAxes = swapAxes;
            this._radialCenterX = radialCenterX;
            this._radialCenterY = radialCenterY;
        }

        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(
            ISeriesAreaPiece seriesAreaPiece,
            List<TLocation> points,
            IPoint crossPoint1,
            IPoint crossPoint2
        ) where TLocation : IXyLocation
        {
            // With no input points an empty segmented line is returned and no step line is built.
            if (points.Count <= 0)
            {
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());
            }

            List<double> ptX = new List<double>();
            List<double> ptY = new List<double>();
           
            points.ForEach(p => {
                var x = p._getX();
                var y = p._getY();
                if (x != null && y != null)
                {
                    if (!Double.IsNaN(x.Value) && !Double.IsNaN(y.Value))
                    {
                        ptX.push(x.Value);
                        ptY.push(y.Value);
                    }
                }
            });

            // Counted before the crossing points are added; when zero, the comparisons below are
            // skipped so ptX[0] is never read on an empty list.
            var pointCount = System.Math.Min(ptX.Count, ptY.Count);

            if (crossPoint1 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint1.x != ptX[0] ||
                        crossPoint1.y != ptY[0])))
                {
                    ptX.unshift(crossPoint1.x);
                    ptY.unshift(crossPoint1.y);
                }
            }

            // Only the last element is compared, which the front insertion of crossPoint1 leaves
            // unchanged; with no valid points crossPoint2 is appended even if it equals
            // crossPoint1.
            if (crossPoint2 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint2.x != ptX[ptX.Count - 1] ||
                        crossPoint2.y != ptY[ptY.Count - 1])))
                {
                    ptX.push(crossPoint2.x);
                    ptY.push(crossPoint2.y);
                }
            }

            return new _RadialStepLine(
                ptX, ptY,
                this._getStepLine(_lineAspect),
                _swapAxes,
                _radialCenterX, _radialCenterY
                );
        }

        /// <summary>
        /// HV maps to "hv" and VH to "vh"; any other aspect falls through to an empty string.
        /// </summary>
        private string _getStepLine(LineAspect lineAspect)
        {
            if (lineAspect == LineAspect.HV)
            {
                return "hv";
            }
            else if (lineAspect == LineAspect.VH)
            {
                return "vh";
            }
            return "";
        }
    }
}
