/*
 * Supplies axis definitions for parallel plots drawn in a radial coordinate system, and registers
 * itself as a plugin. The plugin's name, type and priority of 1 are set once in the constructor.
 * queryInterface exposes the instance as either an axis definition builder or a plugin item.
 * _buildAxisDefinition returns null whenever the plot does not match, so the request falls to
 * other builders.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisDefinitionBuilder : IAxisDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// One shared instance that can be reused, since its state is set in the constructor and
        /// every setter is private.
        /// </summary>
        public static readonly _RadialParallelAxisDefinitionBuilder _defaultParallelRadialAxisDefinitionBuilder = new _RadialParallelAxisDefinitionBuilder();

        public _RadialParallelAxisDefinitionBuilder()
        {
            name = "radialParallelAxisDefinitionBuilder";
            priority = 1;
            // Puts this builder in the same plugin category as the built-in axis definition
            // builders.
            type = _BuildInAxisDefinitionBuilderCollection._pluginType;
        }

        string _name;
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

        string _type;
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

        double _priority;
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

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "axisDefinitionBuilder":
                case "pluginItem":
                    return this;
            }
            return null;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            // Both conditions must hold: a radial plot that is not a parallel plot yields null,
            // and so does a parallel plot in any other coordinate system.
            if (plotDefinition._getCoordinateSystemType() != "radial" || !(plotDefinition is IParallelPlotDefinition))
                return null;

            return new _RadialParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Horizontal, null);
        }
    }
}
