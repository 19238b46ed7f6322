/*
 * Plugin that turns error-bar overlay options into _ErrorBarDefinition objects for bar, line,
 * scatter and area cartesian plot definitions; any other plot definition gets null. Its type comes
 * from _BuildInOverlayDefinitionBuilderCollection._pluginType, and its priority is 0.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarOverlayPlugin : IOverlayDefinitionBuilder, IPlugin
    {
        public static readonly _ErrorBarOverlayPlugin _defaultPlugin = new _ErrorBarOverlayPlugin();

        public _ErrorBarOverlayPlugin()
        {
            name = "error-bar";
            priority = 0;
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if(_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
               _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
               _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
               _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)) 
            {
                if(option as IErrorBarOption != null)
                {
                    var ebo = (option as IErrorBarOption);
                    return new _ErrorBarDefinition(plotDefinition, ebo);
                }

                // A generic overlay option counts only when its type is "error-bar". It is
                // rewrapped as an _ErrorBarOption built from its raw option, keeping the
                // strict-mode setting if the option carries one and passing null otherwise.
                if(option as IOverlayOption != null)
                {
                    var o = option as IOverlayOption;
                    if(o.type == "error-bar")
                    {
                        var strictMode = !(o is IOptionStrictMode) ? null : ((IOptionStrictMode)o)._strictMode;
                        return new _ErrorBarDefinition(plotDefinition, new _ErrorBarOption(option.option(), strictMode));
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns this builder for the builder and query interface names, and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if(name == "_IOverlayDefinitionBuilder" || name == "_IQueryInterface")
                return this;
            return null;
        }
    }
}
