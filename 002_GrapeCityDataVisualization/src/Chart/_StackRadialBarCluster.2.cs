/*
 * Gives the geometry of a stacked radial bar cluster, taken from its top or bottom visible point
 * depending on which scales are reversed. It also maps an angle and radius to a drawing
 * coordinate, either around the cluster's center or through the point whose arc covers that angle.
 * The casts to IBarRadialCartesianPointView expect every visible point to be a radial bar view,
 * and the calls through them then need at least one visible point.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{


    public class _StackRadialBarCluster : _StackClusterView, IStackRadialBarCluster, IStackClusterView
    {
        public _StackRadialBarCluster(IBarCartesianPlotView plotview, List<ICartesianPointView> cluster) : base(plotview, cluster)
        {
        }

        public IPoint _center()
        {
            return (_top() as IBarRadialCartesianPointView)._getCenter();
        }

        public double _startAngle()
        {
            // A reversed vertical scale takes the start angle from the top point; otherwise it
            // comes from the bottom point.
            return _plotView()._verticalAxisView()._scaleModel._getReversed() ? (_top() as IBarRadialCartesianPointView)._getStartAngle() : (_bottom() as IBarRadialCartesianPointView)._getStartAngle();
        }

        public double _radius()
        {
            // A reversed horizontal scale takes the outer radius from the bottom point, and
            // _innerRadius below makes the opposite choice.
            return _plotView()._horizontalAxisView()._scaleModel._getReversed() ? (_bottom() as IBarRadialCartesianPointView)._getRadius() : (_top() as IBarRadialCartesianPointView)._getRadius();
        }

        public double _innerRadius()
        {
            return _plotView()._horizontalAxisView()._scaleModel._getReversed() ? (_top() as IBarRadialCartesianPointView)._getInnerRadius() : (_bottom() as IBarRadialCartesianPointView)._getInnerRadius();
        }

        /// <summary>
        /// With swapped axes, the top point's sweep alone is the cluster's sweep. Otherwise the
        /// sweeps are added, so visible sweeps of 0.5 and 0.3 give 0.8.
        /// </summary>
        public double _sweep()
        {
            if (_plotView()._isSwapedAxes())
            {
                return (_top() as IBarRadialCartesianPointView)._getSweepAngle();
            }
            double value = 0.0;
            foreach (ICartesianPointView pointView in _points())
            {
                value += (pointView as IBarRadialCartesianPointView)._getSweepAngle();
            }
            return value;
        }

        public IPoint _getPointCoordOnStackRadialBarCluster(double pointAngle, double pointRadius)
        {
            IPoint result = null;
            // A zero radius is replaced by 0.0001 before either mapping below uses it.
            if (pointRadius == 0)
            {
                pointRadius = 0.0001;
            }
            // Without a point space policy, this converts polar to cartesian around the top
            // point's center. For example, center (100, 100), angle 0 and radius 50 give (150,
            // 100). With a policy, the point covering the angle maps the coordinate, and no match
            // returns null.
            if (((_plotView() as IBarCartesianPlotView)._getPointSpacePolicy()) == null)
            {
                IPoint center = _center();
                result = DrawingFactory.buildPoint(center.x + GrapeCity.DataVisualization.TypeScript.Math.cos(pointAngle) * pointRadius, center.y + GrapeCity.DataVisualization.TypeScript.Math.sin(pointAngle) * pointRadius);
            }
            else
            {
                IBarRadialCartesianPointView view = _findPointViewAtAngle(pointAngle);
                if (view != null)
                {
                    return view._getPointCoordOnDonutShape(pointAngle, pointRadius);
                }
            }
            return result;
        }

        /// <summary>
        /// Both ends of each arc are inclusive, and the first match in point order wins. For
        /// example, start 1.0 with sweep 0.5 matches any angle from 1.0 to 1.5. Points that are not
        /// radial bar views are skipped.
        /// </summary>
        private IBarRadialCartesianPointView _findPointViewAtAngle(double angle)
        {
            foreach (var item in _points())
            {
                if (!(item is IBarRadialCartesianPointView ii))
                {
                    continue;
                }
                double iiStartAngle = ii._getStartAngle();
                double iiEndAngle = ii._getStartAngle() + ii._getSweepAngle();
                if (!(iiStartAngle <= angle))
                {
                    continue;
                }
                if (!(angle <= iiEndAngle))
                {
                    continue;
                }
                return ii;
            }

            return null;
        }

    }
}
