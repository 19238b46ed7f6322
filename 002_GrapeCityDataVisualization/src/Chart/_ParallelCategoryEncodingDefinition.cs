/*
 * Stores the one data field definition that drives a parallel plot's category on top of the
 * general category encoding, whose last constructor argument is passed as null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelCategoryEncodingDefinition : _CategoryEncodingDefinition, IParallelCategoryEncodingDefinition
    {
        readonly IDataFieldDefinition _dataFieldDefinition;
        /// <summary>
        /// Null exclusion, filtering and sorting are handled by the base category encoding; this
        /// type only adds the field.
        /// </summary>
        public _ParallelCategoryEncodingDefinition(IPlotDefinition plotDefinition, IDataFieldDefinition dataFieldDefinition, bool excludeNulls, IFilterDefinition filterDefinition, ISortDefinition sortDefinition) : base(plotDefinition, excludeNulls, filterDefinition, sortDefinition, null)
        {
            this._dataFieldDefinition = dataFieldDefinition;
        }
        public IDataFieldDefinition _getDataFieldDefinition()
        {
            return this._dataFieldDefinition;
        }
    }
}
