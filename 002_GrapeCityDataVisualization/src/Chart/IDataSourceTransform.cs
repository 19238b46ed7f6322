/*
 * Applies a transform option to a data source dictionary using a date parser; the plugin
 * collection defaults to null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IDataSourceTransform : IQueryInterface
    {
        void transform(IDataSourceDictionary dataSourceDictionary, ITransformOption option, IDateParser dateParser, PluginCollection pluginCollection = null);
    }
}
