/*
 * Keeps a lazily created, static collection of waterfall overlay definition builders that starts
 * with the default builder. It asks the builders in turn for a plot's overlay definition, and the
 * first definition that is not null wins. Plugins are converted by keeping only those that
 * implement the waterfall builder interface.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInWaterfallOverlayDefinitionBuilderCollection : _BuildInObjectCollection<IWaterfallOverlayDefinitionBuilder>
  {
    public const string _pluginType = "Waterfall";

    static _BuildInWaterfallOverlayDefinitionBuilderCollection _builds;

    /// <summary>
    /// The method is synchronized, so concurrent first calls cannot create two instances; later
    /// calls return the cached collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static _BuildInWaterfallOverlayDefinitionBuilderCollection _builders()
    {
      if (_builds == null)
      {
        _builds  = new _BuildInWaterfallOverlayDefinitionBuilderCollection(new List<IWaterfallOverlayDefinitionBuilder>()
                                                                            {
                                                                              new _DefaultWaterfallOverlayDefinitionBuilder()
                                                                            },
                                                                          "");
      }
      return _builds;
    }

    public _BuildInWaterfallOverlayDefinitionBuilderCollection(List<IWaterfallOverlayDefinitionBuilder> objects, string type) : base(objects, type)
    {


    }

    protected override IWaterfallOverlayDefinitionBuilder _convert(IPlugin plugin)
    {
      if (plugin is IWaterfallOverlayDefinitionBuilder)
      {
        return plugin as IWaterfallOverlayDefinitionBuilder;
      }
      return null;
    }

    public IOverlayDefinition _waterfall(IPlotDefinition plotDefinition, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
    {
      // Builders are tried in the order in which the base collection returns them for these plugin
      // options.
      var objectInfos = this._objects(pluginOptions, pluginCollection);
      foreach (var objectInfo in objectInfos)
      {
        var overlayDefinition = objectInfo.item._buildWaterfallOverlayDefinition(plotDefinition);
        // The first builder that returns a definition ends the search; if every builder returns
        // null, this method returns null too.
        if (overlayDefinition != null)
        {
          return overlayDefinition;
        }
      }

      return null;
    }

  }
}
