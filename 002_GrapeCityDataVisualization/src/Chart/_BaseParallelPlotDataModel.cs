/*
 * Base data model for parallel plots that holds the category values and the series list built for
 * a plot definition and a data source. Both lists start empty and are stored in protected fields,
 * so subclasses can replace them. Public getters hand out the stored lists, and the explicit
 * interface methods return array copies.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseParallelPlotDataModel : _BasePlotDataModel<IParallelEncodingsDefinition, IParallelPlotDefinition>, IParallelPlotData, IPlotData
	{
		protected IReadOnlyList<IParallelCategoryValueModel> _categoryValues;

		protected IReadOnlyList<IParallelSeriesData> _seriesList;

		public _BaseParallelPlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource) : base(definition, dataSource)
		{
			// Empty lists mean the getters never return null, even before a subclass fills them.
			this._categoryValues = new List<IParallelCategoryValueModel>(0);
			this._seriesList = new List<IParallelSeriesData>(0);
		}

		public IReadOnlyList<IParallelCategoryValueModel> _getCategoryValues()
		{
			return this._categoryValues;
		}

		public IReadOnlyList<IParallelSeriesData> _getSeriesList()
		{
			return this._seriesList;
		}

		IParallelCategoryValueModel[] IParallelPlotData._getCategoryValues()
		{
			// ToArray builds a new array, so callers through the interface can't change the stored
			// list.
			return System.Linq.Enumerable.ToArray(this._categoryValues);
		}

		IParallelSeriesData[] IParallelPlotData._getSeriesList()
		{
			return System.Linq.Enumerable.ToArray(this._seriesList);
		}
	}
}
