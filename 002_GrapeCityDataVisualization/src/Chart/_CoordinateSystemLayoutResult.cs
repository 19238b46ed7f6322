/*
 * Holds the logical and actual plot rectangles produced by a coordinate system layout; private
 * setters mean only the constructor assigns them.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CoordinateSystemLayoutResult : ICoordinateSystemLayoutResult
    {
        public _CoordinateSystemLayoutResult(IRectangle plotLogicRect,IRectangle plotRect)
        {
            this._plotLogicRect = plotLogicRect;
            this._plotRect = plotRect;
        }

        public IRectangle _plotLogicRect { get; private set; }
        public IRectangle _plotRect { get; private set; }
    }
}
