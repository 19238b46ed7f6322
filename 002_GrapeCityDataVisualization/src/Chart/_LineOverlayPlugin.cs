/*
 * Registers the line overlay as a component plugin and turns chart options into line annotation
 * definitions. Overlays are allowed only on bar, line, scatter and area cartesian plot
 * definitions. A typed ILineOverlayOption is used directly, and a generic overlay option whose
 * type is line is wrapped in a _LineOverlayOption. Any other option yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; the plugin keeps no state beyond its fixed name, type and priority.
        /// </summary>
        public static readonly _LineOverlayPlugin _defaultPlugin = new _LineOverlayPlugin();

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public _LineOverlayPlugin()
        {
            this.name = _Constants._OverlayLine;
            this.type = _OverlayPlotType._ComponentPlugin;
            this.priority = 0;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (!(
                _CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)
                ))
            {
                return null;
            }

            // Checked before the generic overlay option, so an already typed line option is used
            // as it is.
            if (option is ILineOverlayOption)
            {
                var opt = option as ILineOverlayOption;

                return new _LineAnnotationDefinition<ILineOverlayOption>(plotDefinition, opt, null);
            }

            if (option is IOverlayOption)
            {
                var optionOverlay = option as IOverlayOption;

                if (optionOverlay.type == _OverlayPlotType._Line)
                {
                    // The strict mode setting is carried over when the option supports it;
                    // otherwise null is passed.
                    var strictMode = (optionOverlay is IOptionStrictMode) ? (optionOverlay as IOptionStrictMode)._strictMode : null;

                    return new _LineAnnotationDefinition<ILineOverlayOption>(
                      plotDefinition,
                      new _LineOverlayOption(option.option(), strictMode),
                      null
                    );
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only the overlay definition builder and plugin names, returning itself; any
            // other name gets null.
            if (name == _Constants._QueryInterfaceIOverlayDefinitionBuilder || name == _Constants._QueryInterfaceIPlugin)
            {
                return this;
            }
            return null;
        }
    }
}
