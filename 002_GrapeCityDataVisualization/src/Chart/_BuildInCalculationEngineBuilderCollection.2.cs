/*
 * Holds the process-wide registry of calculation engine builders and asks them, in order, to
 * create an engine. The shared instance is created once, empty and tagged with the
 * "CalculationEngine" plugin type. _convert keeps only plugins that implement
 * ICalculationEngineBuilder, and _calculationEngine walks the builders that the base class yields
 * for the given options and plugins.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BuildInCalculationEngineBuilderCollection : _BuildInObjectCollection<ICalculationEngineBuilder>
    {
        private static _BuildInCalculationEngineBuilderCollection _defaultInst;

        public const string _pluginType = "CalculationEngine";

        /// <summary>
        /// Synchronized locks the method, so concurrent first calls still create a single shared
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCalculationEngineBuilderCollection _defaultBuildInCalculationEngineBuilders()
        {
            if (_defaultInst == null)
            {
                _defaultInst = new _BuildInCalculationEngineBuilderCollection(new System.Collections.Generic.List<ICalculationEngineBuilder>(), _pluginType);
            }
            return _defaultInst;
        }

        public _BuildInCalculationEngineBuilderCollection(List<ICalculationEngineBuilder> objects, string type) :
            base(objects, type)
        {
        }

        protected override ICalculationEngineBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICalculationEngineBuilder)
            {
                return (ICalculationEngineBuilder)plugin;
            }

            // Returning null drops plugins of other kinds from the builder list.
            return null;
        }

        public ICalculationEngine _calculationEngine(string type, ICalculationEngineProxy engineProxy,
        List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var info in _objects(pluginOptions, pluginCollection))
            {
                var axisMapper = info.item.buildCalculationEngine(type, engineProxy);
                // The first builder that returns a non-null engine wins and later builders are not
                // consulted; null comes back if no builder accepts the type.
                if (axisMapper != null)
                {
                    return axisMapper;
                }
            }

            return null;
        }
    }
}
