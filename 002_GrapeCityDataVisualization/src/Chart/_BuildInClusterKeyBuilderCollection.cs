/*
 * Holds the cluster key builders as a lazily created static default collection, seeded with one
 * default builder. Plugins are converted to builders through _convert. _clusterKeyBuilders asks
 * the base collection for its resolved entries, optionally shaped by plugin options and a plugin
 * collection, and returns just the builder items.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInClusterKeyBuilderCollection
        : _BuildInObjectCollection<IClusterKeyBuilder>
    {
        #region constructor
        //constructor
        public _BuildInClusterKeyBuilderCollection(List<IClusterKeyBuilder> objects, string type)
            : base(objects, type)
        {
        }
        #endregion

        #region default instance
        private static _BuildInClusterKeyBuilderCollection s_clusterKeyBuilders;
        public const string _pluginType = "ClusterKeyBuilder";
        /// <summary>
        /// Synchronized on the type, so concurrent first calls create only one collection. Later
        /// calls return the cached instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInClusterKeyBuilderCollection _defaultBuildInClusterKeyBuilders()
        {
            if (_BuildInClusterKeyBuilderCollection.s_clusterKeyBuilders == null)
            {
                _BuildInClusterKeyBuilderCollection.s_clusterKeyBuilders = new _BuildInClusterKeyBuilderCollection(
                    new List<IClusterKeyBuilder>{new _DefaultClusterKeyBuilder()}, _BuildInClusterKeyBuilderCollection._pluginType);
            }
            return s_clusterKeyBuilders;
        }
        #endregion

        #region interface
        //return
        protected override IClusterKeyBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not cluster key builders map to null.
            if (plugin is IClusterKeyBuilder)
                return plugin as IClusterKeyBuilder;
            return null;
        }

        public List<IClusterKeyBuilder> _clusterKeyBuilders(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
        {
            // Both arguments default to null and are passed straight to the base collection's
            // lookup.
            var infos = this._objects(pluginOptions, pluginCollection);
            return infos.map(a => a.item);
        }
        #endregion
    }
}
