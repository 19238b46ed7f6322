/*
 * Decides which sunburst point views take part in layout and how much each one weighs. A point is
 * kept only when it is a sunburst view with a non-null key, a depth of at most 1 and a positive
 * summary value, and its layout weight is that same summary value. The builder hands back this
 * object as the layout policy for sunburst plot views. queryInterface returns the same object for
 * each of its three capability names.
 */
namespace GrapeCity.DataVisualization.Chart {

    public class ExcelSunburstPointViewLayoutPlugin: IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        public ExcelSunburstPointViewLayoutPlugin()
        {
            name = "excelSunburst";
            type = "excelSunburst";
            priority = 1;
        }

        public string name
        {
            get => _name;
            private set => _name = value;
        }

        public string type
        {
            get => _type;
            private set => _type = value;
        }

        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Returning true marks the view for filtering. For example, a depth of 2, or a summary
        /// value of 0 or -3, is filtered, while depth 0 or 1 with a value of 5 passes. Views that
        /// are not sunburst views are always filtered.
        /// </summary>
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var view = pointView as ISunburstPointView;

                if (view._key() == null)
                {
                    return true;
                }

                if (view._depth() > 1)
                {
                    return true;
                }

                if (_getValue(view) <= 0)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Views that are not sunburst views weigh 0, so they add nothing to layout totals.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var view = pointView as ISunburstPointView;

                return _getValue(view);
            }

            return 0;
        }

        private double _getValue(ISunburstPointView pointView)
        {
            return pointView._getDataSummaryValue();
        }

        /// <summary>
        /// Returns this only when the plot view implements both the hierarchical and the sunburst
        /// interfaces; every other plot view gets null.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is IHierarchicalPlotView)
            {
                if (plotView is ISunburstPlotView)
                {
                    return this;
                }
            }

            return null;
        }

        /// <summary>
        /// Unknown names return null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "pointViewLayoutPolicy")
            {
                return this;
            }

            if (name == "plotBuilder")
            {
                return this;
            }

            if (name == "plugin")
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// A shared instance whose name, type and priority are fixed by the constructor, since
        /// their setters are private.
        /// </summary>
        public static readonly ExcelSunburstPointViewLayoutPlugin defaultPlugin = new ExcelSunburstPointViewLayoutPlugin();
    }
}
