namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the objects that plugins supply: data source definitions, date parsers, aggregators and string wrap policies.
    /// </summary>
    public interface IPluginObjectBuilder : IDataSourceDefinitionPluginBuilder, IDateParserPluginBuilder, IAggregatorPluginBuilder, IStringWrapPolicyPluginBuilder
    {
    }
}
