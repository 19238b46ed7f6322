/*
 * Adds waterfall total points to a cartesian category data model. Once the base initialization is
 * done, the definition's total point policy receives the groups, points, category dimension and
 * category models and adds its total point data models to them.
 */
using GrapeCity.DataVisualization.TypeScript; // ArrayExtensions for Extensions.cs
using GrapeCity.DataVisualization.Chart.Models; // Definition for Extensions.cs
using System; // Stream for Extensions.cs

namespace GrapeCity.DataVisualization.Chart
{
	// @startIgnore
	/**
	 * @hidden
	 * @private
	 */
	public class _WaterfallCategoryPlotDataModel<TDefinition> : _CartesianCategoryPlotDataModel<TDefinition> where TDefinition : class, IWaterfallPlotDefinition, IPlotDefinitionWithSupportMirror
	{

		public _WaterfallCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition): base(definition, dataSource, categoryEncodingDefinition)
		{

		}

		public override void _initialize()
		{
			base._initialize();

			// Must follow base._initialize, because the policy works on the collections that step
			// fills.
			this._definition._getTotalPointPolicy()._addTotalPointDataModel(this.___groups, this.___points, this._categoryDimension, this._categoryModels);
		}
	}
}
