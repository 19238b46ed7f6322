/*
 * Keeps one shared, lazily created collection of overlay trendline expression plugins and asks
 * them in turn to build the label view for a trendline's expressions, returning the first result
 * any plugin produces.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInOverlayTrendlineExpressionPluginCollection : _BuildInObjectCollection<IOverlayTrendlineExpressionPlugin>
    {
        private static _BuildInOverlayTrendlineExpressionPluginCollection _instance;
        public const string _pluginType = "OverlayTrendlineExpression";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance, which starts with an empty list under the plugin type name.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInOverlayTrendlineExpressionPluginCollection _defaultBuildInOverlayTrendlineExpressionPlugins()
        {
            if (_instance == null)
            {
                _instance = new _BuildInOverlayTrendlineExpressionPluginCollection(new List<IOverlayTrendlineExpressionPlugin>(), _pluginType);
            }
            return _instance;
        }

        public _BuildInOverlayTrendlineExpressionPluginCollection(List<IOverlayTrendlineExpressionPlugin> objects, string type) : base(objects, type)
        {
        }

        protected override IOverlayTrendlineExpressionPlugin _convert(IPlugin plugin)
        {
            // Returns null for any plugin that does not implement the trendline expression
            // interface.
            return (plugin is IOverlayTrendlineExpressionPlugin) ? (IOverlayTrendlineExpressionPlugin)plugin : null;
        }

        public IExpressionsLabelView _overlayTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, ITrendlineTextOption overlayTrendlineTextOption, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            // Plugins are tried in the order _objects yields them; the first non-null view wins
            // and later plugins are not called, and null comes back when none builds one.
            foreach (_BuildInObjectInfo<IOverlayTrendlineExpressionPlugin> item in _objects(pluginOptions, pluginCollection))
            {
                IExpressionsLabelView result = item.item.buildTrendlineExpression(ownerView, expressions, overlayTrendlineTextOption);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
