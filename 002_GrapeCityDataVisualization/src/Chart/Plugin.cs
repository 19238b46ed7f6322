/*
 * Builds a sorted list of objects of one plugin type for a chart. It starts from the built-in
 * objects given at construction, then adds objects converted from plugins of the given collection
 * and then of the default collection, skipping any object already present. A plugin is taken only
 * if it is flagged to run without an option or a config option of the same type names it. Each
 * object is wrapped with its position, priority and matching option, then sorted by those values.
 * PluginModel supplies the plugin and that flag, and PluginError reports plugin failures.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BuildInObjectCollection<T> where T : class, IQueryInterface
    {
        private readonly List<T> _builtInObjects;
        private readonly string _type;
        /// <summary>
        /// Turns a plugin into T; a null result drops that plugin in pluginObjects.
        /// </summary>
        protected abstract T _convert(IPlugin plugin);

        public _BuildInObjectCollection(List<T> objects, string type)
        {
            _builtInObjects = objects;
            _type = type;
        }

        protected List<_BuildInObjectInfo<T>> _objects(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            return builtInObjects(_builtInObjects, pluginCollection, pluginOptions, this._type);
        }

        /// <summary>
        /// Gives null when no option matched, as for entries whose optionIndex is -1.
        /// </summary>
        protected IOption _findArguments(IConfigPluginOption option)
        {
            return option != null
                ? option.arguments
                : null;
        }

        private List<_BuildInObjectInfo<T>> builtInObjects(List<T> builtInObjects, PluginCollection pluginCollection, List<IConfigPluginOption> pluginOptions, string type)
        {
            builtInObjects = builtInObjects.slice();
            List<IConfigPluginOption> typedOptions = new List<IConfigPluginOption>();
            if (pluginOptions != null)
            {
                // Keeps only options whose type equals this collection's type; null entries are
                // dropped.
                typedOptions = pluginOptions.filter((option) =>
                {
                    return option != null
                    ? option.type == type
                    : false;
                });
            }

            // A null name becomes "", which still takes a slot so names lines up with
            // typedOptions.
            var names = typedOptions.map((option) =>
            {
                return (option.name != null && option.name != "")
                    ? option.name
                    : "";
            });

            // The given collection is read before the default one, so an object found in both
            // keeps its earlier position.
            foreach (T object_ in this.pluginObjects(pluginCollection, type, names))
            {
                if (builtInObjects.indexOf(object_) < 0)
                    builtInObjects.push(object_);
            }

            foreach (T object_ in this.pluginObjects(PluginCollection.defaultPluginCollection, type, names))
            {
                if (builtInObjects.indexOf(object_) < 0)
                    builtInObjects.push(object_);
            }

            var list = new List<_BuildInObjectInfo<T>>();
            for (var index = 0; index < builtInObjects.Count; ++index)
            {
                T object_ = builtInObjects.get(index);
                // A plugin takes its own priority and, if a typed option carries its name, the
                // index and option of the first such match. Any other object gets priority -1.
                if (object_ is IPlugin)
                {
                    IPlugin plugin_ = (IPlugin)object_;
                    var priority = plugin_.priority;
                    var contained = false;
                    if (typedOptions.Count > 0)
                    {
                        for (int optionIndex = 0; optionIndex < typedOptions.Count; ++optionIndex)
                        {
                            if (typedOptions.get(optionIndex).name == plugin_.name)
                            {
                                list.push(new _BuildInObjectInfo<T>(object_, index, priority, optionIndex, typedOptions.get(optionIndex)));
                                contained = true;
                                break;
                            }
                        }
                    }

                    if (!contained)
                        list.push(new _BuildInObjectInfo<T>(object_, index, priority, -1, null));
                }
                else
                    list.push(new _BuildInObjectInfo<T>(object_, index, -1, -1, null));
            }

            // Higher priority first; on ties, lower optionIndex, then lower position. For two
            // entries of priority 2 with optionIndex -1 and 0, the unmatched one sorts first,
            // since -1 - 0 is negative.
            list.sort((a, b) =>
            {
                if (a.priority != b.priority)
                    return b.priority - a.priority;
                if (a.optionIndex != b.optionIndex)
                    return a.optionIndex - b.optionIndex;
                return a.index - b.index;
            });
            return list;
        }

        private List<T> pluginObjects(PluginCollection collection, string type, List<string> names)
        {
            T object_ = default;
            List<T> list = new List<T>();
            // A null collection adds nothing, so a missing plugin collection is allowed.
            if (collection == null)
                return list;
            foreach (IPluginModel pluginModel in collection._pluginModelsFromType(type))
            {
                // A plugin is skipped unless it is flagged _withoutOption or its name appears
                // among the typed option names.
                if (!pluginModel._withoutOption && names.indexOf(pluginModel._plugin.name) < 0)
                    continue;
                object_ = _convert(pluginModel._plugin);
                if (object_ != null)
                {
                    list.push(object_);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Sort record for one candidate: index is its position in the merged list, priority its plugin
    /// priority or -1, and optionIndex the position of its matching typed option or -1.
    /// </summary>
    public class _BuildInObjectInfo<T>
    {
        private T _item;
        private double _index;
        private double _priority;
        private double _optionIndex;
        private IConfigPluginOption _option;

        public _BuildInObjectInfo(T item, double index, double priority, double specified, IConfigPluginOption option)
        {
            this.item = item;
            this._index = index;
            this._priority = priority;
            this._optionIndex = specified;
            this._option = option;
        }

        public T item
        {
            get { return _item; }
            set { _item = value; }
        }

        public double index
        {
            get { return _index; }
            set { _index = value; }
        }

        public double priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public double optionIndex
        {
            get { return _optionIndex; }
            set { _optionIndex = value; }
        }

        public IConfigPluginOption option
        {
            get { return _option; }
            set { _option = value; }
        }
    }

    /// <summary>
    /// The message always comes from the localized text for ErrorCode.PluginError, whatever
    /// errorCode is passed; errorCode and values go on to BaseError.
    /// </summary>
    public class PluginError : BaseError
    {
        public PluginError(ErrorCode errorCode, params object[] values)
                : base(ExceptionLocalization._errorMessage(ErrorCode.PluginError), errorCode, values)
        {
        }
    }
}

/// <summary>
/// Pairs a plugin with a flag that lets it be picked even when no config option names it. Both
/// values are set once in the constructor, since the setters are private.
/// </summary>
class PluginModel : IPluginModel
{
    private IPlugin _plugin_tmp;
    private bool _withoutOption_tmp;
    public PluginModel(IPlugin _plugin, bool _withoutOption)
    {
        this._plugin = _plugin;
        this._withoutOption = _withoutOption;
    }


    public IPlugin _plugin
    {
        get
        {
            return this._plugin_tmp;
        }
        private set
        {
            this._plugin_tmp = value;
        }
    }

    public bool _withoutOption
    {
        get
        {
            return this._withoutOption_tmp;
        }
        private set
        {
            this._withoutOption_tmp = value;
        }
    }
}
