/*
 * Holds the four control values of a one-dimensional cubic Bézier curve and evaluates it at
 * parameter t through _CurveLerp._cubicBezier. This lets _CurveLerp._lerpBy sample it in the same
 * way as the linear and quadratic lerps. At t = 0 it yields p1, and at t = 1 it yields p4.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CubicBezierCurveLerp : ICurveLerp
    {
        private double _p1;
        private double _p2;
        private double _p3;
        private double _p4;

        public double p1
        {
            get { return _p1; }
            private set { _p1 = value; }
        }

        public double p2
        {
            get { return _p2; }
            private set { _p2 = value; }
        }

        public double p3
        {
            get { return _p3; }
            private set { _p3 = value; }
        }

        public double p4
        {
            get { return _p4; }
            private set { _p4 = value; }
        }

        public _CubicBezierCurveLerp(
            double p1,
            double p2,
            double p3,
            double p4
            )
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
        }

        public double _lerp(double t)
        {
            return _CurveLerp._cubicBezier(p1, p2, p3, p4, t);
        }
    }
}
