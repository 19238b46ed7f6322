/*
 * Provides the "xy" coordinate system. The plugin builds an _XyCoordinateSystemDefinition when the
 * requested type matches, and the internal view builder turns a layout view plus a definition into
 * an _XyCoordinateSystemView. Each class exposes a static shared instance.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  internal class _XyCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
  {
    public static readonly _XyCoordinateSystemViewBuilder _instance = new _XyCoordinateSystemViewBuilder();

    public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
    {
      return new _XyCoordinateSystemView(layoutView, definition);
    }
  }

  public class _XyCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder, IQueryInterface, IPlugin
  {
    public readonly static _XyCoordinateSystemPlugin _defaultPlugin = new _XyCoordinateSystemPlugin();

    public _XyCoordinateSystemPlugin()
    {
      name = "xy";
      type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
      priority = 0;
    }

    /// <summary>
    /// Here type is the requested coordinate system kind, not the plugin's type property that it
    /// shadows. A mismatch returns null, and the alignments are passed on as given, null included.
    /// </summary>
    public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
    {
      if (type == _XyCoordinateSystemDefinition._type)
      {
        return new _XyCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
      }

      return null;
    }

    public string name { get; private set; }

    public IQueryInterface queryInterface(string name)
    {
      if (name == "IPlugin" || name == "ICoordinateSystemDefinitionBuilder")
        return this;

      return null;
    }

    public string type { get; private set; }

    public double priority { get; private set; }
  }
}
