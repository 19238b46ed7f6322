/*
 * Computes where a data label attaches to one pie-style radial bar slice, always at the slice's
 * mid-angle. _filter applies under the opposite axis-swap conditions from the donut agent. The
 * label's position alone picks the radius: unset gives mid-ring, Inside gives the inner radius,
 * and anything else gives the outer radius. Placement is never consulted.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PiePointAttachmentAgent
        : _PointAttachmentAgent
    {
        private readonly IBarRadialCartesianPointView _pointView_;

        protected IBarRadialCartesianPointView _pointView()
        {
            return _pointView_;
        }

        /// <summary>
        /// Returns true for Radial mode only when the axes are swapped, and for Polygonal mode only
        /// when they are not. Every other mode returns true.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            var plotDef = (this._pointView()._getPlotView() as ICartesianPlotView);
            var p = plotDef._getCartesianPlotDefinition();
            var axisMode = p._getAxisMode();

            switch (axisMode)
            {
                case AxisMode.Radial:
                    return plotDef._isSwapedAxes();
                case AxisMode.Polygonal:
                    return !plotDef._isSwapedAxes();
            }

            return true;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // Only the position is passed on; the object's placement plays no part for pie slices.
            if (_queryInterface(obj, "Vrm8LcXYlYDgqk6T6VrrDARglAWCoj") is IAnnotationPosition position)
            {
                return _pieDonutValueLabelAttachmentInfo(this._pointView(), position.position);
            }
            return null;
        }

        public _PiePointAttachmentAgent(IBarRadialCartesianPointView pointView)
        {
            this._pointView_ = pointView;
        }

        private _PointAttachInfo _pieDonutValueLabelAttachmentInfo(IBarRadialCartesianPointView barPointView, AnnotationPosition annotationPosition)
        {
            var angle = barPointView._getStartAngle() + barPointView._getSweepAngle() / 2;
            double r;
            if (annotationPosition == default(AnnotationPosition))
            {
                // An unset position gives the middle of the ring; for example, inner 20 and outer
                // 80 give 50.
                r = barPointView._getInnerRadius() + ((barPointView._getRadius()) - barPointView._getInnerRadius()) / 2;
            }
            else if (annotationPosition == AnnotationPosition.Inside)
            {
                r = barPointView._getInnerRadius();
            }
            else
            {
                r = barPointView._getRadius();
            }

            var point = barPointView._getPointCoordOnDonutShape(angle, r);

            var xyDir = AnnotationLib._getXYDirection(barPointView._getCartesianSeriesView()._getCartesianGroupView(), angle);
            // Unlike the donut agent, no radial or tangent vectors are built here. The x and y
            // directions fill both the anchor slots and the direction slots.
            return new _PointAttachInfo(point, xyDir.xDir, xyDir.yDir, xyDir.xDir, xyDir.yDir);
        }
    }
}
