/*
 * Builds interval-hidden axis definitions, but only for plots whose coordinate system type is
 * CartesianCoordinateSystem_3D or CartesianCoordinateSystem_Debug; any other type gives null. It
 * works out the axis orientation from the axis option and the plot's swapAxes setting. It then
 * normalizes the plugin arguments into interval options and creates an
 * _IntervalHiddenAxisDefinition from them. queryInterface answers to the axis definition builder
 * and plugin names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class ExcelIntervalHiddenAxisPlugin : IAxisDefinitionBuilder
    {
        /// <inheritdoc />
        public string name { get; private set; }

        /// <inheritdoc />
        public string type { get; private set; }

        /// <inheritdoc />
        public double priority { get; private set; }

        public static readonly ExcelIntervalHiddenAxisPlugin defaultPlugin = new ExcelIntervalHiddenAxisPlugin();

        public ExcelIntervalHiddenAxisPlugin()
        {
            this.name = "ExcelIntervalHiddenAxisPlugin";
            this.type = "";
            this.priority = 0;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            var type = plotDefinition._getCoordinateSystemType();
            if (type != "CartesianCoordinateSystem_3D" && type != "CartesianCoordinateSystem_Debug")
            {
                return null;
            }
            // Only swapAxes equal to false keeps the plain mapping, where a horizontal axis is
            // Horizontal and any other axis is Vertical; every other value swaps the two.
            var orientation = plotDefinition._plotConfigOption.swapAxes == false ? (axisOption.type == AxisType.horizontal ? Orientation.Horizontal : Orientation.Vertical) : (axisOption.type == AxisType.horizontal ? Orientation.Vertical : Orientation.Horizontal);
            var option = pluginOption?.arguments;
            var stricMode = option is IOptionStrictMode strictModeOption ? strictModeOption._strictMode : null;
            // Unlike the data model plugin, missing arguments still yield an options object, built
            // from a null option(). The definition therefore always receives interval settings.
            var arguments = option is IExcelIntervalHiddenAxisPluginOption argumentOption ? argumentOption : new _ExcelIntervalHiddenAxisPluginOption(option?.option(), stricMode);
            return new _IntervalHiddenAxisDefinition(coordinateSystemDefinition, axisOption, orientation, arguments);
        }

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IAxisDefinitionBuilder":
                case "IPlugin":
                    return this;
                default:
                    return null;
            }
        }
    }
}
