/*
 * Plugin that turns an option into a rectangle annotation definition, but only for bar, line,
 * scatter and area Cartesian plots. It accepts a typed rectangle option directly, or a generic
 * overlay option whose type is _Char.rect; any other option, or any other plot kind, yields null.
 * A shared default instance is exposed, and the plugin answers two interface names through
 * queryInterface.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleOverlayPlugin : IOverlayDefinitionBuilder
    {
        /// <summary>
        /// Shared instance, created once when the class is first used.
        /// </summary>
        public static readonly _RectangleOverlayPlugin _defaultPlugin = new _RectangleOverlayPlugin();

        /// <summary>
        /// The name, type and priority are fixed here and have private setters, so every instance
        /// reports the same values.
        /// </summary>
        public _RectangleOverlayPlugin()
        {
            this.name = _Char.Empty;
            this.priority = (Double)(-4);
            this.type = _Char.Empty;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Cartesian のみ対象にする
            if (
                !(_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition)
               || _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition)
               || _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition)
               || _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
                )
            {
                return null;
            }

            // A typed rectangle option is checked first and used as is, so it never reaches the
            // generic type check below.
            if (option is IRectangleOverlayOption)
            {
                IRectangleOverlayOption rectEOption = (IRectangleOverlayOption)option;
                return new _RectangleAnnotationDefinition(plotDefinition, rectEOption);
            }
            else if (option is IOverlayOption)
            {
                IOverlayOption oOption = (IOverlayOption)option;

                if (oOption.type == _Char.rect)
                {
                    // The generic option is wrapped in a rectangle option built from its raw
                    // option and its strict mode; the strict mode is null when the option does not
                    // implement IOptionStrictMode.
                    return new _RectangleAnnotationDefinition(plotDefinition, new _RectangleOverlayOption(option.option(), (oOption is IOptionStrictMode) ? ((IOptionStrictMode)oOption)._strictMode : null));
                }
            }

            return null;
        }

        public String name { get; private set; }
        public String type { get; private set; }
        public Double priority { get; private set; }

        /// <summary>
        /// Returns this plugin for either of the two builder interface names and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(String name)
        {
            return (name == "BuildOverlayDefinitionPlugin" || name == "OverlayDefinitionBuilder") ? this : null;
        }
    }
}
