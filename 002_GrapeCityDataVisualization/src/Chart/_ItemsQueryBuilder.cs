namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryBuilder : IQueryBuilder, IQueryInterface
    {
        public static readonly _ItemsQueryBuilder _defaultBuilder = new _ItemsQueryBuilder();
        public IQuery _buildQuery(IDataSource dataSource, PluginCollection pluginCollection)
        {
            if (dataSource is _ItemsDataSource)
            {
                return new _ItemsQuery(dataSource as _ItemsDataSource, pluginCollection);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }
            return null;
        }
    }
}
