/*
 * Builds a path annotation definition for the overlay plugin machinery and exposes itself through
 * name-based interface lookup. _buildOverlayDefinition accepts only bar, line, scatter and area
 * cartesian plot definitions. It then takes either a dedicated path annotation option or a generic
 * overlay option whose type is the path chart type; anything else yields null. A shared instance
 * is kept in _defaultPlugin.
 */
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Components.Configurations;
using GrapeCity.DataVisualization.Chart.Overlays;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Resource;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public IOverlayDefinition _buildOverlayDefinition(
        IPlotDefinition plotDefinition,
        IOption option,
        IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition
             || plotDefinition is ILineCartesianPlotDefinition
             || plotDefinition is IScatterCartesianPlotDefinition
             || plotDefinition is IAreaCartesianPlotDefinition
            )
            {
                if (option is IPathAnnotationOption)
                {
                    var annotation = option as IPathAnnotationOption;
                    return new _PathAnnotationDefinition(plotDefinition, annotation);
                }
                else if (option is IOverlayOption)
                {
                    var overlay = option as IOverlayOption;

                    if (overlay.type == ChartTypes._Path)
                    {
                        // A generic overlay option is rewrapped as a path annotation option from
                        // its raw option data. Its strict mode is passed along, or null when the
                        // option does not implement IOptionStrictMode.
                        return new _PathAnnotationDefinition(plotDefinition, new _PathAnnotationOption(option.option(), (overlay as IOptionStrictMode)?._strictMode));
                    }
                }
            }

            // Null means this plugin builds nothing for the given plot and option, such as another
            // plot kind or an overlay of another type.
            return null;
        }

        /// <inheritdoc />
        public string name { get; private set; } = ValueNames._PathOverlayPluginName;

        /// <inheritdoc />
        public string type { get; private set; } = ChartTypes._Path;

        /// <inheritdoc />
        public double priority { get; private set; } = 0;

        /// <inheritdoc />
        public IQueryInterface queryInterface(string name)
        {
            // Both lookup names resolve to this same object, since it implements the builder and
            // plugin interfaces itself; any other name gives null.
            if (name == ValueNames.queryInterface_overlayDefinitionBuilderQueryInterface ||
                name == ValueNames.queryInterface_pluginQueryInterface)
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// _DefaultPlugin.
        /// </summary>
        public static readonly _PathOverlayPlugin _defaultPlugin = new _PathOverlayPlugin();
    }
}
