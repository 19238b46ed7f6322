namespace GrapeCity.DataVisualization.Chart
{
    using System;

    /// <summary>
    /// Defines builder of type IContentEncodingDefinition.
    /// </summary>
    /// <typeparam name="TDefinition">
    /// Type of content definition. Must be IEncodingDefinition
    /// </typeparam>
    public interface IContentEncodingDefinitionBuilder<TDefinition> where TDefinition : IEncodingDefinition
    {
        /// <summary>
        /// Build encoding definition with type TDefinition.
        /// </summary>
        TDefinition _buildContentEncodingDefinition(IPlotDefinition plotDefinition, Options.IContentEncodingOption option);
    }
}
