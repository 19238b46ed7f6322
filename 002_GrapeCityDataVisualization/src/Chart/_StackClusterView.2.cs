/*
 * Holds a plot view and one group of its points, and answers questions about the visible ones.
 * These cover visibility, the points with the highest and lowest stacked display value, and the
 * sum of their raw values. Each call to _points filters the list again, so results follow the
 * current visibility of the points.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StackClusterView : IStackClusterView
    {
        private readonly ICartesianPlotView _ownerPlotView;
        private readonly List<ICartesianPointView> _clusterPoints;
        public _StackClusterView(ICartesianPlotView plotview, List<ICartesianPointView> cluster)
        {
            _ownerPlotView = plotview;
            _clusterPoints = cluster;
        }
        public bool _visible()
        {
            return _clusterPoints.some(pointView => pointView._isVisible());
        }
        public ICartesianPlotView _plotView()
        {

            return _ownerPlotView;
        }
        public List<ICartesianPointView> _points()
        {
            return _clusterPoints.filter(pointView=>pointView._isVisible());
        }
        /// <summary>
        /// Requires at least one visible point, because an empty list makes pv[0] throw. The &gt;=
        /// comparison lets ties go to the last point: display values 2, 5, 5 return the third
        /// point.
        /// </summary>
        public ICartesianPointView _top()
        {

            List<ICartesianPointView> pv = _points();

            double Bottom = _getStackChartYValue(pv[0]);

            ICartesianPointView MAXPointView = pv[0];

            foreach (var item in _points())
            {
                double Top = _getStackChartYValue(item);

                if (Top >= Bottom)
                {
                    MAXPointView = item;
                    Bottom = Top;
                }

            }
            return MAXPointView;
        }

        /// <summary>
        /// The strict &lt; comparison keeps the earliest point among ties. Like _top, it needs at
        /// least one visible point.
        /// </summary>
        public ICartesianPointView _bottom()
        {
            List<ICartesianPointView> pv = _points();

            double Bottom = _getStackChartYValue(pv[0]);

            ICartesianPointView MINPointView = pv[0];

            foreach (var item in _points())
            {
                double Top = _getStackChartYValue(item);

                if (Top < Bottom)
                {
                    MINPointView = item;

                    Bottom = Top;
                }
            }

            return MINPointView;
        }
        /// <summary>
        /// Adds the points' raw values, not their stacked display values, and counts null values as
        /// zero.
        /// </summary>
        public double _sum()
        {
            double value = 0.0;
            foreach (var pointView in _points())
            {
                double? pointValue = pointView._value();
                value += pointValue == null ? 0.0 : pointValue.Value;
            }
            return value;
        }
        /// <summary>
        /// A point with no display value counts as 0.
        /// </summary>
        public static double _getStackChartYValue(ICartesianPointView pointView)
        {
            INumberStackValue itemvalue = pointView._getDisplayValue();
            return itemvalue != null ? itemvalue.value.Value : 0;
        }
    }
}
