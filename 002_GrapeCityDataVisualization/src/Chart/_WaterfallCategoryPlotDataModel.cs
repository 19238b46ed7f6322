/*
 * Builds category plot data for a waterfall chart by running the ordinary Cartesian category
 * initialization and then letting the definition's total-point policy add total points.
 */
#nullable disable warnings

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallCategoryPlotDataModel<TDefinition> : _CartesianCategoryPlotDataModel<TDefinition>
        where TDefinition : class, IWaterfallPlotDefinition, IPlotDefinitionWithSupportMirror
    {
        public _WaterfallCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition)
            : base(definition, dataSource, categoryEncodingDefinition)
        {
        }

        public override void _initialize()
        {
            base._initialize();
            // Runs after base._initialize() so the policy is handed the groups, points, category
            // dimension and category models that the base step works with.
            _definition._getTotalPointPolicy()._addTotalPointDataModel(___groups, ___points, _categoryDimension, _categoryModels);
        }
    }
}
