/*
 * Holds the process-wide collection of axis additional policies, which is created lazily and
 * empty. It lets each policy selected from the plugin options and plugin collection adjust an axis
 * view alongside its sibling views.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisAddtionalCollection : _BuildInObjectCollection<IAxisAddtionalPolicy>
    {
        private static _BuildInAxisAddtionalCollection _buildInAxisAddtionalsField;

        public const string _pluginType = "AxisAddtional";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still build
        /// one shared instance that every later call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAxisAddtionalCollection _buildInAxisAddtionals()
        {
            if (_buildInAxisAddtionalsField == null)
            {
                _buildInAxisAddtionalsField = new _BuildInAxisAddtionalCollection(
                   new List<IAxisAddtionalPolicy> { }, _pluginType
                );
            }

            return _buildInAxisAddtionalsField;
        }

        public _BuildInAxisAddtionalCollection(List<IAxisAddtionalPolicy> objects, string type) : base(objects, type)
        {
        }

        protected override IAxisAddtionalPolicy _convert(IPlugin plugin)
        {
            return (plugin is IAxisAddtionalPolicy) ? plugin as IAxisAddtionalPolicy : null;
        }

        /// <summary>
        /// Unlike the other builder collections, this applies every matched policy in turn instead
        /// of stopping at the first result. Each policy receives the option paired with it by
        /// _objects.
        /// </summary>
        public void _applyAxisViewAddtional(IAxisView axisView, List<IAxisView> axisViews, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                item.item.apply(axisView, axisViews, item.option);
            }
        }
    }
}
