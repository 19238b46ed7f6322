/*
 * Turns a waterfall plot definition and its data source into plot data. Only the category form is
 * built, using the waterfall category model that appends total points.
 */
#nullable disable warnings

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotDataBuilder<TPlotDefinition> : _CartesianPlotDataBuilder<TPlotDefinition> where TPlotDefinition : class, IWaterfallPlotDefinition, IPlotDefinitionWithSupportMirror
    {
        protected override IPlotData _createData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var categoryEncodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();

            // Without a Cartesian category encoding, no data is built and the caller receives
            // null, because this builder has no other data form to fall back on.
            if (categoryEncodingDefinition != null)
            {
                return this._createCategoryData(plotDefinition, categoryEncodingDefinition, dataSource);
            }

            return null;
        }

        protected override IPlotData _createCategoryData(TPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
        {
            // The waterfall model is returned in place of the plain Cartesian category model, so
            // the total points get added during initialization.
            return new _WaterfallCategoryPlotDataModel<TPlotDefinition>(plotDefinition, dataSource, categoryEncodingDefinition);
        }
    }
}
