// Copies kept out of the build, moved unchanged from Plugin.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript.Exceptions;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Keeps plugins in registration order and looks them up by type and name.
    /// </summary>
    public class PluginCollection
    {
        public const string defaultPluginName = "Default";
        public PluginCollection()
        {
            _models = new List<IPluginModel>();
        }

        private readonly List<IPluginModel> _models;

        /// <summary>
        /// Shared instance; each new PluginCollection starts empty and separate from it.
        /// </summary>
        public static readonly PluginCollection defaultPluginCollection = new PluginCollection();

        /// <summary>
        /// Throws PluginError when the plugin, its type or its name is null, checked in that order.
        /// A plugin already present, as found by indexOf over the stored plugins, is not added
        /// again. withoutOption goes to _toNonNullBoolean with true as the fallback.
        /// </summary>
        public void register(IPlugin plugin, bool? withoutOption = default(bool?))
        {
            if (plugin == null)
                throw new PluginError(ErrorCode.DefinitionArgumentInvalid);
            if (plugin.type == null)
                throw new PluginError(ErrorCode.DefinitionTypeInvalid);
            if (plugin.name == null)
                throw new PluginError(ErrorCode.DefinitionNameInvalid);
            if (_models.map((a) => a._plugin).indexOf(plugin) < 0)
                _models.push(new PluginModel(plugin, _Utility._toNonNullBoolean(withoutOption, true)));
        }

        /// <summary>
        /// A null plugin throws; a plugin not in the list is ignored.
        /// </summary>
        public void unregister(IPlugin plugin)
        {
            if (plugin == null)
                throw new PluginError(ErrorCode.DefinitionArgumentInvalid);
            int index = _models.map((a) => a._plugin).indexOf(plugin);
            if (index >= 0)
                _models.splice(index, 1);
        }

        /// <summary>
        /// Returns a new list of plugins matching type and name exactly, possibly empty. A null
        /// name means defaultPluginName, so a lookup without a name finds only plugins named
        /// "Default".
        /// </summary>
        public List<IPlugin> plugin(string type, string name = null)
        {
            if (name == null)
                name = defaultPluginName;
            List<IPlugin> list = new List<IPlugin>();
            foreach (IPluginModel model in _models)
            {
                if (model._plugin.type == type)
                {
                    if (model._plugin.name == name)
                        list.push(model._plugin);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the models of the given type under any name, in registration order.
        /// </summary>
        public List<IPluginModel> _pluginModelsFromType(string type)
        {
            List<IPluginModel> list = new List<IPluginModel>();
            foreach (IPluginModel model in _models)
            {
                if (model._plugin.type == type)
                    list.push(model);
            }

            return list;
        }
    }
}
