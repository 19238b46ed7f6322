namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines a parallel plot category encoding definition.
    /// </summary>
    public interface IParallelCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
		IDataFieldDefinition _getDataFieldDefinition();
	}
}
