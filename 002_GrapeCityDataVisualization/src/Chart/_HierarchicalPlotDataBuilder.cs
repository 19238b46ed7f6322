/*
 * Creates a hierarchical plot data model over the data source and initializes it before returning
 * it, so callers always get a ready model.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalPlotDataBuilder : IPlotDataBuilder
    {
        public IPlotDataModel _buildPlotData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var plotData = _createData(plotDefinition, dataSource);
            // The model must be initialized before use, so initialization happens here rather than
            // being left to callers.
            plotData._initialize();
            return plotData;
        }
        protected IPlotDataModel _createData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _HierarchicalPlotDataModel(dataSource, plotDefinition);
        }
    }
}
