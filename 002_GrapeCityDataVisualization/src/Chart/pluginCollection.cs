/*
 * Registry of plugins, each wrapped in a model that carries a withoutOption flag, queried by type
 * or by type plus name. Registration rejects a missing plugin or one without a type or name, and
 * adding a plugin already present changes nothing; unregistering removes its model. A shared
 * static instance is available as defaultPluginCollection.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@ignore
    public class PluginCollection
    {
        public const string defaultPluginName = "Default";
        public static readonly PluginCollection defaultPluginCollection = new PluginCollection();
        private readonly List<IPluginModel> _pluginModels;

        public PluginCollection()
        {
            this._pluginModels = new List<IPluginModel>();
        }

        public void register(IPlugin plugin, bool? withoutOption = null)
        {
            if (plugin == null)
            {
                throw new PluginError(ErrorCode.Service_PluginMustBeSpecified);
            }

            if (plugin.type == null)
            {
                throw new PluginError(ErrorCode.Service_PluginTypeCanNotBeEmpty);
            }

            if (plugin.name == null)
            {
                throw new PluginError(ErrorCode.Service_PluginNameCanNotBeEmpty);
            }

            // The duplicate check uses indexOf on the plugins, so a plugin registered twice keeps
            // its first model and flag; withoutOption goes through _Utility._toNonNullBoolean with
            // true as the second argument before it is stored.
            if (this._pluginModels.map<IPlugin, IPluginModel>((model) => model._plugin).indexOf(plugin) < 0) {
                this._pluginModels.push(new PluginModel(plugin, _Utility._toNonNullBoolean(withoutOption, true)));
            }
        }

        public void unregister(IPlugin plugin)
        {
            if (plugin == null) {
                throw new PluginError(ErrorCode.Service_PluginMustBeSpecified);
            }
            
            var index = this._pluginModels.map<IPlugin, IPluginModel>((model) => model._plugin).indexOf(plugin);
            if (index >= 0) {
                this._pluginModels.splice(index, 1);
            }
        }

        /// <summary>
        /// A null name is treated as "Default", so plugin("X") returns only plugins of type X named
        /// "Default"; the result is a new list, empty when nothing matches.
        /// </summary>
        public List<IPlugin> plugin(string type, string name = null)
        {
            if (name == null)
            {
                name = defaultPluginName;
            }

            List<IPlugin> plugins = new List<IPlugin>();
            foreach (var element in this._pluginModels)
            {
                if (element._plugin.type == type && element._plugin.name == name)
                {
                    plugins.push(element._plugin);
                }
            }

            return plugins;
        }

        /// <summary>
        /// Unlike plugin, this ignores the name and returns whole models, so callers also see each
        /// withoutOption flag.
        /// </summary>
        public List<IPluginModel> _pluginModelsFromType(string type)
        {
            var result = new List<IPluginModel>();
            foreach (var element in this._pluginModels)
            {
                if(element._plugin.type == type)
                {
                    result.push(element);
                }
            }
            return result;
        }
    }
}
