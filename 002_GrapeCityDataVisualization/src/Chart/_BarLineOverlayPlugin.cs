/*
 * Plugin that turns overlay options into bar-line overlay definitions, registered under the name
 * "barline" with the built-in overlay builder plugin type and priority 0. _buildOverlayDefinition
 * accepts only bar cartesian plot definitions. A typed bar-line option is used as is, and a
 * generic overlay option whose type is "barline" is re-wrapped as a _BarLineOverlayOption carrying
 * its strict-mode flag. Any other plot or option yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineOverlayPlugin : IOverlayDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance that callers can use without constructing their own plugin.
        /// </summary>
        public static readonly _BarLineOverlayPlugin _defaultPlugin = new _BarLineOverlayPlugin();

        public _BarLineOverlayPlugin()
        {
            name = "barline";
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition)
            {
                if (option is IBarLineOverlayOption barLineOverlayOption)
                {
                    return new _BarLineDefinition(plotDefinition, barLineOverlayOption);
                }
                else if (option is IOverlayOption overlayOption && overlayOption.type == "barline")
                {
                    // The strict-mode flag is copied only when the option implements
                    // IOptionStrictMode; otherwise the new option gets null.
                    var strictMode = overlayOption is IOptionStrictMode ? ((IOptionStrictMode)overlayOption)._strictMode : default(bool?);
                    return new _BarLineDefinition(plotDefinition, new _BarLineOverlayOption(option.option(), strictMode));
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "" || name == "")
            {
                return this;
            }
            return null;
        }
    }
}
