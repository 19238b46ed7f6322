/*
 * Builds the axis definition for parallel plots drawn in a polar coordinate system.
 * _buildAxisDefinition returns a right-oriented _RadialParallelAxisDefinition only when the plot
 * reports the polar coordinate system type and also implements IParallelPlotDefinition. For any
 * other plot it returns null.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisDefinitionBuilder : IAxisDefinitionBuilder
    {
        /// <summary>
        /// Shared instance; the builder has no state after construction, so one object can serve
        /// every caller.
        /// </summary>
        public static readonly _RadialParallelAxisDefinitionBuilder _defaultParallelRadialAxisDefinitionBuilder = new _RadialParallelAxisDefinitionBuilder();
        public _RadialParallelAxisDefinitionBuilder()
        {
            name = "RadialParallelAxisDefinitionBuilder";
            priority = 2;
            type = _Constants._PARALLELAXISTYPE;
        }
        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            if (plotDefinition._getCoordinateSystemType() == _Constants._POLARTYPE && plotDefinition is IParallelPlotDefinition)
            {
                return new _RadialParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Right);
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        public IQueryInterface queryInterface(String name)
        {
            // Returns itself for either the axis definition builder name or the plugin name, and
            // null for any other name.
            if ((name == _Constants._QUERY_INTERFACE_NAME_AXIS_DEFINITION_BUILDER) || (name == _Constants._QUERY_INTERFACE_NAME_PLUGIN))
            {
                return this;
            }
            return null;
        }
    }
}
