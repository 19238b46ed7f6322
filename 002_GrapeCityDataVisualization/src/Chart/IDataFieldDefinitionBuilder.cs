namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines builder of type IDataFieldDefinition.
    /// </summary>
    public interface IDataFieldDefinitionBuilder
    {
        /// <summary>
        /// Build field with aggregation.
        /// </summary>
        /// <param name="fieldWithFormat">Field name with aggregate...</param>
        /// <param name="dataSchema">The data schema.</param>
        /// <param name="label">Field label.</param>
        /// <returns>Just created data field definition</returns>
        IDataFieldDefinition _buildDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string label);
    }
}
