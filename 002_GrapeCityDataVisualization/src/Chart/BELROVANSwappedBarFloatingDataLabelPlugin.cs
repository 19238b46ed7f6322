/*
 * Decides whether a text option on a plot gets a floating data label definition for bars with
 * swapped axes, and builds that definition when it does. queryInterface exposes the plugin under
 * two names, and _buildDataLabelDefinition applies its checks in order: option scope, presence of
 * plugin options, plot type, axis swap and X scale type. Plugin arguments are then turned into a
 * swapped-bar floating option, its scope is checked again, and the definition is created from the
 * plot and that option. A null result means the plugin declines and produces no label definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 棒グラフ(入れ替え)用のデータラベル配置プラグインです。
    /// </summary>
    public class BELROVANSwappedBarFloatingDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        public BELROVANSwappedBarFloatingDataLabelPlugin()
        {
            // Name, priority and plugin type are fixed here; the private setters keep them from
            // changing after construction.
            name = "defaultOption"; priority = 25D; type = _BuildInDataLabelDefinitionBuilderCollection._pluginType; 
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only "_buildDataLabelDefinition" and "base" return this instance; any other
            // requested name yields null.
            if (name != "_buildDataLabelDefinition" && name != "base")
            {
                return null;
            }
            return this;
        }
        /// <summary>
        /// Shared instance, so callers need not construct their own plugin.
        /// </summary>
        public static readonly BELROVANSwappedBarFloatingDataLabelPlugin defaultPlugin = new BELROVANSwappedBarFloatingDataLabelPlugin();
        /// <summary>
        /// Returns true at the first non-null X axis option with a linear or logarithmic scale; an
        /// empty axis list gives false. For example, an X axis with a linear scale makes the
        /// builder decline.
        /// </summary>
        private bool _isNumericAxis(IPlotDefinition plotDefinition)
        {
            foreach (var axisOption in plotDefinition._axisOptions)
            {
                if (axisOption != null && axisOption.type == AxisType.X && axisOption.scale != null
                    && (axisOption.scale.type == ValueScaleType.Linear || axisOption.scale.type == ValueScaleType.Logarithmic))
                {
                    return true;
                }
            }
            return false;
        }

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition,
            IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // A null scope counts as the default; any scope other than "default" or "marks" makes
            // the builder decline.
            if (option.scope != null && option.scope != "default" && option.scope != "marks")
            {
                return null;
            }

            if (pluginOption == null)
            {
                return null;
            }

            // 引き出し線付きラベルは棒グラフ(入れ替え)のみ対応
            if (plotDefinition._getType() != "bar" || !plotDefinition._plotConfigOption.swapAxes || _isNumericAxis(plotDefinition))
            {
                return null;
            }

            // pluginOption.argumentsがnullだとオプションから取れないため
            IOption callerArgs = pluginOption.arguments;
            // Strict mode is carried over only when the arguments implement IOptionStrictMode;
            // otherwise it stays null.
            bool? strictMode = callerArgs is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
            // Arguments that already are the option type are used as they are; otherwise their raw
            // option is wrapped, and null arguments pass a null option.
            IGCESSwappedBarFloatingDataLabelOption option2 = callerArgs is IGCESSwappedBarFloatingDataLabelOption callerOption ? callerOption : new _BELROVANSwappedBarFloatingDataLabelOption(callerArgs?.option(), strictMode);
            // The converted option can carry its own scope, so it is filtered with the same rule
            // as the text option.
            if (option2.scope != null && option2.scope != "default" && option2.scope != "marks")
            {
                return null;
            }
            return new _BelrovanSwappedBarFloatingDataPointLabelDefinition(plotDefinition, option2);
        }
    }
}
