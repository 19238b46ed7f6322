/*
 * Decides point visibility for sunburst plots. The builder returns this instance only for plot
 * views that are both hierarchical and sunburst views. The visibility check hides only keyless
 * sunburst points below the top level. Unlike the tree map layout filter, points of any other view
 * type stay visible here rather than being dropped. queryInterface answers to two fixed names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointVisibilityPolicyPlugin : IPointVisibilityPolicy, IPointVisibilityPolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly _SunburstPointVisibilityPolicyPlugin _defaultPlugin = new _SunburstPointVisibilityPolicyPlugin();

        public _SunburstPointVisibilityPolicyPlugin()
        {
            this.name = "DataVisualization._plugin.base._sunburstPointVisibilityPolicy";
            this.type = "point.visibility.policy";
            this.priority = 0.0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// For example, a keyless point at depth 2 is hidden, while a keyless point at depth 1, or
        /// a keyed point at any depth, stays visible.
        /// </summary>
        public bool _shouldVisible(IPointView pointView)
        {
            if (pointView is ISunburstPointView target)
            {
                if (target._key() == null && target._depth() > 1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Plot views that fail either type test get null.
        /// </summary>
        public IPointVisibilityPolicy _buildPointVisibilityPolicy(IPlotView plotView)
        {
            if (plotView is IHierarchicalPlotView && plotView is ISunburstPlotView)
            {
                return this;
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "unreadable.queryInterface.sunburstVisibility.1" || name == "unreadable.queryInterface.sunburstVisibility.2")
            {
                return this;
            }
            return null;
        }
    }
}
