/*
 * Immutable pair of optional x and y coordinates, fixed at construction and read back through
 * _getX and _getY; either may be null.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Chart
{
    public class _XyLocation: IXyLocation
    {
        readonly double? _x;
        readonly double? _y;

        public _XyLocation(double? x, double? y)
        {
            this._x = x;
            this._y = y;
        }

        public double? _getX()
        {
            return this._x;
        }

        public double? _getY()
        {
            return this._y;
        } 
    }
}
