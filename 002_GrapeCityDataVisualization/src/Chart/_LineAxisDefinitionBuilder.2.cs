/*
 * Builds a line axis definition only for plots in the category or polar coordinate system,
 * returning null for any other type. The axis orientation is derived from the axis type and the
 * plot's swapAxes flag. A shared default instance is exposed. queryInterface returns this builder
 * for the axis-builder and plugin interface names and null for any other name.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _LineAxisDefinitionBuilder: IAxisDefinitionBuilder {
        public _LineAxisDefinitionBuilder()
        {
            this.name = _Thing._builtInNameSpace + "line";
            this.priority = _Priorities._idDefinitionBuilderPriority;
            this.type = _Thing._lineAxisType;
        }
        static public readonly _LineAxisDefinitionBuilder _defaultLineAxisDefinitionBuilder = new _LineAxisDefinitionBuilder();
        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition,IPlotDefinition plotDefinition,GrapeCity.DataVisualization.Options.IAxisOption axisOption,GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            if(plotDefinition._getCoordinateSystemType() != _Thing._categoryCoordinateSystemType && plotDefinition._getCoordinateSystemType() != _Thing._polarCoordinateSystemType) {
                return null;
            }

            Orientation orient;
            // With swapAxes set, an X axis becomes vertical and any other axis type horizontal.
            // Without it, X is horizontal and the rest are vertical. For example, a Y axis on a
            // swapped plot is horizontal.
            if(plotDefinition._plotConfigOption.swapAxes) {
                orient = (axisOption.type == Options.AxisType.X) ? Orientation.Vertical : Orientation.Horizontal;
            } else {
                orient = (axisOption.type == Options.AxisType.X) ? Orientation.Horizontal : Orientation.Vertical;
            }

            return new _LineAxisDefinition(coordinateSystemDefinition,axisOption,orient);
        }
        public string name {
            get;
            private set;
        }
        public string type {
            get;
            private set;
        }
        public double priority {
            get;
            private set;
        }
        public IQueryInterface queryInterface(string name)
        {
            if(name == _Thing._iAxisDefinitionBuilderName || name == _Thing._iPluginName) {
                return this;
            }
            return null;
        }
    }
}
