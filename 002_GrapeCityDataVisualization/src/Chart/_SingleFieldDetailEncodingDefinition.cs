/*
 * Detail encoding for a single data field with a grouping option and a null-exclusion flag. The
 * sort definition goes to the detail base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SingleFieldDetailEncodingDefinition : _DetailEncodingDefinition, ISingleFieldDetailEncodingDefinition
    {
        public _SingleFieldDetailEncodingDefinition(
            IDataFieldDefinition dataFieldDefinition,
            GrapeCity.DataVisualization.Options.Group group,
            bool excludeNulls,
            ISortDefinition sortDefinition)
            : base(sortDefinition)
        {
            // Group, field and null flag are kept here, not in the base, and are read-only
            // afterwards.
            _group = group;
            _dataFieldDefinition = dataFieldDefinition;
            _excludeNulls = excludeNulls;
        }

        public Options.Group _group { get; private set; }
        public IDataFieldDefinition _dataFieldDefinition { get; private set; }
        public bool _excludeNulls { get; private set; }
    }
}
