/*
 * Base definition carrying a plugin collection and an image provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDefinition : IWithPluginObjectBuilder
    {
        PluginCollection _pluginCollection { get; }
        IImageProvider _imageProvider { get; }
    }
}
