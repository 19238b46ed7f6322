/*
 * Builds the definition for smart data labels. A _SmartDataPointLabelDefinition is returned only
 * when the label scope is unset, point or position, the plot's axis mode is xy or category, and
 * the label position is smart. Every other combination returns null. queryInterface exposes the
 * plugin under the control interface name or "IDataLabelDefinitionBuilder".
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SmartDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// A shared instance; it holds no state beyond its fixed name, type and priority.
        /// </summary>
        public static readonly _SmartDataLabelPlugin _defaultPlugin = new _SmartDataLabelPlugin();

        public _SmartDataLabelPlugin()
        {
            this.name = "smart";
            this.type = _LabelStyleOption._smart;
            this.priority = _Constants._defaultDataLabelDefinitionBuilderPriority;
        }

        private bool _isXYAxisMode(IPlotDefinition plotDefinition)
        {
            return plotDefinition._plotConfigOption.axisMode == _PlotConfigAxisModeOption.xy || plotDefinition._plotConfigOption.axisMode == _PlotConfigAxisModeOption.category;
        }

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // For example, scope point with axis mode xy and position smart gives a definition,
            // while the same option under any other axis mode, or with any other position, gives
            // null.
            if ((option.scope is null || option.scope == _LabelScopeOption.point || option.scope == _LabelScopeOption.position) && this._isXYAxisMode(plotDefinition))
            {
                switch (option.position)
                {
                    case _LabelPositionOption.smart:
                        return new _SmartDataPointLabelDefinition(plotDefinition, option);
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Names other than the two recognized ones return null instead of falling back to another
        /// lookup.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == _Constants._controlInterfaceName || name == "IDataLabelDefinitionBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
