using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Error bar along the radius: a line of length len from the join point at the given angle
    /// (radians), outward when positive, with an optional cap across its end.
    /// </summary>
    public class _RadialLineErrorBarPrototype : _ErrorBarPrototype, IRadialLineErrorBarPrototype
    {
        private readonly bool _positive;

        private double _angle;

        public double len { get; set; }

        public _RadialLineErrorBarPrototype(bool positive, bool endCap) : base(endCap)
        {
            this._positive = positive;
        }

        public double _getAngle()
        {
            return this._angle;
        }

        public void _setAngle(double value)
        {
            this._angle = value;
        }

        protected override List<double[]> _segments()
        {
            var result = new List<double[]>();
            double len = this._positive ? this.len : -this.len;
            double cos = Math.cos(this._angle), sin = Math.sin(this._angle);
            double x = len * cos, y = len * sin;
            result.Add(new double[] { 0, 0, x, y });
            if (this._endCap)
            {
                double half = _capLength / 2;
                result.Add(new double[] { x - half * sin, y + half * cos, x + half * sin, y - half * cos });
            }
            return result;
        }
    }
}
