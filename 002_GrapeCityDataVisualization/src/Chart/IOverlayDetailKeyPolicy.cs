/*
 * Keeps one shared collection of overlay detail key policy builders and picks a policy from it.
 * The first builder, in the order _objects yields them for the given plugin options, whose build
 * returns non-null wins. If none does, the default builder supplies the policy. Only plugins that
 * implement the builder interface count as builders.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BuildInOverlayDetailKeyPolicyBuilderCollection : _BuildInObjectCollection<IOverlayDetailKeyPolicyBuilder>
    {
        private static _BuildInOverlayDetailKeyPolicyBuilderCollection _instance;

        public const string _pluginType = "Compatible";

        public static _BuildInOverlayDetailKeyPolicyBuilderCollection _buildInOverlayDetailKeys()
        {
            // Locking on the type object makes concurrent first calls create only one instance;
            // the instance starts with an empty list and the "Compatible" plugin type.
            lock (typeof(_BuildInOverlayDetailKeyPolicyBuilderCollection))
            {
                if (_instance == null)
                {
                    _instance = new _BuildInOverlayDetailKeyPolicyBuilderCollection(new List<IOverlayDetailKeyPolicyBuilder>(), "Compatible");
                }
            }
            return _instance;
        }

        public _BuildInOverlayDetailKeyPolicyBuilderCollection(List<IOverlayDetailKeyPolicyBuilder> extractors, string pluginType) : base(extractors, pluginType)
        {

        }

        protected override IOverlayDetailKeyPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IOverlayDetailKeyPolicyBuilder)
            {
                return (IOverlayDetailKeyPolicyBuilder)plugin;
            }
            return null;
        }

        public IOverlayDetailKeyPolicy _overlayDetailKey(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var o in this._objects(pluginOptions, pluginCollection))
            {
                var n = o.item._buildOverlayDetailKeyPolicy();
                if (n != null)
                {
                    return n;
                }
            }

            // Reached when there are no builders or every builder returned null.
            return _DefaultOverlayDetailKeyPolicyBuilder._overlayDetailKeyPolicyBuilder._buildOverlayDetailKeyPolicy();
        }
    }
}
