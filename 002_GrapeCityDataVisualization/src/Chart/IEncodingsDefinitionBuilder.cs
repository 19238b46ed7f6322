namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines builder of type IEncodingsDefinition.
    /// </summary>
    /// <typeparam name="TEncodingsDefinition">Type of encoding definition.</typeparam>
    public interface IEncodingsDefinitionBuilder<TEncodingsDefinition> where TEncodingsDefinition : IEncodingsDefinition
    {
        /// <summary>
        /// Build encoding definition with type TEncodingsDefinition.
        /// </summary>
        TEncodingsDefinition _buildEncodingsDefinition(IPlotDefinition plotDefinition, Options.IPlotEncodingsOption option);
    }
}
