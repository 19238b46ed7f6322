/*
 * Builds point-scoped data label definitions for cartesian plots and plots with hierarchical
 * encodings. The plugin registers under a fixed name with empty type and zero priority. The host
 * finds the builder through queryInterface, then calls _buildDataLabelDefinition, which rejects
 * unsupported plots and scopes with null before wrapping the plugin arguments into a label option.
 */
using GrapeCity.DataVisualization.Chart.Styles;

using Options = GrapeCity.DataVisualization.Options;
using DataPoint = GrapeCity.DataVisualization.Chart.IDataPoint;

namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; the constructor takes no input, so every instance carries the same
        /// name, type and priority.
        /// </summary>
        public static readonly BELROVANDataLabelPlugin defaultPlugin = new BELROVANDataLabelPlugin();

        public BELROVANDataLabelPlugin()
        {
            name = "belrovanDataLabel";
            type = "";
            priority = 0;
        }
        /// <summary>
        /// Returns itself for either of the two accepted names; any other name yields null, meaning
        /// the interface is unsupported.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "DataLabelDefinitionBuilder" || name == "UnreadableInterfaceName")
                return this;
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Checks only whether the encodings definition is hierarchical, which lets such plots pass
        /// the first check even when they are not cartesian.
        /// </summary>
        private bool _isSwapAxis(IPlotDefinition plotDefinition)
        {
            return plotDefinition._getEncodingsDefinition() is IHierarchicalEncodingsDefinition;
        }

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, Options.IPlotConfigTextOption option,
            Options.IConfigPluginOption pluginOption)
        {
            if(!((plotDefinition is ICartesianPlotDefinition) || (_isSwapAxis(plotDefinition))))
                return null;

            // A null scope counts as point scope; only "point" or "Point" pass, so "series"
            // returns null.
            if (option.scope != null && option.scope != "point" && option.scope != "Point")
                return null;

            // These types are refused even when they passed the cartesian check.
            if (plotDefinition._getType() == "Radar"
                || plotDefinition._getType() == "Pie"
                || plotDefinition._getType() == "Donut")
                return null;

            // pluginOption and its arguments may be null; strict then stays null and a null option
            // reaches the constructor.
            Options.IOption arguments = pluginOption?.arguments;
            bool? strict = (arguments as IOptionStrictMode)?._strictMode;
            // Arguments already of the label option type are used as is; anything else has its raw
            // option wrapped.
            var belrovanOption = arguments is Options.IGCESDataLabelOption
                ? arguments as Options.IGCESDataLabelOption
                : new Options._BELROVANDataLabelOption(arguments?.option(), strict);
            // The plugin arguments carry their own scope, checked with the same rule as the text
            // option above.
            if (belrovanOption.scope != null
                && belrovanOption.scope != "point"
                && belrovanOption.scope != "Point")
                return null;

            return new _BelrovanCartesianDataPointLabelDefinition(plotDefinition, belrovanOption);
        }
    }
}
