using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _PathOverlayPlugin()
        {
            name = "";
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
            {
                if (option is IPathAnnotationOption)
                {
                    var pathAnnotationOption = option as IPathAnnotationOption;

                    return new _PathAnnotationDefinition(plotDefinition, pathAnnotationOption);
                }

                if (option is IOverlayOption)
                {
                    var overlayOption = option as IOverlayOption;

                    if (overlayOption.type == "path")
                    {
                        var strictMode = overlayOption is IOptionStrictMode ? ((IOptionStrictMode)overlayOption)._strictMode : null;
                        return new _PathAnnotationDefinition(plotDefinition, new _PathAnnotationOption(option.option(), strictMode));
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public static readonly _PathOverlayPlugin _defaultPlugin = new _PathOverlayPlugin();

        public IQueryInterface queryInterface(string name)
        {
            if (name == "" ||
                name == "")
            {
                return this;
            }

            return null;
        }
    }
}
