/*
 * Builds the line segments of an error bar that runs along the angle. The arc starts at the start
 * angle and is cut into 32 chords at the set radius; the positive flag picks its direction. When
 * the base's end-cap flag is set, a short radial cap crosses the far end of the arc. Each segment
 * is [x1, y1, x2, y2] around the origin. Start, radius and sweep must be set before _segments is
 * called.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Error bar along the angle: an arc of the given sweep (radians) from the start angle at the
    /// given radius around the join point (the radial center), with an optional cap at its end.
    /// </summary>
    public class _RadErrorBarPrototype : _ErrorBarPrototype, IRadErrorBarPrototype
    {
        private const int _arcSteps = 32;

        private readonly bool _positive;

        private double _start;

        private double _radius;

        public double sweep { get; set; }

        public _RadErrorBarPrototype(bool positive, bool endCap) : base(endCap)
        {
            this._positive = positive;
        }

        public double _getStart()
        {
            return this._start;
        }

        public void _setStart(double value)
        {
            this._start = value;
        }

        public double _getRadius()
        {
            return this._radius;
        }

        public void _setRadius(double value)
        {
            this._radius = value;
        }

        protected override List<double[]> _segments()
        {
            var result = new List<double[]>();
            // A negative bar flips the sweep, so the arc runs the other way: start 0 with sweep
            // π/2 ends at -π/2 instead of π/2.
            double sweep = this._positive ? this.sweep : -this.sweep;
            for (int i = 0; i < _arcSteps; i++)
            {
                // Chord i spans fractions i/32 to (i+1)/32 of the sweep; e.g. i = 0 with sweep π/2
                // goes from angle 0 to π/64.
                double a1 = this._start + sweep * i / _arcSteps;
                double a2 = this._start + sweep * (i + 1) / _arcSteps;
                result.Add(new double[] { this._radius * Math.cos(a1), this._radius * Math.sin(a1), this._radius * Math.cos(a2), this._radius * Math.sin(a2) });
            }
            if (this._endCap)
            {
                double end = this._start + sweep;
                // The cap is centered on the arc's end and reaches half its length inward and half
                // outward along the radius.
                double half = _capLength / 2;
                result.Add(new double[] { (this._radius - half) * Math.cos(end), (this._radius - half) * Math.sin(end), (this._radius + half) * Math.cos(end), (this._radius + half) * Math.sin(end) });
            }
            return result;
        }
    }
}
