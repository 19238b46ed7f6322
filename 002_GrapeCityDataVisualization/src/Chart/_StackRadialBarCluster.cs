/*
 * Gives a stacked radial or polygonal bar cluster its sector geometry for label placement. Each
 * measure is read from the top or bottom visible point, chosen by axis reversal, or is summed over
 * the visible points. Every visible point must be a radial bar point view for the casts to yield
 * an object. _getPointCoordOnStackRadialBarCluster turns an angle and a radius into a position. It
 * does this either through the point whose sector holds the angle or by polar projection around
 * the center.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Drawing;
    using GrapeCity.DataVisualization.Infra.Common;
    using GrapeCity.DataVisualization.TypeScript;
    using System;
    using System.Collections.Generic;

    public class _StackRadialBarCluster : _StackClusterView, IStackRadialBarCluster
    {
        public _StackRadialBarCluster(IBarCartesianPlotView plotview, List<ICartesianPointView> cluster) : base(plotview, cluster) { }

        public IPoint _center()
        {
            return (_top() as IBarRadialCartesianPointView)._getCenter();
        }

        public double _startAngle()
        {
            if (_plotView()._verticalAxisView()._scaleModel._getReversed())
            {
                return (_top() as IBarRadialCartesianPointView)._getStartAngle();
            }

            return (_bottom() as IBarRadialCartesianPointView)._getStartAngle();
        }

        /// <summary>
        /// Reversing the horizontal axis swaps roles: the outer radius then comes from the bottom
        /// point, and the inner radius comes from the top point.
        /// </summary>
        public double _radius()
        {
            if (_plotView()._horizontalAxisView()._scaleModel._getReversed())
            {
                return (_bottom() as IBarRadialCartesianPointView)._getRadius();
            }

            return (_top() as IBarRadialCartesianPointView)._getRadius();
        }

        public double _innerRadius()
        {
            if (_plotView()._horizontalAxisView()._scaleModel._getReversed())
            {
                return (_top() as IBarRadialCartesianPointView)._getInnerRadius();
            }

            return (_bottom() as IBarRadialCartesianPointView)._getInnerRadius();
        }

        /// <summary>
        /// With swapped axes, the top point's sweep is used. Otherwise the visible points' sweeps
        /// add up, so sweeps of 0.2 and 0.3 give 0.5.
        /// </summary>
        public double _sweep()
        {
            var plotView = _plotView();
            var swapAxes = plotView._getSwapAxes();
            if (swapAxes)
            {
                return (_top() as IBarRadialCartesianPointView)._getSweepAngle();
            }

            double sweep = 0;
            foreach (var point in _points())
            {
                var radialPoint = point as IBarRadialCartesianPointView;
                sweep = sweep + radialPoint._getSweepAngle();
            }

            return sweep;
        }

        public IPoint _getPointCoordOnStackRadialBarCluster(double pointAngle, double pointRadius)
        {
            IPoint point = null;
            // A zero radius is replaced by half the default donut radius plus 10.
            if (pointRadius == 0)
            {
                pointRadius = ApplicationConstants.kDefaultDonutRadius / 2 + 10;
            }

            var hasPointSpacePolicy = ((IBarCartesianPlotView)_plotView())._getPointSpacePolicy() != null;
            if (hasPointSpacePolicy)
            {
                var pointView = this.findPointViewByAngle(pointAngle);
                var hasPointView = pointView != null;
                if (hasPointView)
                {
                    point = pointView._getPointCoordOnDonutShape(pointAngle, pointRadius);
                }
            }
            else
            {
                // For example, center (100, 100), angle 0 and radius 50 give (150, 100).
                var center = _center();
                point = DrawingFactory.buildPoint(
                    center.x + TypeScript.Math.cos(pointAngle) * pointRadius,
                    center.y + TypeScript.Math.sin(pointAngle) * pointRadius
                );
            }

            return point;
        }

        /// <summary>
        /// Returns the first visible point whose range, from its start angle to start plus sweep,
        /// contains the angle, with both ends included. A boundary shared by two points therefore
        /// goes to the earlier one. It returns null when nothing matches, which leaves the caller's
        /// result null.
        /// </summary>
        private IBarRadialCartesianPointView findPointViewByAngle(double angle)
        {
            foreach (var point in _points())
            {
                var radialPoint = point as IBarRadialCartesianPointView;
                var start = radialPoint._getStartAngle();
                var end = radialPoint._getStartAngle() + radialPoint._getSweepAngle();
                if (start <= angle)
                {
                    if (angle <= end)
                    {
                        return radialPoint;
                    }
                }
            }

            return null;
        }
    }
}
