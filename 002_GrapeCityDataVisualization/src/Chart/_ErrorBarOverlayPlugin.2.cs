/*
 * Error-bar counterpart of the bar-line plugin, accepting bar, line, scatter and area cartesian
 * plot definitions. A typed IErrorBarOption passes straight through. A generic overlay option
 * whose type matches ChartResources.ErrorBarOverlayType is re-wrapped as an _ErrorBarOption
 * together with its strict-mode flag. Other plot kinds or options yield null. Its name and type
 * both equal the error-bar overlay type string.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarOverlayPlugin : IOverlayDefinitionBuilder
    {
        public static readonly _ErrorBarOverlayPlugin _defaultPlugin = new _ErrorBarOverlayPlugin();

        public _ErrorBarOverlayPlugin()
        {
            name = ChartResources.ErrorBarOverlayType;
            type = ChartResources.ErrorBarOverlayType;
            priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Only these four cartesian plot kinds get error bars; every other plot definition
            // gets null.
            if (plotDefinition is IBarCartesianPlotDefinition || plotDefinition is ILineCartesianPlotDefinition || plotDefinition is IScatterCartesianPlotDefinition || plotDefinition is IAreaCartesianPlotDefinition)
            {
                if (option is IErrorBarOption errorBarOption)
                {
                    return new _ErrorBarDefinition(plotDefinition, errorBarOption);
                }
                else if (option is IOverlayOption overlayOption && overlayOption.type == ChartResources.ErrorBarOverlayType)
                {
                    // The strict-mode flag is carried over only when the option implements
                    // IOptionStrictMode, and is null otherwise.
                    var strictMode = overlayOption is IOptionStrictMode ? ((IOptionStrictMode)overlayOption)._strictMode : default(bool?);
                    // The raw data from option() is re-wrapped, so the definition reads it through
                    // the typed error-bar option.
                    return new _ErrorBarDefinition(plotDefinition, new _ErrorBarOption(option.option(), strictMode));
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
