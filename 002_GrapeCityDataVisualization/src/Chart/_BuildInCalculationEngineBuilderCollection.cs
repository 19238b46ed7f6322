/*
 * Keeps a shared, lazily created collection of calculation engine builders. It picks a calculation
 * engine by asking each builder selected from the plugin options and plugin collection in turn,
 * stopping at the first one that answers.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCalculationEngineBuilderCollection: _BuildInObjectCollection<ICalculationEngineBuilder>
    {
        private static _BuildInCalculationEngineBuilderCollection _defaultBuildInCalculationEngineBuildersField;

        public const string _pluginType = "CalculationEngine";

        /// <summary>
        /// The lock on the type makes the empty collection get created once. The field is then
        /// never reassigned, so all callers share the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCalculationEngineBuilderCollection _defaultBuildInCalculationEngineBuilders()
        {
            if (_defaultBuildInCalculationEngineBuildersField == null)
            {
                _defaultBuildInCalculationEngineBuildersField = new _BuildInCalculationEngineBuilderCollection(
                   new List<ICalculationEngineBuilder> { }, _pluginType
                );
            }

            return _defaultBuildInCalculationEngineBuildersField;
        }

        public _BuildInCalculationEngineBuilderCollection(List<ICalculationEngineBuilder> objects, string type):base(objects,type)
        {
        }

        override protected ICalculationEngineBuilder _convert(IPlugin plugin)
        {
            return (plugin is ICalculationEngineBuilder) ? plugin as ICalculationEngineBuilder : null;
        }

        /// <summary>
        /// The first builder that returns a non-null engine for the given type wins, so the order
        /// in which _objects yields entries sets precedence. If every builder declines, or none is
        /// selected, the result is null.
        /// </summary>
        public ICalculationEngine _calculationEngine(string type,ICalculationEngineProxy engineProxy, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var calculationEngine = item.item.buildCalculationEngine(type, engineProxy);
                if (calculationEngine != null) return calculationEngine;
            }
            return null;
        }
    }
}
