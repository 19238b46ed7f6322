namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Interface for sort definition generator.
    /// </summary>
    public interface ISortDefinitionGenerator
    {
        /// <summary>
        /// Build sort definition from sort encoding option.
        /// </summary>
        ISortDefinition _buildSortDefinition(Options.ISortEncodingOption sortOption, IDataSchema dataSchema, string baseField, Options.Aggregate? baseAggregate = null);
    }
}
