/*
 * Narrows the generic builder to numbers. It inherits the split, schema lookup and format parsing,
 * and overrides only the factory, so a field present in the schema that does not implement
 * INumberDataField yields null rather than a date, bin or plain definition. The static instance is
 * the shared entry point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    /**
     * @internal
     */
    public class _NumberDataFieldDefinitionBuilder : _DataFieldDefinitionBuilder
    {
        /// <summary>
        /// _numberDataFieldDefinitionBuilder
        /// </summary>
		public static readonly _NumberDataFieldDefinitionBuilder _numberDataFieldDefinitionBuilder = new _NumberDataFieldDefinitionBuilder();

        /// <summary>
        /// _createDataFieldDefinition
        /// </summary>
		protected override IDataFieldDefinition _createDataFieldDefinition(IDataField dataField, string format, string label)
        {
            if (dataField is INumberDataField)
            {
                return new _NumberDataFieldDefinition(dataField as INumberDataField, format, label);
            }
            return null;
        }

    }
}
