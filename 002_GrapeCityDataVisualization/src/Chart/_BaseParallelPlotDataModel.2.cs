/*
 * Abstract base for parallel-plot data models that keeps per-category values, series data and a
 * value encoding definition fixed at construction. The two arrays are not assigned in this class,
 * so they stay null until a derived class sets them, and the getters hand back those same arrays.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseParallelPlotDataModel<TValueDefinition>
		: _PlotDataModel<IParallelPlotDefinition>, IParallelPlotData
			where TValueDefinition : IValueEncodingDefinition
	{
		protected IParallelCategoryValueModel[] _categoryValues;
		protected IParallelSeriesData[] _seriesList;
		protected readonly TValueDefinition _valueDefinition;

		public _BaseParallelPlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection, TValueDefinition valueDefinition)
			: base(definition, dataSource, pluginCollection)
		{
			this._valueDefinition = valueDefinition;
		}

		/// <summary>
		/// Returns the field's array reference, so callers and the model share one array.
		/// </summary>
		public IParallelCategoryValueModel[] _getCategoryValues()
		{
			return this._categoryValues;
		}
		public IParallelSeriesData[] _getSeriesList()
		{
			return this._seriesList;
		}
	}
}
