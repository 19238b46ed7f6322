/*
 * Keeps one shared, lazily created collection of plot definition builders registered under the
 * "Plot" plugin type, and resolves a plot definition by asking each builder in turn.
 * _findPlotDefinition walks the builders that _objects yields for the given plugin options and
 * collection, and returns the first non-null definition, or null when no builder produces one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
  public class _BuildInPlotDefinitionBuilderCollection : _BuildInObjectCollection<IPlotDefinitionBuilder> {
    private static _BuildInPlotDefinitionBuilderCollection __buildInPlotDefinitionBuilders;
    public const string _pluginType = "Plot";

    /// <summary>
    /// Synchronized locks on the type for this static method, so concurrent first calls create only
    /// one instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static _BuildInPlotDefinitionBuilderCollection _buildInPlotDefinitionBuilders() {
      if (__buildInPlotDefinitionBuilders == null) {
        __buildInPlotDefinitionBuilders = new _BuildInPlotDefinitionBuilderCollection(new List<IPlotDefinitionBuilder>(), _pluginType);
      }
      return __buildInPlotDefinitionBuilders;
    }

    public _BuildInPlotDefinitionBuilderCollection(List<IPlotDefinitionBuilder> objects, string type) : base(objects, type) {
    }

    /// <summary>
    /// Plugins that are not plot definition builders map to null.
    /// </summary>
    protected override IPlotDefinitionBuilder _convert(IPlugin plugin) {
      if (plugin is IPlotDefinitionBuilder) {
        return plugin as IPlotDefinitionBuilder;
      }
      return null;
    }

    public IPlotDefinition _findPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, List<ICoordinateSystemDefinition> coordinateSystemDefinitions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) {
      foreach (var plotBuilder in this._objects(pluginOptions, pluginCollection)) {
        // Each builder gets its own context, though all of them wrap the same list.
        var plotDefinition = plotBuilder.item._buildPlotDefinition(layoutDefinition, option, new _PlotDefinitionBuilderContext(coordinateSystemDefinitions));
        if (plotDefinition != null) {
          return plotDefinition;
        }
      }
      return null;
    }
  }
}
