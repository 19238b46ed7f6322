namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines builder of type IDetailEncodingDefinition.
    /// </summary>
    public interface IDetailEncodingDefinitionBuilder
    {
        /// <summary>
        /// Build detail encoding definition of type IDetailEncodingDefinition.
        /// </summary>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="option">The detail encoding option.</param>
        /// <returns>Just created detail encoding definition.</returns>
        IDetailEncodingDefinition _buildDetailEncodingDefinition(IPlotDefinition plotDefinition, Options.IDetailEncodingOption option);
    }
    /// <summary>
    /// Defines builder of type IDetailEncodingDefinition.
    /// </summary>
    public interface IDetailEncodingDefinitionListBuilder
    {
        /// <summary>
        /// Build detail encoding definition of type IDetailEncodingDefinition.
        /// </summary>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="option">The detail encoding option.</param>
        /// <returns>Just created detail encoding definition.</returns>
        List<IDetailEncodingDefinition> _buildDetailEncodingDefinitions(IPlotDefinition plotDefinition, List<Options.IDetailEncodingOption> option);
    }
}
