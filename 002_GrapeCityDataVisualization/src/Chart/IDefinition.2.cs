/*
 * Declares the base definition, which carries a plugin collection and an image provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDefinition
	{
		PluginCollection _pluginCollection { get; }
		IImageProvider _imageProvider { get; }
	}
}
