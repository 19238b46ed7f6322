/*
 * Sets up data labels for points in cartesian plots. Two label views are defined. The abstract
 * base supplies the point's bounding rectangle, falling back to an empty rectangle when the point
 * has none. It also supplies a default stroke color, taking the point's legend color first and the
 * series color otherwise. The polygonal variant works out how far from the center a label sits
 * along a given angle. It uses the straight edge that joins the two axis ticks on either side of
 * that angle.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView,TOption> where TPointView : class, ICartesianPointView where TOption : class, Options.IPlotConfigTextOption
    {
        public _BaseCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        protected IRectangle _getRectangle()
        {
            // When the point view has no bounding rectangle, an empty rectangle is returned in its
            // place, so callers never get null from this method.
            var rectangle = _pointView._getBoundingRectangle();
            if (rectangle == null)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }

            return rectangle;
        }

        protected override IColor _defaultStrokeColor()
        {
            // The point's own legend color wins; the series color is only the fallback when the
            // point has none.
            var _color = _pointView._getLegendColor();
            if (_color == null)
            {
                _color = _pointView._getCartesianSeriesView()._getSeriesColor();
            }
            return _color;
        }

    }

    public class _SymbolPolygonalCartesianPointDataLabelView<TPointView, TOption> : _SymbolRadialCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ISymbolCartesianPointView where TOption : class, Options.IPlotConfigTextOption
    {
        public _SymbolPolygonalCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (axisY == null)
            {
                return null;
            }

            var startAngle = axisY._startAngle();
            var endAngle = startAngle + axisY._sweep;
            // An angle outside the axis range from start to start plus sweep gives null, just as a
            // missing axis does.
            if (sweep < startAngle || sweep > endAngle)
            {
                return null;
            }

            var ticks = axisY._scaleModel._ticks();

            int lowIndex = 0;
            var highIndex = ticks.Count - 1;
            // The loop leaves lowIndex on the last tick whose scaled angle is not past sweep. It
            // leaves highIndex on the first tick past it, or on the last tick if no tick is past
            // sweep.
            for (int i = 0; i < ticks.Count; i += 1)
            {
                double tickValue = ticks[i];

                var end = axisY._scaleModel._value(tickValue);
                if(end > sweep)
                {
                    highIndex = i;
                    break;
                }
                lowIndex = i;
            }

            var lowValue = axisY._scaleModel._value(ArrayExtension.get(ticks, lowIndex)).Value;
            var highValue = axisY._scaleModel._value(ArrayExtension.get(ticks, highIndex)).Value;

            // p is the angle between the two neighbouring tick vertices; highValue minus p/2 is
            // the middle of that edge.
            double p = (highValue - lowValue);

            //面积法，求得底高
            return Math.cos(p / 2) / Math.cos(Math.abs(highValue - sweep - p / 2)) * axisY._radius;
        }
    }
}
