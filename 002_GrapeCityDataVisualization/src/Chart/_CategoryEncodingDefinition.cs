/*
 * Abstract base for category encodings. Along with the plot definition passed to its base, it
 * stores whether nulls are excluded, plus a filter, a sort and a data slice sort definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CategoryEncodingDefinition : _EncodingDefinition, ICategoryEncodingDefinition
    {
        public _CategoryEncodingDefinition(IPlotDefinition plotDefinition, bool excludeNulls, IFilterDefinition filterDefinition, ISortDefinition sortDefinition, ISortDefinition dataSliceSortDefinition) : base(plotDefinition)
        {
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }

        /// <summary>
        /// These four values are assigned only in the constructor shown here.
        /// </summary>
        public bool _excludeNulls { get; private set; }
        public IFilterDefinition _filterDefinition { get; private set; }
        public ISortDefinition _sortDefinition { get; private set; }
        public ISortDefinition _dataSliceSortDefinition { get; private set; }
    }
}
