/*
 * Action that writes rule results onto an overlay item. Property names beginning "option." are set
 * on the view itself. All other names, including null, are written through the item's model proxy.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemTargetElementAction : _TargetElementAction<IOverlayItemView>
    {
        private readonly IModelProxy _proxy;

        public _OverlayItemTargetElementAction(IRuleActionOption option, IModelProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// With a null proxy the write does nothing.
        /// </summary>
        private void _setModel(string key, object value)
        {
            _proxy?.set(key, value);
        }

        protected override void _assign(IOverlayItemView target, string name, object value)
        {
            if (name != null)
            {
                // Example: "option.color" and "option.data.values.x" go to the view; "color" goes
                // to the proxy.
                if (name.startsWith("option.") || name.startsWith("option.data.values"))
                {
                    target._setRuleActionPropertyValue(name, value);
                    return;
                }
            }
            _setModel(name, value);
        }
    }
}
