/*
 * Declares a contract for mapping a single parameter to a value and one implementation that keeps
 * three read-only control values, fixed at construction, and evaluates by passing them with the
 * parameter to _CurveLerp._quadBezier.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICurveLerp
    {
        double _lerp(double p);
    }

    public class _QuadBezierCurveLerp : ICurveLerp
    {
        double _p1;
        double _p2;
        double _p3;

        public double p1 { get { return _p1; } private set { _p1 = value; } }
        public double p2 { get { return _p2; } private set { _p2 = value; } }
        public double p3 { get { return _p3; } private set { _p3 = value; } }

        public _QuadBezierCurveLerp(double p1, double p2, double p3)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
        }

        /// <summary>
        /// The parameter goes through unchanged with no clamping, so any range limits on t are left
        /// to _CurveLerp._quadBezier and its callers.
        /// </summary>
        public double _lerp(double t)
        {
            return _CurveLerp._quadBezier(p1, p2, p3, t);
        }
    }
}
