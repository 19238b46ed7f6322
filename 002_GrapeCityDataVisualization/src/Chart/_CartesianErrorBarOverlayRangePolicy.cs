using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Range an error bar overlay needs on the axes: the span [min, max] every group of error bars
    /// covers (see <see cref="IErrorBarGroup._range"/>), on the y values when the error bars run along
    /// y and on the x values otherwise. Every attached, unfiltered error bar counts.
    /// </summary>
    public class _CartesianErrorBarOverlayRangePolicy : IOverlayRangePolicy
    {
        private readonly IErrorBarCartesianOverlayView _overlayView;

        public _CartesianErrorBarOverlayRangePolicy(IErrorBarCartesianOverlayView overlayView)
        {
            _overlayView = overlayView;
        }

        public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null)
        {
            var result = new _OverlayRange();
            var yRelated = _overlayView._isYRelated();
            foreach (var group in _overlayView._groups())
            {
                var range = group._range(group._itemViews());
                if (range == null || range.Count < 2 || range[0] == null || range[1] == null)
                {
                    continue;
                }
                if (yRelated)
                {
                    result.minY = result.minY == null || range[0] < result.minY ? range[0] : result.minY;
                    result.maxY = result.maxY == null || range[1] > result.maxY ? range[1] : result.maxY;
                }
                else
                {
                    result.minX = result.minX == null || range[0] < result.minX ? range[0] : result.minX;
                    result.maxX = result.maxX == null || range[1] > result.maxX ? range[1] : result.maxX;
                }
            }
            return result;
        }
    }
}
