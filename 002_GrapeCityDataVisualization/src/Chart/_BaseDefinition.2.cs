/*
 * Serves as the base for definitions that belong to an owner definition and share that owner's
 * plugin collection and image provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _BaseDefinition<TOwner> : IDefinition where TOwner : IDefinition
  {
    protected readonly TOwner _owner;

    public _BaseDefinition(TOwner owner)
    {
      this._owner = owner;
      // Both values are read from the owner once, here. If the owner's values are replaced later,
      // this definition keeps the earlier references.
      this._pluginCollection = owner._pluginCollection;
      this._imageProvider = owner._imageProvider;
    }

    private PluginCollection _field_pluginCollection;
    public PluginCollection _pluginCollection
    {
      get
      {
        return _field_pluginCollection;
      }
      private set
      {
        _field_pluginCollection = value;
      }
    }

    private IImageProvider _field_imageProvider;
    public IImageProvider _imageProvider
    {
      get
      {
        return _field_imageProvider;
      }
      private set
      {
        _field_imageProvider = value;
      }
    }

  }
}
