/*
 * Holds the builders that plugins supply for trendline expression text style policies, and picks
 * the policy to use. One shared instance is made on first request, with an empty list and the
 * plugin type name. _convert keeps only plugins that implement the builder interface.
 * _trendlineExpressionTextStylePolicy asks the builders found for the given options in turn and
 * falls back to the default policy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTrendlineExpressionTextStylePolicyBuilderCollection : _BuildInObjectCollection<ITrendlineExpressionTextStylePolicyBuilder>
    {
        private static _BuildInTrendlineExpressionTextStylePolicyBuilderCollection _defaultBuildInTrendlineExpressionTextStylePolicyBuilderCollection_;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTrendlineExpressionTextStylePolicyBuilderCollection _defaultBuildInTrendlineExpressionTextStylePolicyBuilders()
        {
            if (_defaultBuildInTrendlineExpressionTextStylePolicyBuilderCollection_ == null)
            {
                _defaultBuildInTrendlineExpressionTextStylePolicyBuilderCollection_ = new _BuildInTrendlineExpressionTextStylePolicyBuilderCollection(new List<ITrendlineExpressionTextStylePolicyBuilder>(), _BuildInTrendlineExpressionTextStylePolicyBuilderCollection._pluginType);
            }
            return _defaultBuildInTrendlineExpressionTextStylePolicyBuilderCollection_;
        }

        /// <summary>
        /// Plugin type name passed to the base class when the shared instance is created.
        /// </summary>
        public const string _pluginType = "TrendlineExpressionTextStylePolicyBuilder";

        public _BuildInTrendlineExpressionTextStylePolicyBuilderCollection(List<ITrendlineExpressionTextStylePolicyBuilder> objects, string type)
            : base(objects, type)
        {
        }

        //重写
        protected override ITrendlineExpressionTextStylePolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins of any other kind map to null.
            return (plugin is ITrendlineExpressionTextStylePolicyBuilder) ? (ITrendlineExpressionTextStylePolicyBuilder)plugin : null;
        }

        public ITrendlineExpressionTextStylePolicy _trendlineExpressionTextStylePolicy(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // The first builder that returns a non-null policy wins, so the order from _objects
            // decides. If there are no builders, or all return null, the shared default policy is
            // used.
            foreach (var _object in this._objects(pluginOptions, pluginCollection))
            {
                var builder = _object.item;
                var policy = builder._buildTrendlineExpressionTextStylePolicy();
                if (policy != null)
                {
                    return policy;
                }
            }
            return _DefaultTrendlineExpressionTextStylePolicy._defaultTrendlineExpressionTextStylePolicy;
        }
    }
}
