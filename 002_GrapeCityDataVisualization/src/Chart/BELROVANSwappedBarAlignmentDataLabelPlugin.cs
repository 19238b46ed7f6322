/*
 * Builds the data-label definition for labels on horizontal bars. It answers only for point or
 * node scope, and only when plugin options are present and the plot reports type BarChart with
 * swapAxes set. Plugin arguments that already implement the swapped-bar option interface are used
 * as they are. Other arguments have their raw option wrapped in an overlay option that carries any
 * strict mode they expose. A shared default instance is named dataLabel, has priority 4, and is
 * exposed through queryInterface as a builder.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANSwappedBarAlignmentDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance: name, type and priority are set once in the constructor and have
        /// private setters, so one object can serve every call.
        /// </summary>
        public static readonly BELROVANSwappedBarAlignmentDataLabelPlugin defaultPlugin = new BELROVANSwappedBarAlignmentDataLabelPlugin();
        string _name;
        string _type;
        double _priority;
        public BELROVANSwappedBarAlignmentDataLabelPlugin()
        {
            this.name = "dataLabel";
            this.type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
            this.priority = 4;
        }
        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // A null scope counts as point scope, so labels without an explicit scope reach this
            // builder.
            if (option.scope == null || option.scope == "point" || option.scope == "node")
            {
                if (pluginOption != null && plotDefinition._getType() == "BarChart" && plotDefinition._plotConfigOption.swapAxes)
                {
                    var obj = pluginOption.arguments;
                    // Strict mode is forwarded only when the arguments carry it; otherwise the
                    // overlay receives null.
                    var strictMode = obj is IOptionStrictMode ? ((IOptionStrictMode)obj)._strictMode : null;
                    var optionConfig = obj is IGCESSwappedBarAlignmentDataLabelOption ? obj as IGCESSwappedBarAlignmentDataLabelOption : new _BELROVANSwappedBarAlignmentDataLabelOverlayOption(obj == null ? null : obj.option(), strictMode);
                    // The scope is checked again on the resolved plugin option, which is separate
                    // from the text option checked above.
                    if (optionConfig.scope == null || optionConfig.scope == "point" || optionConfig.scope == "node")
                    {
                        return new _BelrovanSwappedBarAlignmentDataPointLabelDefinition(plotDefinition, optionConfig);
                    }
                }
            }
            // Null tells the caller this builder does not apply, for example to a bar chart
            // without swapped axes or to any other plot type.
            return null;
        }
        public string name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public string type
        {
            get { return _type; }
            private set { _type = value; }
        }
        public double priority
        {
            get { return _priority; }
            private set { _priority = value; }
        }
        /// <summary>
        /// Only the builder and query interface names return this object; asking for IPlugin
        /// returns null even though the class implements it.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IDataLabelDefinitionBuilder" || name == "IQueryInterface")
            {
                return this;
            }
            return null;
        }
    }
}
