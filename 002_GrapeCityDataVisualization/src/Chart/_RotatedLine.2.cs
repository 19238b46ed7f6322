/*
 * A line segment through a fixed centre at a given angle, with its start and end points worked out
 * once in the constructor. It runs leftwidth from the centre on one side and rightwidth on the
 * other.
 */
using GrapeCity.DataVisualization.Chart.Canvas;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RotatedLine
    {
        /// <summary>
        /// The centre is fixed at construction, while the points and angle stay settable.
        /// </summary>
        private readonly double _cx; private readonly double _cy;
        private IPoint _startPoint;
        private IPoint _endPoint;
        private double _angle;

        public IPoint startPoint { get => _startPoint; set => _startPoint = value; }
        public IPoint endPoint { get => _endPoint; set => _endPoint = value; }
        //vector:from logic left top,center is: (cx,cy), negative y axis is startAngle(0 degree),
        //clockwise radian from startAngle, resright and right is positive
        public double angle { get => _angle; set => _angle = value; }

        public double cx { get => _cx; }
        public double cy { get => _cy; }

        public _RotatedLine(double cx, double cy, double leftwidth, double rightwidth, double angle)
        {
            this._cx = cx;
            this._cy = cy;
            this.angle = angle;

            startPoint = DrawingFactory.buildPoint(0, 0);
            endPoint = DrawingFactory.buildPoint(0, 0);

            // The start lies leftwidth along the direction opposite the angle and the end lies
            // rightwidth along it. With centre (10,10), leftwidth 2 and rightwidth 3: angle 0
            // gives start (10,12) and end (10,7), while angle π/2 gives start (8,10) and end
            // (13,10).
            startPoint.x = cx - Math.sin(this.angle) * leftwidth;
            startPoint.y = cy + Math.cos(this.angle) * leftwidth;
            endPoint.x = cx + Math.sin(this.angle) * rightwidth;
            endPoint.y = cy - Math.cos(this.angle) * rightwidth;
        }
    }
}
