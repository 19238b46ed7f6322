/*
 * Turns a polyline into a radial step line around a fixed centre. For each pair of neighbouring
 * points it inserts one or two corner points, built in polar form about the centre, so that each
 * leg keeps either a radius or an angle fixed. The constructor stores the centre and then builds
 * everything at once. Each step is kept as its own point list in _segmentXs/_segmentYs.
 * _finalXs/_finalYs get the whole path with each joining point written once. The private helpers
 * convert between cartesian and polar form and wrap angles into a chosen range.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialStepLine : _StepLine
    {
        public _RadialStepLine(List<double> originXs, List<double> originYs, string type, bool swapAxes, double radialCenterX, double radialCenterY) : base(originXs, originYs, type, swapAxes)
        {
            this._radialCenterX = radialCenterX;
            this._radialCenterY = radialCenterY;
            // Runs only after both centre fields are assigned, because every polar helper call in
            // _buildSegments reads them.
            this._buildSegments();
        }

        private readonly double _radialCenterX;

        private readonly double _radialCenterY;

        /// <summary>
        /// Left empty: the radial segments are built by the constructor instead.
        /// </summary>
        protected override void _init()
        {
        }

        private void _buildSegments()
        {
            double startOrigin, endOrigin, midOrigin, startAngle, endAngle, midAngle, startX, startY;
            List<double> segmentXs, segmentYs;
            double endX, endY;

            // Only indexes present in both lists count; extra values in the longer list are
            // ignored.
            var originLength = System.Math.Min(this._originXs.Count, this._originYs.Count);
            // With zero or one point there is no step to build, so the input becomes the single
            // segment and the final path. The lists are shared by reference, not copied.
            if (originLength < 2)
            {
                this._segmentXs.push(this._originXs);
                this._segmentYs.push(this._originYs);
                this._finalXs = this._originXs;
                this._finalYs = this._originYs;
                return;
            }
            if (this._swapAxes && this._type == "" || !this._swapAxes && this._type == "")
            {
                for (var i = 0; i < originLength - 1; i++)
                {
                    // Corner at the next point's radius and the current point's angle: the path
                    // leaves p[i] along its ray, then keeps p[i+1]'s radius until it reaches
                    // p[i+1].
                    startOrigin = this._getRadius(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY);
                    // Wrapping with centre π puts the angle in [0, 2π), so a -π/2 from _getAngle
                    // becomes 3π/2.
                    startAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY), Math.PI);
                    startX = this._toX(startOrigin, startAngle, this._radialCenterX, this._radialCenterY);
                    startY = this._toY(startOrigin, startAngle, this._radialCenterX, this._radialCenterY);

                    segmentXs = new List<double>();
                    segmentYs = new List<double>();
                    segmentXs.push(this._originXs.get(i));
                    segmentXs.push(startX);
                    segmentXs.push(this._originXs.get(i + 1));
                    segmentYs.push(this._originYs.get(i));
                    segmentYs.push(startY);
                    segmentYs.push(this._originYs.get(i + 1));

                    this._segmentXs.push(segmentXs);
                    this._segmentYs.push(segmentYs);

                    // The first segment goes in whole. Later ones drop their first point, because
                    // it equals the previous segment's last point. For points A, B, C with corners
                    // c0, c1 the final path is A, c0, B, c1, C.
                    if (i == 0)
                    {
                        this._finalXs.push(segmentXs.toArray());
                        this._finalYs.push(segmentYs.toArray());
                    }
                    else
                    {
                        this._finalXs.push(segmentXs.slice(1).toArray());
                        this._finalYs.push(segmentYs.slice(1).toArray());
                    }
                }
            }
            else if (this._swapAxes && this._type == "" || !this._swapAxes && this._type == "")
            {
                // Mirror of the previous corner rule: the corner takes p[i]'s radius and p[i+1]'s
                // angle, so the path keeps p[i]'s radius first and then runs along p[i+1]'s ray.
                for (var i = 0; i < originLength - 1; i++)
                {
                    startOrigin = this._getRadius(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY);
                    startAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY), Math.PI);
                    startX = this._toX(startOrigin, startAngle, this._radialCenterX, this._radialCenterY);
                    startY = this._toY(startOrigin, startAngle, this._radialCenterX, this._radialCenterY);

                    segmentXs = new List<double>();
                    segmentYs = new List<double>();
                    segmentXs.push(this._originXs.get(i));
                    segmentXs.push(startX);
                    segmentXs.push(this._originXs.get(i + 1));
                    segmentYs.push(this._originYs.get(i));
                    segmentYs.push(startY);
                    segmentYs.push(this._originYs.get(i + 1));

                    this._segmentXs.push(segmentXs);
                    this._segmentYs.push(segmentYs);

                    if (i == 0)
                    {
                        this._finalXs.push(segmentXs.toArray());
                        this._finalYs.push(segmentYs.toArray());
                    }
                    else
                    {
                        this._finalXs.push(segmentXs.slice(1).toArray());
                        this._finalYs.push(segmentYs.slice(1).toArray());
                    }
                }
            }
            else if (!this._swapAxes && this._type == "")
            {
                for (var i = 0; i < originLength - 1; i++)
                {
                    startOrigin = this._getRadius(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY);
                    startAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY), Math.PI);
                    endOrigin = this._getRadius(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY);
                    endAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY), Math.PI);
                    // The angle difference is wrapped into [0, 2π), so the middle is always
                    // reached in the direction of increasing angle. Example: start 3π/2 and end
                    // π/2 give a difference of -π, which wraps to π, so midAngle = 3π/2 + π/2 =
                    // 2π.
                    midAngle = startAngle + this._normalizeAngle(endAngle - startAngle, Math.PI) / 2;
                    // Two corners share the middle angle, one at each point's radius. The radial
                    // jump between the two radii therefore happens halfway between the points'
                    // angles.
                    startX = this._toX(startOrigin, midAngle, this._radialCenterX, this._radialCenterY);
                    startY = this._toY(startOrigin, midAngle, this._radialCenterX, this._radialCenterY);
                    endX = this._toX(endOrigin, midAngle, this._radialCenterX, this._radialCenterY);
                    endY = this._toY(endOrigin, midAngle, this._radialCenterX, this._radialCenterY);

                    segmentXs = new List<double>();
                    segmentYs = new List<double>();
                    segmentXs.push(this._originXs.get(i));
                    segmentXs.push(startX);
                    segmentXs.push(endX);
                    segmentXs.push(this._originXs.get(i + 1));
                    segmentYs.push(this._originYs.get(i));
                    segmentYs.push(startY);
                    segmentYs.push(endY);
                    segmentYs.push(this._originYs.get(i + 1));

                    this._segmentXs.push(segmentXs);
                    this._segmentYs.push(segmentYs);

                    if (i == 0)
                    {
                        this._finalXs.push(segmentXs.toArray());
                        this._finalYs.push(segmentYs.toArray());
                    }
                    else
                    {
                        this._finalXs.push(segmentXs.slice(1).toArray());
                        this._finalYs.push(segmentYs.slice(1).toArray());
                    }
                }
            }
            else if (this._swapAxes && this._type == "")
            {
                // Here the step is taken at the halfway radius instead of the halfway angle.
                for (var i = 0; i < originLength - 1; i++)
                {
                    startOrigin = this._getRadius(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY);
                    startAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i), this._originYs.get(i), this._radialCenterX, this._radialCenterY), Math.PI);
                    endOrigin = this._getRadius(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY);
                    endAngle = this._normalizeAngle(this._getAngle(this._originXs.get(i + 1), this._originYs.get(i + 1), this._radialCenterX, this._radialCenterY), Math.PI);
                    // Example: radii 20 and 60 give 40. Both corners lie on this circle, one at
                    // each point's own angle.
                    midOrigin = startOrigin + (endOrigin - startOrigin) / 2;
                    startX = this._toX(midOrigin, startAngle, this._radialCenterX, this._radialCenterY);
                    startY = this._toY(midOrigin, startAngle, this._radialCenterX, this._radialCenterY);
                    endX = this._toX(midOrigin, endAngle, this._radialCenterX, this._radialCenterY);
                    endY = this._toY(midOrigin, endAngle, this._radialCenterX, this._radialCenterY);

                    segmentXs = new List<double>();
                    segmentYs = new List<double>();
                    segmentXs.push(this._originXs.get(i));
                    segmentXs.push(startX);
                    segmentXs.push(endX);
                    segmentXs.push(this._originXs.get(i + 1));
                    segmentYs.push(this._originYs.get(i));
                    segmentYs.push(startY);
                    segmentYs.push(endY);
                    segmentYs.push(this._originYs.get(i + 1));

                    this._segmentXs.push(segmentXs);
                    this._segmentYs.push(segmentYs);

                    if (i == 0)
                    {
                        this._finalXs.push(segmentXs.toArray());
                        this._finalYs.push(segmentYs.toArray());
                    }
                    else
                    {
                        this._finalXs.push(segmentXs.slice(1).toArray());
                        this._finalYs.push(segmentYs.slice(1).toArray());
                    }
                }
            }
        }

        /// <summary>
        /// Straight-line distance from the centre, used as the polar radius.
        /// </summary>
        private double _getRadius(double originX, double originY, double centerX, double centerY)
        {
            return Math.sqrt(Math.pow(originX - centerX, 2) + Math.pow(originY - centerY, 2));
        }

        /// <summary>
        /// Polar angle of a point about the centre, built from atan with a quadrant fix. It is
        /// mostly in [0, 2π); callers still pass the result through _normalizeAngle.
        /// </summary>
        private double _getAngle(double originX, double originY, double centerX, double centerY)
        {
            var x = originX - centerX;
            var y = originY - centerY;

            // A point on the centre has no direction. Returning 0 avoids the NaN that 0/0 would
            // give.
            if (x == 0 && y == 0)
            {
                return 0;
            }
            // When x is 0 and y is not, y / x is an infinity, so atan yields ±π/2. The -π/2 case
            // matches neither correction below and stays negative.
            var theta = Math.atan(y / x);

            // Example: (-1, 1) gives atan(-1) = -π/4, plus π = 3π/4. Example: (1, -1) gives -π/4 +
            // 2π = 7π/4.
            if (x < 0)
            {
                theta += Math.PI;
            }
            else if (x > 0 && y < 0)
            {
                theta += Math.PI * 2;
            }

            return theta;
        }

        /// <summary>
        /// Polar to cartesian. Example: radius 10 and angle 0 about centre (50, 50) give x = 60.
        /// </summary>
        private double _toX(double radius, double angle, double centerX, double centerY)
        {
            return centerX + radius * Math.cos(angle);
        }

        /// <summary>
        /// Example: radius 10 and angle π/2 about centre (50, 50) give y = 60.
        /// </summary>
        private double _toY(double radius, double angle, double centerX, double centerY)
        {
            return centerY + radius * Math.sin(angle);
        }

        /// <summary>
        /// Shifts the angle by whole turns into [center - π, center + π). With center π, an angle
        /// of -π/2 gives floor(-0.25) = -1, so the result is -π/2 + 2π = 3π/2.
        /// </summary>
        private double _normalizeAngle(double angle, double center)
        {
            var a2 = 2 * Math.PI;
            return angle - a2 * Math.floor((angle + Math.PI - center) / (a2));
        }
    }
}
