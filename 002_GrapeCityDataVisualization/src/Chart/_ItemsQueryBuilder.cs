/*
 * Builds queries for item data sources. A source with its own definition builds its own query; any
 * other item source gets an _ItemsQuery. Sources of other kinds get null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryBuilder : IQueryBuilder, IQueryInterface
    {
        public static readonly _ItemsQueryBuilder _defaultBuilder = new _ItemsQueryBuilder();
        public IQuery _buildQuery(IDataSource dataSource, PluginCollection pluginCollection)
        {
            if (dataSource is _ItemsDataSource)
            {
                var definition = dataSource._getDataSourceDefinition();
                if (definition != null)
                {
                    return definition._buildQuery(dataSource);
                }
                return new _ItemsQuery(dataSource as _ItemsDataSource, _DefaultAggregator._defaultAggregator, new _ExcludeNullsFilter(), new _ExcludeNullsFilter());
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the empty name resolves to this builder; every other name returns null.
            if (name == "")
            {
                return this;
            }
            return null;
        }
    }
}
