/*
 * Turns plot options whose type is the treemap key into treemap plot definitions and declines
 * every other type by returning null. It is registered under the plot definition builder
 * collection's plugin type and answers two plugin query names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TreeMapPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _TreeMapPlotPlugin()
        {
            // Priority 0, like the sunburst visibility plugin.
            name = _BuildInKeys._default.TreeMapPlotPlugin;
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// Reads option.type directly, so option must not be null. The data schema is found by
        /// looking up option.data on the layout definition and is passed to the new definition.
        /// Example: type equal to the treemap key builds a definition; any other string returns
        /// null.
        /// </summary>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            return option.type == _PlotTypeKeys._plotType_treemap
                        ? new _TreeMapPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option)
                        : null;
        }

        //IPlugin.name
        private string _name;
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        //IPlugin.type
        private string _type;
        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        //IPlugin.priority
        private double _priority;
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }
        //IQueryInterface.queryInterface()
        public IQueryInterface queryInterface(string name)
        {
            // Returns this instance only for the plot plugin name and the plot definition builder
            // name; every other name gives null.
            return ((name == _PluginQueryNameKeys._plotPluginName
                       || name == _PluginQueryNameKeys._plotDefinitionBuilderName
                       )) ? this : null;
        }

        /// <summary>
        /// Shared instance holding the fixed name, type and priority set in the constructor.
        /// </summary>
        public static readonly _TreeMapPlotPlugin _defaultPlugin = new _TreeMapPlotPlugin();
    }
}
