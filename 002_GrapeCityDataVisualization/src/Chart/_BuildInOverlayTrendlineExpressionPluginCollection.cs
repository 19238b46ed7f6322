/*
 * Holds the built-in plugins that build the label showing a trendline's expressions, with one
 * shared default instance. Callers take that instance from
 * _defaultBuildInOverlayTrendlineExpressionPlugins and call _overlayTrendlineExpression, which
 * asks each plugin the base class yields for the given options and collection, in turn, and
 * returns the first label produced.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInOverlayTrendlineExpressionPluginCollection : _BuildInObjectCollection<IOverlayTrendlineExpressionPlugin>
    {
        public const string _pluginType = "OverlayTrendlineExpression";

        /// <summary>
        /// Shared instance, created on the first request and reused after that.
        /// </summary>
        private static _BuildInOverlayTrendlineExpressionPluginCollection _default;
        public static _BuildInOverlayTrendlineExpressionPluginCollection _defaultBuildInOverlayTrendlineExpressionPlugins()
        {
            // Locking on the type object means concurrent first calls create only one instance;
            // the default starts with an empty plugin list.
            lock (typeof(_BuildInOverlayTrendlineExpressionPluginCollection))
            {
                if (_default == null)
                {
                    _default = new _BuildInOverlayTrendlineExpressionPluginCollection(new List<IOverlayTrendlineExpressionPlugin>(), _pluginType);
                }
            }

            return _default;
        }

        public _BuildInOverlayTrendlineExpressionPluginCollection(List<IOverlayTrendlineExpressionPlugin> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Any plugin that does not implement the trendline expression interface converts to null.
        /// </summary>
        protected override IOverlayTrendlineExpressionPlugin _convert(IPlugin plugin)
        {
            if (plugin is IOverlayTrendlineExpressionPlugin)
            {
                return plugin as IOverlayTrendlineExpressionPlugin;
            }
            return default(IOverlayTrendlineExpressionPlugin);
        }

        public IExpressionsLabelView _overlayTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, ITrendlineTextOption overlayTrendlineTextOption, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var pluginInfo in _objects(pluginOptions, pluginCollection))
            {
                var label = pluginInfo.item.buildTrendlineExpression(ownerView, expressions, overlayTrendlineTextOption);
                // A plugin that returns null is passed over; the first non-null label wins, and
                // null comes back when no plugin builds one.
                if (label != null)
                {
                    return label;
                }
            }

            return null;
        }
    }
}
