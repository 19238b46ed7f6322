/*
 * Lays out radial cartesian views whose vertical axes include a mirrored one, overriding steps of
 * the default radial layout policy. A view qualifies only if it is both cartesian and radial, of
 * radial linear or logarithmic type, and has at least one mirror vertical axis; otherwise null is
 * returned. Mirror axes span twice the sweep and are laid out without using up radius, while other
 * vertical axes take the horizontal range and base layout paths.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy : _DefaultRadialCartesianCoordinateSystemViewLayoutPolicy
    {
        protected override IRadialCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            var type = view._getDefinition()._getType();
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView && (type == _AxisViewType._radialLinear || type == _AxisViewType._radialLogarithmic))
            {
                var radialCartesianCoordinateSystemView = view as IRadialCartesianCoordinateSystemView;
                var verticalAxisViews = radialCartesianCoordinateSystemView._getVerticalAxisViews();
                if (ArrayExtension.some<IAxisView>(verticalAxisViews, a => a._isMirror()))
                {
                    return radialCartesianCoordinateSystemView;
                }
            }
            return null;
        }

        protected override double _getStartAngle(IRadialAxisView verticalAxisView)
        {
            // The start is moved back by two sweeps; for example, start 90 and sweep 45 give 0.
            return verticalAxisView._startAngle() - verticalAxisView._sweep * 2;
        }

        protected override void _setVerticalAxisRange(IRadialAxisView verticalAxisView, double startAngle, double sweep)
        {
            if (verticalAxisView._isMirror())
            {
                // A null direction counts as not forward. With start 0 and sweep 45, the range is
                // [0, 90] when forward and [0, -90] otherwise.
                if (verticalAxisView._getIsForwardDirection().GetValueOrDefault())
                {
                    verticalAxisView._scaleModel._setRange(new List<double>() { startAngle, startAngle + sweep * 2 });
                }
                else
                {
                    verticalAxisView._scaleModel._setRange(new List<double>() { startAngle, startAngle - sweep * 2 });
                }
            }
            else
            {
                _setHorizontalAxisRange(verticalAxisView, startAngle, sweep);
            }
        }

        protected override double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
        {
            if (axisView._isMirror())
            {
                _layoutAxisView(axisView, render, context, coordinateSystemRect, radius, center);
                // Returning the count unchanged means a mirror axis takes no extra radial slot.
                return verticalAxisRadiusCount;
            }
            return base._layoutVerticalAxisView(axisView, render, context, coordinateSystemRect, radius, center, verticalAxisRadiusCount, verticalAxisHeight, verticalAxisTitleHeight);
        }
    }
}
