/*
 * Interpolates between two fixed numbers: p1 and p2 are set once by the constructor through
 * private setters, and _lerp passes them together with the parameter t to _CurveLerp._linear.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Linear interpolation of two numbers
    /// </summary>
    public class _LinearCurveLerp : ICurveLerp
    {
        private double _p1;
        private double _p2;

        public double p1
        {
            get
            {
                return this._p1;
            }

            private set
            {
                this._p1 = value;
            }
        }

        public double p2
        {
            get
            {
                return this._p2;
            }

            private set
            {
                this._p2 = value;
            }
        }

        public _LinearCurveLerp(double p1, double p2)
        {
            this.p1 = p1;
            this.p2 = p2;
        }

        /// <summary>
        /// Once the object is built, the result depends only on t, since neither endpoint can
        /// change afterwards.
        /// </summary>
        public double _lerp(double t)
        {
            return _CurveLerp._linear(this.p1, this.p2, t);
        }
    }
}
