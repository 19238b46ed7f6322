/*
 * Creates ellipse annotation definitions from overlay options for bar, line, scatter and area
 * cartesian plots. The shared _defaultPlugin, or any new instance, is named "ellipseUIModel" with
 * priority 0. _buildOverlayDefinition accepts either an option already typed as an ellipse overlay
 * or a generic overlay option whose type string is "ellipseUIModel". It returns null for every
 * other plot or option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EllipseOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _EllipseOverlayPlugin _defaultPlugin = new _EllipseOverlayPlugin();
        public _EllipseOverlayPlugin() : base()
        {
            this.name = "ellipseUIModel";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 0.0;
        }
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Plots matching none of these four definition interfaces get no ellipse overlay.
            if (plotDefinition as IBarCartesianPlotDefinition != null || plotDefinition as ILineCartesianPlotDefinition != null || plotDefinition as IScatterCartesianPlotDefinition != null || plotDefinition as IAreaCartesianPlotDefinition != null)
            {
                if (option as IEllipseOverlayOption != null)
                {
                    // An option that is already typed is used as is.
                    var optionEllipse = option as IEllipseOverlayOption;
                    return new _EllipseAnnotationDefinition(plotDefinition, optionEllipse);
                }
                else if (option as IOverlayOption != null)
                {
                    var overlayOption = option as IOverlayOption;
                    // The type string must match exactly, including case.
                    if (overlayOption.type == "ellipseUIModel")
                    {
                        // Strict mode carries over only when the option implements
                        // IOptionStrictMode; otherwise the rewrapped option gets null, and its
                        // data comes from the raw option().
                        var strictMode = option is IOptionStrictMode ? (option as IOptionStrictMode)._strictMode : null;
                        return new _EllipseAnnotationDefinition(plotDefinition, new Options._EllipseOverlayOption(option.option(), strictMode));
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
            // Returns itself only for its two interface names; any other name yields null.
            if (name == "IOverlayDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }
        #endregion
    }
}
