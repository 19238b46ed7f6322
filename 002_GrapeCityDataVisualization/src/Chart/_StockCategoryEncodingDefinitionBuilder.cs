/*
 * Narrows the Cartesian category encoding to the kinds a stock plot accepts. The base builder
 * creates the definition, which is kept only when its first data field is a date or string field.
 * A null from the base, an empty field list or any other first field type yields null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockCategoryEncodingDefinitionBuilder : _CartesianCategoryEncodingDefinitionBuilder
    {
        static public readonly _StockCategoryEncodingDefinitionBuilder _categoryEncodingDefinitionBuilder = new _StockCategoryEncodingDefinitionBuilder();

        public override ICartesianCategoryEncodingDefinition _buildCategoryEncodingDefinition(IPlotDefinition plotDefinition, ICategoryEncodingOption option)
        {
            var definition = base._buildCategoryEncodingDefinition(plotDefinition, option);
            if (definition != null)
            {
                IDataFieldDefinition firstDataFieldDefinition = null;
                var definitions = definition._dataFieldDefinitions;
                if (definitions.Count > 0)
                {
                    firstDataFieldDefinition = definitions[0];
                }
                if (firstDataFieldDefinition != null)
                {
                    // Only the first field decides; later fields in the list are not checked.
                    if (firstDataFieldDefinition._getDataField() is IDateDataField)
                    {
                        return definition;
                    }
                    if (firstDataFieldDefinition._getDataField() is IStringDataField)
                    {
                        return definition;
                    }
                }
                return null;
            }
            return null;
        }

    }
}
