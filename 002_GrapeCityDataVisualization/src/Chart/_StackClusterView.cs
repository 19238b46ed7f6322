/*
 * Represents one stack cluster: the point views of a plot that share an x value index. Its
 * aggregates come from the visible points only. The point list is fixed at construction, but every
 * query filters it by visibility again, so results follow the points' current visibility. Top and
 * bottom compare display values, while the sum uses the points' own values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using System.Collections.Generic;

    public class _StackClusterView : IStackClusterView
    {
        private readonly ICartesianPlotView _plotViewField;
        private readonly List<ICartesianPointView> _cluster;

        public _StackClusterView(ICartesianPlotView plotview, List<ICartesianPointView> cluster)
        {
            this._plotViewField = plotview;
            this._cluster = cluster;
        }

        public bool _visible()
        {
            return _cluster.some(point => point._isVisible());
        }

        public ICartesianPlotView _plotView()
        {
            return this._plotViewField;
        }

        public List<ICartesianPointView> _points()
        {
            return _cluster.filter(point => point._isVisible());
        }

        /// <summary>
        /// Picks the visible point with the largest display value. Because of &gt;=, a later point
        /// wins a tie. It reads the first visible point, so the cluster needs at least one.
        /// </summary>
        public ICartesianPointView _top()
        {
            var points = _points();
            double value;
            var topValue = _getStackChartYValue(points.get(0));
            var top = points.get(0);
            foreach (var point in _points())
            {
                value = _getStackChartYValue(point);
                if (value >= topValue)
                {
                    top = point;
                    topValue = value;
                }
            }

            return top;
        }

        /// <summary>
        /// Picks the visible point with the smallest display value. With a strict &lt;, the
        /// earliest point wins a tie.
        /// </summary>
        public ICartesianPointView _bottom()
        {
            var points = _points();
            double value;
            var bottomValue = _getStackChartYValue(points.get(0));
            var bottom = points.get(0);
            foreach (var point in _points())
            {
                value = _getStackChartYValue(point);
                if (value < bottomValue)
                {
                    bottom = point;
                    bottomValue = value;
                }
            }

            return bottom;
        }

        /// <summary>
        /// Null values add 0, so values 3, null and -1 sum to 2. With no visible points the sum is
        /// 0.
        /// </summary>
        public double _sum()
        {
            double sum = 0;
            foreach (var point in _points())
            {
                var value = point._value();
                sum = sum + (value != null ? value.Value : 0);
            }

            return sum;
        }

        /// <summary>
        /// A point without a display value counts as 0.
        /// </summary>
        public static double _getStackChartYValue(ICartesianPointView pointView)
        {
            var yValueObj = pointView._getDisplayValue();
            var hasValue = yValueObj != null;
            if (hasValue)
            {
                return (double)yValueObj.value;
            }

            return 0;
        }
    }
}
