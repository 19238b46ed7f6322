/*
 * Coordinate-system definition builder registered under the name ExcelXyCartesian and the type
 * xyCartesian with priority 1. It answers builder and plugin interface queries with itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelXyCartesianCoordinateSystemPlugin:ICoordinateSystemDefinitionBuilder
    {
        public _ExcelXyCartesianCoordinateSystemPlugin()
        {
            this.name = "ExcelXyCartesian";
            this.type = "xyCartesian";
            this.priority = 1;
        }

        /// <summary>
        /// Only the xyCartesian type yields a definition, with layout and alignment passed through
        /// unchanged; any other type, null included, returns null.
        /// </summary>
        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, Options.HAlign? hAlign, Options.VAlign? vAlign)
        {
            if(type == "xyCartesian")
            {
                return new _ExcelXyCartesianCoordinateSystemDefinition(layoutDefinition,hAlign,vAlign);
            }
            return null;
        }

        public static readonly _ExcelXyCartesianCoordinateSystemPlugin _defaultPlugin = new _ExcelXyCartesianCoordinateSystemPlugin();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "coordinateSystemDefinitionBuilder" || name == "plugin")
                return this;
            return null;
        }
    }
}
