/*
 * Supplies the tree map auto-contrast text style policy to the chart's plugin system. Callers find
 * the plugin through queryInterface under either of its two accepted names, then call
 * _buildDataLabelTextStylePolicy for each data label; only tree map labels receive a policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin : IDataLabelTextStylePolicyBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance, so callers need not construct their own plugin.
        /// </summary>
        public static readonly BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin defaultPlugin = new BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin();

        /// <summary>
        /// Name, type and priority have private setters and are assigned only here, so they stay
        /// fixed for the life of the object.
        /// </summary>
        public BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin()
        {
            name = "_BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin";
            type = "PLUGIN_TYPE";
            priority = 0;
        }

        /// <summary>
        /// Returns a new policy for every tree map label view, and null for any other label view.
        /// </summary>
        public IDataLabelTextStylePolicy _buildDataLabelTextStylePolicy(IDataLabelView dataLabel)
        {
            if (dataLabel is ITreeMapLabelView)
                return new _BelrovanTreeMapAutoContrastDataLabelTextStylePolicy();

            return null;
        }

        private string name_storage;
        public string name
        {
            get { return this.name_storage; }
            private set { this.name_storage = value; }
        }

        private string type_storage;
        public string type
        {
            get { return this.type_storage; }
            private set { this.type_storage = value; }
        }

        private double priority_storage;
        public double priority
        {
            get { return this.priority_storage; }
            private set { this.priority_storage = value; }
        }

        /// <summary>
        /// Answers with this object for exactly two interface names and with null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "_IDataLabelTextStylePolicyPluginInner" || name == "PLUGIN_INTERFACE")
                return this;
            return null;
        }
    }
}
