/*
 * Builds an area piece's outline as a radial step line. Usable x and y values from the locations
 * are collected, and the crossing points are added at the ends when they differ from the adjacent
 * data point. The lists are then passed to _RadialStepLine together with a step position named
 * from the configured LineAspect, the axis-swap flag and the radial centre, all fixed at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;


using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeRadialStepLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        /// <summary>
        /// Step style chosen when the builder is made; getLineAspectName turns it into the name
        /// passed on to every line this instance builds.
        /// </summary>
        private readonly LineAspect _lineAspect;
        private readonly bool _swapAxes;
        private readonly double _radialCenterX;
        private readonly double _radialCenterY;

        public _AreaShapeRadialStepLineBuilder(LineAspect lineAspect, bool swapAxes, double radialCenterX, double radialCenterY)
        {
            this._lineAspect = lineAspect;
            this._swapAxes = swapAxes;
            this._radialCenterX = radialCenterX;
            this._radialCenterY = radialCenterY;
        }

        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2)
            where TLocation : class, IXyLocation
        {
            if (points.Count <= 0)
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());

            var xList = new List<double>();
            var yList = new List<double>();
            points.forEach(location =>
            {
                double? x = location._getX();
                double? y = location._getY();
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    xList.push(x.Value);
                    yList.push(y.Value);
                }
            });

            // l counts only the locations that survived the null and NaN filter, so it can be zero
            // even though points is not empty.
            double l = Math.min(xList.Count, yList.Count);

            // When l is zero each crossing point is added without a comparison, so the line can
            // consist of the crossing points alone.
            if (crossPoint1 != null && (l <= 0 || l > 0 && (crossPoint1.x != xList.get(0) || crossPoint1.y != yList.get(0))))
            {
                xList.unshift(crossPoint1.x);
                yList.unshift(crossPoint1.y);
            }

            if (crossPoint2 != null && (l <= 0 || l > 0 && (crossPoint2.x != xList.get(xList.Count - 1) || crossPoint2.y != yList.get(yList.Count - 1))))
            {
                xList.push(crossPoint2.x);
                yList.push(crossPoint2.y);
            }

            // The builder keeps no state between calls beyond its constructor values, so one
            // instance can serve many pieces.
            return new _RadialStepLine(xList, yList, this.getLineAspectName(this._lineAspect), this._swapAxes, this._radialCenterX, this._radialCenterY);
        }

        /// <summary>
        /// StepLeft maps to "begin" and StepRight to "end". Every other LineAspect value, including
        /// non-step aspects, falls through to "middle".
        /// </summary>
        private string getLineAspectName(LineAspect lineAspect)
        {
            if (lineAspect == LineAspect.StepLeft)
            {
                return "begin";
            }
            else if (lineAspect == LineAspect.StepRight)
            {
                return "end";
            }
            else
            {
                return "middle";
            }
        }
    }
}
