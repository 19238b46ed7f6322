/*
 * Supplies the layout rules for radial Cartesian views that have mirrored vertical axes, built on
 * top of the default radial layout policy. _convertCoordinateSystemView decides whether the policy
 * applies to a view. The other overrides then treat each mirrored vertical axis differently from
 * the base policy. They derive its start angle from the sweep, set its scale range according to
 * its direction, and lay it out like a plain axis.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using ICoordinateSystemView = GrapeCity.DataVisualization.Chart.ICoordinateSystemView;
using IRadialCartesianCoordinateSystemView = GrapeCity.DataVisualization.Chart.IRadialCartesianCoordinateSystemView;
using IRadialAxisView = GrapeCity.DataVisualization.Chart.IRadialAxisView;
using IRenderContext = GrapeCity.DataVisualization.Chart.IRenderContext;
using IRender = GrapeCity.DataVisualization.Chart.IRender;
using IRectangle = GrapeCity.DataVisualization.Chart.IRectangle;
using IPoint = GrapeCity.DataVisualization.Chart.IPoint;
using ICartesianCoordinateSystemView = GrapeCity.DataVisualization.Chart.ICartesianCoordinateSystemView;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy : _DefaultRadialCartesianCoordinateSystemViewLayoutPolicy
    {

        /// <summary>
        /// Returns the view as a radial view only if four things hold: it implements both Cartesian
        /// and radial view interfaces, its definition type is "RadialCartesian" or
        /// "RadialTriangular", and at least one vertical axis view is mirrored. Otherwise it
        /// returns null, so the policy is not applied.
        /// </summary>
        protected override IRadialCartesianCoordinateSystemView? _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            var o = view._getCoordinateSystemDefinition();
            var type = o._getType();

            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView && (type == "RadialCartesian" || type == "RadialTriangular"))
            {
                var radialView = view as IRadialCartesianCoordinateSystemView;
                var verticalAxisViews = radialView._getVerticalAxisViews();
                if (verticalAxisViews.some(v => v._isMirror()))
                    return radialView;
            }

            return null;
        }
        /// <summary>
        /// Shifts the axis start angle back by the sweep scaled by 180. For example, a start of 90
        /// with a sweep of 0.5 gives 0.
        /// </summary>
        protected override double _getStartAngle(IRadialAxisView verticalAxisView)
        {
            return verticalAxisView._startAngle() - verticalAxisView._sweep * 180;
        }
        /// <summary>
        /// A mirrored axis gets a range that runs from startAngle by sweep*180, up for forward
        /// direction and down otherwise. With start 0 and sweep 1, forward gives [0, 180] and
        /// backward gives [0, -180]. Non-mirrored axes use the horizontal-axis range logic instead.
        /// </summary>
        protected override void _setVerticalAxisRange(IRadialAxisView verticalAxisView, double startAngle, double sweep)
        {
            if (verticalAxisView._isMirror())
            {
                if (verticalAxisView._getIsForwardDirection() == true)
                {
                    verticalAxisView._scaleModel._setRange(new List<double>() { startAngle, startAngle + sweep * 180 });
                }
                else
                {
                    verticalAxisView._scaleModel._setRange(new List<double>() { startAngle, startAngle - sweep * 180 });
                }
            }
            else
            {
                this._setHorizontalAxisRange(verticalAxisView, startAngle, sweep);
            }
        }
        /// <summary>
        /// A mirrored axis is laid out with the generic axis layout and returns
        /// verticalAxisRadiusCount unchanged, so it takes no extra radius slot. Every other axis
        /// goes through the base vertical layout.
        /// </summary>
        protected override double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
        {
            if (axisView._isMirror())
            {
                this._layoutAxisView(axisView, render, context, coordinateSystemRect, radius, center);
                return verticalAxisRadiusCount;
            }

            return base._layoutVerticalAxisView(axisView, render, context, coordinateSystemRect, radius, center, verticalAxisRadiusCount, verticalAxisHeight, verticalAxisTitleHeight);
        }

    }

}
