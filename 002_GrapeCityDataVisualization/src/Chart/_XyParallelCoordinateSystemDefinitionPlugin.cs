/*
 * Plugin that builds parallel coordinate system definitions. Its shared default instance reports
 * the vertical type and priority -1, yet building accepts both the vertical and the horizontal
 * type and returns null for anything else. The accepted type is passed to the definition, which
 * later picks the matching view from it. Interface queries succeed only for the builder and plugin
 * names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyParallelCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder
    {
        public _XyParallelCoordinateSystemDefinitionPlugin()
        {
            name = "XyParallelPlot";
            type = _XyParallelCoordinateSystemTypes._verticalType;
            priority = -1;
        }

        public static readonly _XyParallelCoordinateSystemDefinitionPlugin _defaultPlugin = new _XyParallelCoordinateSystemDefinitionPlugin();

        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == _XyParallelCoordinateSystemTypes._verticalType
                || type == _XyParallelCoordinateSystemTypes._horizontalType)
                return new _XyParallelCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == nameof(ICoordinateSystemDefinitionBuilder)
                || name == _BuiltinQueryInterfaceNames._pluginQueryInterfaceName
                )
                return this;
            return null;
        }
    }
}
