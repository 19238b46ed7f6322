namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// builder for cartesian plot
    /// </summary>
    public class _TextCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder
    {
        /// <summary>
        /// default cartesian text definition builder
        /// </summary>
        public static readonly _TextCartesianPlotDefinitionPlugin _defaultPlugin = new _TextCartesianPlotDefinitionPlugin();

        /// <summary>
        /// plugin name
        /// </summary>
        public string name { get; private set; }
        /// <summary>
        /// plugin type
        /// </summary>
        public string type { get; private set; }
        /// <summary>
        /// priority of plugin
        /// </summary>
        public double priority { get; private set; }

        /// <summary>
        /// constructor of text cartesian definition builder
        /// </summary>
        public _TextCartesianPlotDefinitionPlugin()
        {
            name = "_text";
            type = "plot";
            priority = 0;
        }

        /// <summary>
        /// query interface
        /// </summary>
        /// <param name="name">name of interface</param>
        /// <returns>text cartesian definition builder</returns>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "plugin" || name == "plotDefinitionBuilder")
            {
                return this;
            }
            return null;
        }


        /// <summary>
        /// new plot definition 
        /// </summary>
        /// <param name="layoutDefinition">plot list layout</param>
        /// <param name="option">plot option</param>
        /// <param name="context">build plot definition context</param>
        /// <returns>plot definition</returns>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == "_text")
            {
                return new _TextCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }

            return null;
        }
    }
}
