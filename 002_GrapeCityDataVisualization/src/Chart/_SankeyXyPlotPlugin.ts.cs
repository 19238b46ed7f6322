/*
 * Builds Cartesian Sankey plot definitions. A definition is returned only for Sankey options whose
 * config is missing or whose axis mode is Cartesian. Every other option yields null. A shared
 * default instance exists, and interface queries for the builder or plugin names return the plugin
 * itself.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Rekit;
using GrapeCity.DataVisualization.Rekit.Convert;
using GrapeCity.DataVisualization.Json;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Rekit.IO.Json;
using GrapeCity.DataVisualization.Util;
using static GrapeCity.DataVisualization.Debug;

using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyPlotPlugin : IPlotDefinitionBuilder
    {
        public _SankeyXyPlotPlugin()
        {
            this.name = ("#plotDefinitionSankeyXyPlugin");

            this.priority = 0;
            this.type = "plotSankeyXy";
        }

        /// <summary>
        /// Shared instance, so callers need not construct the plugin themselves.
        /// </summary>
        public static readonly _SankeyXyPlotPlugin _defaultPlugin = new _SankeyXyPlotPlugin();

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {

            if (option.type == _ElementNameValues._Sankey)
            {
                // A missing config counts as Cartesian, so a plain Sankey option gets this XY
                // definition.
                if (option.config == null || option.config.axisMode == AxisMode.Cartesian)
                {
                    return new _SankeyXyPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
                }
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Returns this plugin for the builder and plugin interface names and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlotDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }
            ;
            return null;
        }
    }
}
