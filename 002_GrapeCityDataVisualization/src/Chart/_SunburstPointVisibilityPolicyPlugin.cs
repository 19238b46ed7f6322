/*
 * Hides sunburst points that have no key and sit below the top level, and shows every other point.
 * It acts as its own builder, returning itself only for sunburst plot views. Lookup by query name
 * exposes it through the two point visibility policy names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointVisibilityPolicyPlugin : IPointVisibilityPolicy, IPointVisibilityPolicyBuilder, IQueryInterface, IPlugin
    {
        public _SunburstPointVisibilityPolicyPlugin()
        {
            this.name = _BuildInKeys._default.SunburstPointVisibilityPolicyPlugin;
            this.type = _BuildInPointVisibilityPolicyBuilderCollection._pluginType;
            // Priority 0 here, with the name taken from the built-in keys table.
            this.priority = 0;
        }

        //IPlugin.name
        private string _name;
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        //IPlugin.type
        private string _type;
        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        //IPlugin.priority
        private double _priority;
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        /// <summary>
        /// Only these two query names return this instance; every other name, including interface
        /// names, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return ((name == _PluginQueryNameKeys._pointVisibilityPolicyName_default
                       || name == _PluginQueryNameKeys._pointVisibilityPolicy
                       )) ? this : null;
        }

        public static readonly _SunburstPointVisibilityPolicyPlugin _defaultPlugin = new _SunburstPointVisibilityPolicyPlugin();

        /// <summary>
        /// Examples: null key at depth 2 gives false (hidden); null key at depth 1 gives true; key
        /// set at depth 3 gives true. Point views that are not sunburst views are always visible.
        /// </summary>
        public bool _shouldVisible(IPointView pointView)
        {
            ISunburstPointView sunburstPointView;

            if (!(pointView is ISunburstPointView))
            {
                return true;
            }

            sunburstPointView = (pointView as ISunburstPointView);

            // The depth test is the reverse of the treemap filter, which drops null-key points at
            // depth 1 or less.
            return sunburstPointView._key() == null && sunburstPointView._depth() > 1 ? false : true;
        }

        /// <summary>
        /// Null for any plot view that is not a sunburst view, so this policy applies to sunbursts
        /// alone.
        /// </summary>
        public IPointVisibilityPolicy _buildPointVisibilityPolicy(IPlotView plotView)
        {
            return  (plotView is IHierarchicalPlotView)
                       && (plotView is ISunburstPlotView)
                        ? this : null;
        }
    }
}
