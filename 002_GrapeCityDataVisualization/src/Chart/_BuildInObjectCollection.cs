/*
 * Builds an ordered list of chart objects by combining a stored list of built-in objects with
 * plugins of one type taken from a supplied PluginCollection and then from
 * PluginCollection.defaultPluginCollection. A subclass supplies `_convert` to turn each plugin
 * into T. Only plugin options whose type matches the stored type are used; their names decide
 * which option-bound plugins are pulled in. Each object is wrapped in a `_BuildInObjectInfo` that
 * records its position, priority and matching option. The list is then sorted by priority, then by
 * the order of the options, then by position.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BuildInObjectCollection<T> where T : IQueryInterface
    {
        /// <summary>
        /// Objects given at construction; they take the first positions, ahead of any plugin added
        /// below.
        /// </summary>
        readonly List<T> _fObjects;
        readonly string _fType;

        /// <summary>
        /// Subclasses turn a plugin into T; a null result means the plugin is skipped.
        /// </summary>
        protected abstract T _convert(IPlugin plugin);

        public _BuildInObjectCollection(List<T> objects, string type)
        {
            this._fObjects = objects;
            this._fType = type;
        }

        protected List<_BuildInObjectInfo<T>> _objects(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            return this._objects(this._fObjects, pluginCollection, pluginOptions, this._fType);
        }

        private List<_BuildInObjectInfo<T>> _objects(List<T> objects, PluginCollection pluginCollection, List<IConfigPluginOption> pluginOptions, string type)
        {
            var lPluginOptions = new List<IConfigPluginOption>();
            // Pushes below go to this slice() result, and indexes recorded later refer to its
            // order.
            objects = objects.slice();

            if (pluginOptions != null)
            {
                // Null options and options of other types are dropped, so only options for this
                // collection's type can match a plugin or pull one in.
                lPluginOptions = pluginOptions.filter(option => option != null && option.type == type);
            }

            // A null option name is mapped to the empty string before the name check in
            // `_pluginsFromConstructors`.
            List<string> lNames = lPluginOptions.map(option=> option.name == null || option.name == "" ? "" : option.name);

            // Plugins from the caller's collection are added before the default collection's. The
            // indexOf check keeps a plugin that is already present in its earlier position.
            foreach (var lPlugin in this._pluginsFromConstructors(pluginCollection, type, lNames))
            {
                if(objects.indexOf(lPlugin) < 0)
                {
                    objects.push(lPlugin);
                }
            }

            foreach(var lPlugin in this._pluginsFromConstructors(PluginCollection.defaultPluginCollection, type, lNames))
            {
                if(objects.indexOf(lPlugin) < 0)
                {
                    objects.push(lPlugin);
                }
            }

            var lInfos = new List<_BuildInObjectInfo<T>>();

            for (int i = 0; i < objects.Count; i++)
            {
                var lObject = objects.get(i);
                if (lObject is IPlugin)
                {
                    var lPlugin = lObject as IPlugin;
                    var lPriority = lPlugin.priority;

                    bool bInsert = false;
                    // The first option whose name equals the plugin name wins. Its position j
                    // becomes optionIndex, so options listed earlier sort first when priorities
                    // tie.
                    if (lPluginOptions.Count > 0)
                    {
                        for (int j = 0; j < lPluginOptions.Count; j++)
                        {
                            if (lPluginOptions.get(j).name == lPlugin.name)
                            {
                                lInfos.push(new _BuildInObjectInfo<T>(lObject, i, lPriority, j, lPluginOptions.get(j)));
                                bInsert = true;
                                break;
                            }
                        }
                    }

                    if (!bInsert)
                    {
                        // Plugins without a matching option get 0x7fff as their option index. At
                        // equal priority they therefore sort after plugins that matched an option
                        // at any position below that value.
                        lInfos.push(new _BuildInObjectInfo<T>(lObject, i, lPriority, 0x7fff, null));
                    }
                }
                else
                {
                    // Non-plugin objects get 0x7fff as their priority. For example, next to a
                    // plugin with priority 10, b.priority - a.priority puts the non-plugin first.
                    lInfos.push(new _BuildInObjectInfo<T>(lObject, i, 0x7fff, 0x7fff, null));
                }
            }

            // Higher priority comes first, then lower option index, then lower original index. Two
            // plugins both at priority 5, with option indexes 0 and 3, keep the order 0, 3.
            lInfos.sort((a, b) =>
            {
                if (a.priority != b.priority)
                {
                    return b.priority - a.priority;
                }
                if (a.optionIndex != b.optionIndex)
                {
                    return a.optionIndex - b.optionIndex;
                }
                return a.index - b.index;
            });

            return lInfos;
        }

        private List<T> _pluginsFromConstructors(PluginCollection pluginCollection, string type, List<string> names)
        {
            var lPlugins = new List<T>();

            if (pluginCollection == null)
            {
                return lPlugins;
            }

            foreach (var lModel in pluginCollection._pluginModelsFromType(type))
            {
                // Models flagged `_withoutOption` are always taken. Any other model is taken only
                // when some option of this type names it.
                if (!lModel._withoutOption && names.indexOf(lModel._plugin.name) < 0)
                {
                    continue;
                }

                var lPlugin = this._convert(lModel._plugin);
                if (lPlugin == null)
                {
                    continue;
                }

                lPlugins.push(lPlugin);
            }

            return lPlugins;
        }
    }

    /// <summary>
    /// One sortable entry: the object, its position in the merged list, its priority, the index of
    /// its matching option and that option, or null when none matched.
    /// </summary>
    public class _BuildInObjectInfo<T>
    {
        public _BuildInObjectInfo(T item, double index, double priority, double specified, IConfigPluginOption option)
        {
            this.item = item;
            this.index = index;
            this.priority = priority;
            this.optionIndex = specified;
            this.option = option;
        }

        public T item { get; set; }
        public double index { get; set; }
        public double priority { get; set; }
        public double optionIndex { get; set; }
        public IConfigPluginOption option { get; set; }
    }
}
