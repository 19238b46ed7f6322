using System.Collections.Generic;
using System.Dynamic;
using GrapeCity.DataVisualization.Chart.Localization;
using GrapeCity.DataVisualization.TypeScript.Compatible;
using GrapeCity.DataVisualization.TypeScript.Compatible.Array;
using GrapeCity.DataVisualization.TypeScript.Compatible.Audit;
using GrapeCity.DataVisualization.TypeScript.Compatible.Debug;
using GrapeCity.DataVisualization.TypeScript.Compatible.Math;
using GrapeCity.DataVisualization.TypeScript.Compatible.Object;
using GrapeCity.DataVisualization.TypeScript.Compatible.Reflection;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript.Compatible.Text;
using GrapeCity.DataVisualization.TypeScript.Compatible.Serialization;
using GrapeCity.DataVisualization.TypeScript.Compatible;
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
	}
}
