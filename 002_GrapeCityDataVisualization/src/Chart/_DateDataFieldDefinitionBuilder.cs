/*
 * Narrows the generic builder to dates. It inherits the whole split, schema lookup and format
 * parsing, and overrides only the factory, so a field that exists in the schema but does not
 * implement IDateDataField yields null instead of another definition kind. The static instance is
 * the shared entry point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    /**
     * @internal
     */
    public class _DateDataFieldDefinitionBuilder : _DataFieldDefinitionBuilder
    {
        /// <summary>
        /// _dateDataFieldDefinitionBuilder
        /// </summary>
		public static readonly _DateDataFieldDefinitionBuilder _dateDataFieldDefinitionBuilder = new _DateDataFieldDefinitionBuilder();

        /// <summary>
        /// _createDataFieldDefinition
        /// </summary>
		protected override IDataFieldDefinition _createDataFieldDefinition(IDataField dataField, string format, string label)
        {
            if (dataField is IDateDataField)
            {
                return new _DateDataFieldDefinition(dataField as IDateDataField, format, label);
            }
            return null;
        }

    }
}
