/*
 * Axis definition plugin for parallel plots. Given a plot definition that is an
 * IParallelPlotDefinition, it builds a _LineParallelAxisDefinition whose orientation follows the
 * plot's coordinate system type, vertical or horizontal. Any other plot, or a coordinate system
 * type that is neither, yields null. The constructor sets the plugin name, priority 1 and the
 * axis-definition-builder plugin type, and queryInterface returns the same instance for
 * "definition" and "axisDefinition".
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineParallelAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _nameField;
        private string _typeField;
        private double _priorityField;
        /// <summary>
        /// Shared instance; name, priority and type are fixed by the constructor and cannot be
        /// changed from outside because the setters are private.
        /// </summary>
        public static readonly _LineParallelAxisDefinitionBuilder _defaultBuilder = new _LineParallelAxisDefinitionBuilder();
        public _LineParallelAxisDefinitionBuilder()
        {
            this.name = "_LineParallelAxisDefinitionBuilder";
            this.priority = 1;
            this.type = _BuildInAxisDefinitionBuilderCollection._pluginType;
        }
        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            if ((plotDefinition is IParallelPlotDefinition))
            {
                // The coordinate system type is compared with the vertical type first, then with
                // the horizontal type; both branches pass null as the last constructor argument.
                if ((plotDefinition._getCoordinateSystemType() == _XyParallelCoordinateSystemTypes._verticalType))
                {
                    return new _LineParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Vertical, null);
                }
                else
                if ((plotDefinition._getCoordinateSystemType() == _XyParallelCoordinateSystemTypes._horizontalType))
                {
                    return new _LineParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Horizontal, null);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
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
            // Both names are answered by this same object; any other name gets null.
            if (((name == "definition") || (name == "axisDefinition")))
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
