namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder
    {
        public static readonly _ScatterCartesianPlotDefinitionPlugin _defaultPlugin = new _ScatterCartesianPlotDefinitionPlugin();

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
        /// constructor of Scatter cartesian definition builder
        /// </summary>
        public _ScatterCartesianPlotDefinitionPlugin()
        {
            name = "_scatter";
            type = "plot";
            priority = 0;
        }

        /// <summary>
        /// query interface
        /// </summary>
        /// <param name="name">name of interface</param>
        /// <returns>Scatter cartesian definition builder</returns>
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
            if (option.type == "_scatter")
            {
                return new _ScatterCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            
            return null;
        }
    }
}
