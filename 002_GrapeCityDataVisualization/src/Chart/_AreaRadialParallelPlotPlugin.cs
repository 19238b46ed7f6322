/*
 * Plugin that turns a plot option of type "areaRadialParallel" into a plot definition. The
 * constructor fixes its name, priority 2 and the plot-definition-builder plugin type.
 * _buildPlotDefinition creates the definition on the XY coordinate system and returns it only when
 * its first parallel value encoding is an IParallelValueEncodingDefinition; otherwise it returns
 * null. queryInterface exposes the same instance for the "define" and "definition" queries.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _nameField;
        private string _typeField;
        private double _priorityField;
        /// <summary>
        /// Shared ready-made instance; name, type and priority are set once by the constructor and
        /// have private setters.
        /// </summary>
        public static readonly _AreaRadialParallelPlotPlugin _defaultPlugin = new _AreaRadialParallelPlotPlugin();
        public _AreaRadialParallelPlotPlugin()
        {
            this.name = "_AreaRadialParallelPlotPlugin";
            this.priority = 2;
            this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
        }
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if ((option.type == "areaRadialParallel"))
            {
                // The data schema is looked up from option.data on the layout definition, and the
                // legend symbol builder gets false for both showSymbols and useSymbolStyle.
                var plotDefinition = new _AreaRadialParallelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, _XyCoordinateSystemDefinition._type, new _AreaRadialParallelLegendSymbolViewBuilder(false, false));
                IReadOnlyList<IValueEncodingDefinition> valueEncodingDefinitions = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                // A null or empty encoding list, or a first entry of another type, falls through
                // to null, so the definition built above is dropped.
                if (((valueEncodingDefinitions != null) && (valueEncodingDefinitions.Count > 0)))
                {
                    if ((ArrayExtension.@get<IValueEncodingDefinition>(valueEncodingDefinitions, 0) is IParallelValueEncodingDefinition))
                    {
                        return plotDefinition;
                    }
                }
            }

            return null;
        }
        public string name
        {
            get
            {
                return this._nameField;
            }
            private set
            {
                this._nameField = value;
            }
        }
        public string type
        {
            get
            {
                return this._typeField;
            }
            private set
            {
                this._typeField = value;
            }
        }
        public double priority
        {
            get
            {
                return this._priorityField;
            }
            private set
            {
                this._priorityField = value;
            }
        }
        public IQueryInterface queryInterface(string name)
        {
            // Any other name, including null, returns null.
            if (((name == "define") || (name == "definition")))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
