/*
 * Plugin that builds line parallel axis definitions for parallel plots. It picks vertical or
 * horizontal orientation from the plot's coordinate system type and returns null for other plots
 * or types. Its name, type and priority are fixed in the constructor, and one shared default
 * instance is exposed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineParallelAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string nameValue;

        private string typeValue;

        private double priorityValue;

        /// <summary>
        /// Shared instance, so callers need not build their own.
        /// </summary>
        public static readonly _LineParallelAxisDefinitionBuilder _defaultBuilder = new _LineParallelAxisDefinitionBuilder();

        public _LineParallelAxisDefinitionBuilder()
        {
            // Name, type and priority are set once here; the setters are private, so they cannot
            // change afterwards.
            this.name = dt.j("", 62758);
            this.type = dt.j("", 58606);
            this.priority = ds.d(1);
        }

        /// <summary>
        /// The axis option passes through to the definition, and the plugin option is not used.
        /// </summary>
        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IParallelPlotDefinition)
            {
                // C# string == compares by value, so any equal coordinate system type string
                // matches.
                if (plotDefinition._getCoordinateSystemType() == dt.j("", 58623))
                {
                    return new _LineParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Vertical, null);
                }
                if (plotDefinition._getCoordinateSystemType() == dt.j("", 62350))
                {
                    return new _LineParallelAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Horizontal, null);
                }
                return null;
            }
            return null;
        }

        public string name
        {
            get
            {
                return this.nameValue;
            }
            private set
            {
                this.nameValue = value;
            }
        }

        public string type
        {
            get
            {
                return this.typeValue;
            }
            private set
            {
                this.typeValue = value;
            }
        }

        public double priority
        {
            get
            {
                return this.priorityValue;
            }
            private set
            {
                this.priorityValue = value;
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers for either of two interface names by returning itself, and null for any
            // other name.
            if (name == dt.j("", 60175) || name == dt.j("", 61772))
            {
                return this;
            }
            return null;
        }
    }
}
