/*
 * Builds a point space policy only for tree map plot views and for bar cartesian plot views that
 * report themselves as pie, and returns null for every other plot view. The plugin registers with
 * a fixed name, the built-in point space policy plugin type and priority 0. The policy gets its
 * arguments from the plugin option. They are passed through when they already have the typed
 * argument interface, and otherwise they are wrapped from their raw option value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANPointSpacePolicyPlugin : IPointSpacePolicyBuilder, IQueryInterface, IPlugin
    {
        private string _name;
        public string name
        {
            get { return _name; }
            private set { _name = value; }
        }

        private string _type;
        public string type
        {
            get { return _type; }
            private set { _type = value; }
        }

        private double _priority;
        public double priority
        {
            get { return _priority; }
            private set { _priority = value; }
        }

        /// <summary>
        /// Shared instance, so callers don't need to build their own default plugin.
        /// </summary>
        public static readonly BELROVANPointSpacePolicyPlugin _defaultPlugin = new BELROVANPointSpacePolicyPlugin();
        public BELROVANPointSpacePolicyPlugin()
        {
            name = "PointSpacePolicyPlugin";
            type = _BuildInPointSpacePolicyBuilderCollection._pluginType;
            priority = 0;
        }

        public IPointSpacePolicy _buildPointSpacePolicy(IPlotView plotView, IConfigPluginOption option)
        {
            if (plotView is IHierarchicalPlotView && (plotView as IHierarchicalPlotView) is ITreeMapPlotView)
            {
                return new _BELROVANPointSpacePolicy(_getArguments(option));
            }
            if (plotView is IBarCartesianPlotView && (plotView as IBarCartesianPlotView)._isPie())
            {
                return new _BELROVANPointSpacePolicy(_getArguments(option));
            }

            // Null tells the caller that this builder does not handle the plot view.
            return null;
        }

        private IPointSpacePolicyPluginArgumentsOption _getArguments(IConfigPluginOption pluginOption)
        {
            // A missing option or missing arguments gives null, and the policy is then built with
            // null arguments.
            if (pluginOption != null && pluginOption.arguments != null)
            {
                IOption option = pluginOption.arguments;
                if (option is IPointSpacePolicyPluginArgumentsOption)
                {
                    return option as IPointSpacePolicyPluginArgumentsOption;
                }
                // The strict mode is null when the arguments do not implement IOptionStrictMode.
                return new _PointSpacePolicyPluginArgumentsOption(option.option(), (option as IOptionStrictMode)?._strictMode);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Matches the exact, case-sensitive interface names. Any other name gives null.
            if (name == "IPointSpacePolicyBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }
    }
}
