/*
 * Builds Sankey plot data models through a template method. `_buildPlotData` accepts only Sankey
 * definitions and asks a subclass to create the model. It then initializes that model before
 * returning it. The radial and XY subclasses differ only in the model type they create, and each
 * exposes a shared default instance.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _SankeyPlotDataModelBuilder : IPlotDataBuilder
    {
        protected _SankeyPlotDataModelBuilder() { }

        public IPlotDataModel _buildPlotData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            if (plotDefinition as ISankeyPlotDefinition != null)
            {
                var plotData = _createData(plotDefinition, dataSource);
                // Initialization happens here for every created model, so subclasses only
                // construct and must not return null.
                plotData._initialize();
                return plotData;
            }

            // Non-Sankey definitions yield null without calling `_createData`.
            return null;
        }

        protected abstract IPlotDataModel _createData(IPlotDefinition plotDefinition, IDataSource dataSource);

    }

    public class _SankeyRadialPlotDataModelBuilder : _SankeyPlotDataModelBuilder
    {
        protected override IPlotDataModel _createData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _SankeyRadialPlotDataModel(dataSource, plotDefinition);
        }

        public static readonly _SankeyRadialPlotDataModelBuilder _defaultBuilder = new _SankeyRadialPlotDataModelBuilder();
    }


    public class _SankeyXyPlotDataModelBuilder : _SankeyPlotDataModelBuilder
    {
        protected override IPlotDataModel _createData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _SankeyXyPlotDataModel(dataSource, plotDefinition);
        }

        public static readonly _SankeyXyPlotDataModelBuilder _defaultBuilder = new _SankeyXyPlotDataModelBuilder();
    }
}
