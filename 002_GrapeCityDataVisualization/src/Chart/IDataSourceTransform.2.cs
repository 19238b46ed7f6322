/*
 * Declares a transform that receives a data source dictionary and a transform option and returns
 * nothing. Its plugin collection defaults to null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial interface IDataSourceTransform : IQueryInterface
	{
		void transform(IDataSourceDictionary dataSourceDictionary, ITransformOption option, PluginCollection pluginCollection = null);
	}
}
