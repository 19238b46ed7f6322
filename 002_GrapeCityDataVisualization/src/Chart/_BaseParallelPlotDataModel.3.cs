/*
 * Holds the category values and series list shared by parallel plots. Both start as empty arrays,
 * so the getters return an empty list rather than null until a subclass fills the protected
 * fields.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 平行图的绘图数据
    /// </summary>
    public abstract class _BaseParallelPlotDataModel : _BasePlotDataModel<IParallelEncodingsDefinition, IParallelPlotDefinition>, IParallelPlotData
    {
        /// <summary>
        /// Replaced as a whole by subclasses; callers receive the current list.
        /// </summary>
        protected IReadOnlyList<IParallelCategoryValueModel> _categoryValues;
        protected IReadOnlyList<IParallelSeriesData> _seriesList;

        public _BaseParallelPlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource) : base(definition, dataSource)
        {
           _categoryValues = new IParallelCategoryValueModel[0];
           _seriesList = new IParallelSeriesData[0];
        }

        public IReadOnlyList<IParallelCategoryValueModel> _getCategoryValues()
        {
            return _categoryValues;
        }

        public IReadOnlyList<IParallelSeriesData> _getSeriesList()
        {
            return _seriesList;
        }
    }
}
