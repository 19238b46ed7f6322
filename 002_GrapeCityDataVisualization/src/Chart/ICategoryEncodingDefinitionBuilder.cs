namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines builder of type ICategoryEncodingDefinition.
    /// </summary>
    /// <typeparam name="TCategoryEncodingDefinition">Type of category encoding definition.</typeparam>
    public interface ICategoryEncodingDefinitionBuilder<TCategoryEncodingDefinition> where TCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
        /// <summary>
        /// Build encoding definition with type TCategoryEncodingDefinition.
        /// </summary>
        TCategoryEncodingDefinition _buildCategoryEncodingDefinition(IPlotDefinition plotDefinition, Options.ICategoryEncodingOption option);
    }
}
