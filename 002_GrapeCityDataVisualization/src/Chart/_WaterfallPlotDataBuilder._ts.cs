/*
 * Creates the data model for waterfall plots. Only category data is supported: when the generic
 * encodings hold a cartesian category encoding definition, the plot gets a
 * _WaterfallCategoryPlotDataModel, which adds total points during initialization; otherwise
 * _createData returns null.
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
	public class _WaterfallPlotDataBuilder<TPlotDefinition> : _CartesianPlotDataBuilder<TPlotDefinition> where TPlotDefinition : class, IWaterfallPlotDefinition, IPlotDefinitionWithSupportMirror
	{

		protected override IPlotData _createData(TPlotDefinition plotDefinition, IDataSource dataSource)
		{
			var categoryEncodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
			if (categoryEncodingDefinition != null)
			{
				return this._createCategoryData(plotDefinition, categoryEncodingDefinition, dataSource);
			}

			return null;
		}

		/// <summary>
		/// Overrides the factory so that category data is built as the waterfall model.
		/// </summary>
		protected override IPlotData _createCategoryData(TPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
		{
			return new _WaterfallCategoryPlotDataModel<TPlotDefinition>(plotDefinition, dataSource, categoryEncodingDefinition);
		}

	}
}
