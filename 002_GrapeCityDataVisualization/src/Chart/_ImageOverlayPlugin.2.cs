/*
 * Creates image annotation definitions for bar, line, scatter and area cartesian plots. It is
 * named and typed "imageUIModel" with priority 0. _buildOverlayDefinition uses an already-typed
 * image option directly, or rewraps a generic overlay option whose type string is "imageUIModel".
 * It returns null for any other plot or option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _ImageOverlayPlugin _defaultPlugin = new _ImageOverlayPlugin();
        public _ImageOverlayPlugin() : base()
        {
            this.name = "imageUIModel";
            this.type = "imageUIModel";
            this.priority = 0.0;
        }
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Plots matching none of these four definition interfaces get no image overlay.
            if (plotDefinition as IBarCartesianPlotDefinition != null || plotDefinition as ILineCartesianPlotDefinition != null || plotDefinition as IScatterCartesianPlotDefinition != null || plotDefinition as IAreaCartesianPlotDefinition != null)
            {
                if (option as IImageOverlayOption != null)
                {
                    var optionImage = option as IImageOverlayOption;
                    return new _ImageAnnotationDefinition(plotDefinition, optionImage);
                }
                else if (option as IOverlayOption != null)
                {
                    var overlayOption = option as IOverlayOption;
                    // Exact, case-sensitive match on the type string.
                    if (overlayOption.type == "imageUIModel")
                    {
                        // Strict mode is forwarded only when the option implements
                        // IOptionStrictMode; otherwise the new image option gets null.
                        var strictMode = option is IOptionStrictMode ? (option as IOptionStrictMode)._strictMode : null;
                        // The raw data from option() backs the new typed option.
                        return new _ImageAnnotationDefinition(plotDefinition, new Options._ImageOverlayOption(option.option(), strictMode));
                    }
                }
            }
            return null;
        }
        #region IPlugin
        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }
        #endregion
        #region IQueryInterface
        public IQueryInterface queryInterface(string name)
        {
            // Returns itself only for the two interface-name constants held by
            // EqualityComparerFactory; every other name yields null.
            if (name == EqualityComparerFactory._defaultInterfaceName || name == EqualityComparerFactory._byValueReferenceInterfaceName)
            {
                return this;
            }
            return null;
        }
        #endregion
    }
}
