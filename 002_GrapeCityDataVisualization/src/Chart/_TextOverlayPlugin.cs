using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// \~english
    /// The default plugin class of text overlay definition.
    /// </summary>
    public class _TextOverlayPlugin : IOverlayDefinitionBuilder
    {
        public static readonly _TextOverlayPlugin _defaultPlugin = new _TextOverlayPlugin();

        /// <summary>
        /// constructor
        /// </summary>
        public _TextOverlayPlugin()
        {
            name = "";
            priority = 0;
            type = "";
        }


        /// <summary>
        /// get or set the name.
        /// </summary>
        public string name { get; private set; }

        /// <summary>
        /// get or set the type attribute
        /// </summary>
        public string type { get; private set; }

        /// <summary>
        /// get or set the priority.
        /// </summary>
        public double priority { get; private set; }

        /// <summary>
        /// get the query interface object associated with this query value.
        /// </summary>
        /// <param name="name">the query value.</param>
        /// <returns>if specifies equals [_TextOverlayPlugin._interfaceName()], returns the IOverlayDefinitionBuilder object, otherwise returns null.</returns>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "" || name == "")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Build the text overlay definition according to option.
        /// </summary>
        /// <param name="plotDefinition">plot definition</param>
        /// <param name="option">the option object.</param>
        /// <param name="pluginOption">the plugin option object.</param>
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            if (!_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition) &&
                !_TextCartesianPlotUtility._isTextCartesianPlotDefinition(plotDefinition))
            {
                return null;
            }
            if (option is GrapeCity.DataVisualization.Options.ITextGroupOverlayOption)
            {
                var tagOption = option as GrapeCity.DataVisualization.Options.ITextGroupOverlayOption;
                return new _TextAnnotationOverlayDefinition(plotDefinition, tagOption);
            }
            else if (option is GrapeCity.DataVisualization.Options.ITextOverlayOption)
            {
                var tempOption = option as GrapeCity.DataVisualization.Options.ITextOverlayOption;
                var strictMode = (tempOption is IOptionStrictMode) ? ((IOptionStrictMode)tempOption)._strictMode : null;
                var textOption = new GrapeCity.DataVisualization.Options._TextGroupOverlayOption(tempOption.option(), strictMode);
                textOption._copy(tempOption);
                return new _TextAnnotationOverlayDefinition(plotDefinition, textOption);
            }
            else if (option is GrapeCity.DataVisualization.Options.IOverlayOption)
            {
                var tempOption = option as GrapeCity.DataVisualization.Options.IOverlayOption;
                if (tempOption.type == "")
                {
                    var strictMode = (tempOption is IOptionStrictMode) ? ((IOptionStrictMode)tempOption)._strictMode : null;
                    var textOption = new GrapeCity.DataVisualization.Options._TextGroupOverlayOption(option.option(), strictMode);
                    return new _TextAnnotationOverlayDefinition(plotDefinition, textOption);
                }
            }
            return null;
        }
    }
}
