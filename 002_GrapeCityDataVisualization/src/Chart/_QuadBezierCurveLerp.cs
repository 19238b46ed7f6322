/*
 * Holds the three values of a one-dimensional quadratic Bézier curve and evaluates the curve at a
 * parameter t through _CurveLerp._quadBezier.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _QuadBezierCurveLerp : ICurveLerp {
        private double _p1;
        private double _p2;
        private double _p3;
        public double p1 {
            get {
                return this._p1;
            }
            // The setters are private and only the constructor calls them, so the values stay
            // fixed once the object is built.
            private set {
                this._p1 = value;
            }
        }
        public double p2 {
            get {
                return this._p2;
            }
            private set {
                this._p2 = value;
            }
        }
        public double p3 {
            get {
                return this._p3;
            }
            private set {
                this._p3 = value;
            }
        }
        public _QuadBezierCurveLerp(double p1, double p2, double p3) {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
        }
        public double _lerp(double t) {
            // Passes the stored values in the order p1, p2, p3, followed by t.
            return _CurveLerp._quadBezier(this.p1, this.p2, this.p3, t);
        }
    }
}
