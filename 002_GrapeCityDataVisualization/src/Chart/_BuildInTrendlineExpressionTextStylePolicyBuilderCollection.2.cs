/*
 * Holds the registered plugin builders for trendline expression text style policies and picks the
 * policy to use. A shared instance is created lazily under a lock. _convert keeps only plugins
 * that implement the builder interface, and _trendlineExpressionTextStylePolicy asks the builders
 * selected from the plugin options in turn, falling back to the default policy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     */
    public class _BuildInTrendlineExpressionTextStylePolicyBuilderCollection : _BuildInObjectCollection<ITrendlineExpressionTextStylePolicyBuilder>
    {
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTrendlineExpressionTextStylePolicyBuilderCollection _defaultBuildInTrendlineExpressionTextStylePolicyBuilders()
        {
            if (_defaultTrendlineExpressionTextStylePolicyBuilders == null)
            {
                _defaultTrendlineExpressionTextStylePolicyBuilders = new _BuildInTrendlineExpressionTextStylePolicyBuilderCollection(
                    new List<ITrendlineExpressionTextStylePolicyBuilder>(),
                    "TrendlineExpressionTextStylePolicyBuilder");
            }
            return _defaultTrendlineExpressionTextStylePolicyBuilders;
        }

        static _BuildInTrendlineExpressionTextStylePolicyBuilderCollection _defaultTrendlineExpressionTextStylePolicyBuilders;
        public const string _pluginType = "TrendlineExpressionTextStylePolicyBuilder";

        public _BuildInTrendlineExpressionTextStylePolicyBuilderCollection(List<ITrendlineExpressionTextStylePolicyBuilder> objects, string type)
        : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins of any other kind map to null.
        /// </summary>
        protected override ITrendlineExpressionTextStylePolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ITrendlineExpressionTextStylePolicyBuilder)
            {
                return plugin as ITrendlineExpressionTextStylePolicyBuilder;
            }
            return null;
        }

        public ITrendlineExpressionTextStylePolicy _trendlineExpressionTextStylePolicy(
            List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection)
        {
            // The first builder that returns a non-null policy wins, and later builders are not
            // asked.
            foreach (var objInfo in this._objects(pluginOptions, pluginCollection))
            {
                var trendlineExpressionTextStylePolicy = objInfo.item._buildTrendlineExpressionTextStylePolicy();
                if (trendlineExpressionTextStylePolicy != null)
                {
                    return trendlineExpressionTextStylePolicy;
                }
            }

            // Used when no builder is listed or every builder returns null.
            return DefaultTrendlineExpressionTextStylePolicy._defaultTrendlineExpressionTextStylePolicy;
        }
    }
}
