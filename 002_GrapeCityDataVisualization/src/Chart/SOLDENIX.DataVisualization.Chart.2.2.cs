/*
 * Supplies the bar-style cartesian plot and the shared builder registries it draws on. The plugin
 * accepts only options typed "BarCartesian" and builds a plot definition bound to the data schema
 * that the layout finds for the option's data. That definition makes a view only for cartesian
 * plot data, and it adds a waterfall overlay after the inherited overlays. Three collections hold
 * default bar-width policy builders, cluster-key builders and data-point view layouts. Each one is
 * created on first request and shared after that, and plugins found at call time can join their
 * defaults.
 */
using dt = dq;
namespace GrapeCity.DataVisualization.Chart
{
  public partial class _BarCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, IBarCartesianPlotDefinition, ICartesianPlotDefinition, IGenericPlotDefinition<ICartesianEncodingsDefinition>, IPlotDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider where TOwner : class, ILayoutDefinition
  {
    public _BarCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
      : base(layoutDefinition, schema, option, legendSymbolViewBuilder)
    {
    }

    /// <summary>
    /// Any plot data that is not ICartesianPlotData gives null, so no view is made for it and no
    /// exception is thrown.
    /// </summary>
    protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
    {
      return plotData is ICartesianPlotData ? new _BarCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData) : null;
    }

    protected override System.Collections.Generic.List<IOverlayDefinition> _createOverlayDefinitions(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IOverlayOption> overlayOptions, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
    {
      // The inherited overlays come first, so the waterfall overlay always ends up last in the
      // list.
      System.Collections.Generic.List<IOverlayDefinition> overlayDefinitions = base._createOverlayDefinitions(overlayOptions, pluginOptions, pluginCollection);
      IOverlayDefinition overlayDefinition = _BuildInWaterfallOverlayDefinitionBuilderCollection._builders()._waterfall(this, pluginOptions, pluginCollection);
      // The waterfall builder may return null, for example when nothing in the options or plugins
      // asks for it, and then the base list is returned unchanged.
      if (overlayDefinition != null)
        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IOverlayDefinition>(overlayDefinitions, new IOverlayDefinition[1]
        {
          overlayDefinition
        });
      return overlayDefinitions;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BarCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
  {
    /// <summary>
    /// A single shared instance that can be registered without constructing a new plugin each time.
    /// </summary>
    public static readonly _BarCartesianPlotDefinitionPlugin _defaultPlugin = new _BarCartesianPlotDefinitionPlugin();

    public _BarCartesianPlotDefinitionPlugin()
    {
      // The name and type come from dt.j lookups, so their text cannot be read here. The priority
      // is 0.
      this.name = dt.j("", 61558);
      this.priority = 0;
      this.type = dt.j("", 57591);
    }

    public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
    {
      // Any other option type returns null, which leaves the option for other builders that handle
      // different plot types.
      if (!(option.type == "BarCartesian"))
        return null;
      // No legend symbol view builder is passed, so what the base class does with null decides the
      // legend symbols. The schema is looked up by the option's data reference.
      return new _BarCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
    }

    public string name
    {
      get
      {
        return this._name;
      }

      private set
      {
        this._name = value;
      }
    }

    public string type
    {
      get
      {
        return this._type;
      }

      private set
      {
        this._type = value;
      }
    }

    public double priority
    {
      get
      {
        return this._priority;
      }

      private set
      {
        this._priority = value;
      }
    }

    public IQueryInterface queryInterface(string name)
    {
      // Only these two interface names resolve to this object. Any other name, including null,
      // gives null.
      if (name == "PlotDefinitionBuilder" || name == "Plugin")
        return this;
      return null;
    }

    private string _name;
    private string _type;
    private double _priority;
  }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInBarWidthOptionPolicyBuilderCollection : _BuildInObjectCollection<IBarWidthOptionPolicyBuilder>
  {
    private static _BuildInBarWidthOptionPolicyBuilderCollection _defaultBuilders;
    public const string _pluginType = "BarWidthOptionPolicy";

    /// <summary>
    /// Synchronized locks on the type, so two threads making the first call at once still create
    /// only one shared instance.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static _BuildInBarWidthOptionPolicyBuilderCollection _defaultBuildInBarWidthOptionPolicyBuilders()
    {
      if (_defaultBuilders == null)
        _defaultBuilders = new _BuildInBarWidthOptionPolicyBuilderCollection(new System.Collections.Generic.List<IBarWidthOptionPolicyBuilder>(), "BarWidthOptionPolicy");
      return _defaultBuilders;
    }

    public _BuildInBarWidthOptionPolicyBuilderCollection(System.Collections.Generic.List<IBarWidthOptionPolicyBuilder> objects, string type)
      : base(objects, type)
    {
    }

    protected override IBarWidthOptionPolicyBuilder _convert(IPlugin plugin)
    {
      // Plugins of other kinds turn into null, which keeps only bar-width policy builders.
      return !(plugin is IBarWidthOptionPolicyBuilder) ? null : plugin as IBarWidthOptionPolicyBuilder;
    }

    public IBarWidthOptionPolicy _barWidthOptionPolicy(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
    {
      // The entries come from _objects, which combines this collection's items with any matching
      // plugin options and plugins. The first builder that returns a non-null policy wins, so
      // order sets precedence.
      foreach (_BuildInObjectInfo<IBarWidthOptionPolicyBuilder> buildInObjectInfo in this._objects(pluginOptions, pluginCollection))
      {
        IBarWidthOptionPolicy policy = buildInObjectInfo.item.buildBarWidthOptionPolicy();
        if (policy != null)
          return policy;
      }

      // The built-in policy is the fallback when there are no entries or when every builder
      // returns null, so this method never yields null from here.
      return _BuildInBarWidthOptionPolicy._policy;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInClusterKeyBuilderCollection : _BuildInObjectCollection<IClusterKeyBuilder>
  {
    private static _BuildInClusterKeyBuilderCollection _defaultBuilders;
    public const string _pluginType = "ClusterKeyBuilder";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static _BuildInClusterKeyBuilderCollection _defaultBuildInClusterKeyBuilders()
    {
      // The default collection always holds a _DefaultClusterKeyBuilder, so the list has at least
      // that entry even with no plugins.
      if (_defaultBuilders == null)
        _defaultBuilders = new _BuildInClusterKeyBuilderCollection(new System.Collections.Generic.List<IClusterKeyBuilder>()
        {
          new _DefaultClusterKeyBuilder()
        }, "ClusterKeyBuilder");
      return _defaultBuilders;
    }

    public _BuildInClusterKeyBuilderCollection(System.Collections.Generic.List<IClusterKeyBuilder> objects, string type)
      : base(objects, type)
    {
    }

    protected override IClusterKeyBuilder _convert(IPlugin plugin)
    {
      return !(plugin is IClusterKeyBuilder) ? null : plugin as IClusterKeyBuilder;
    }

    public System.Collections.Generic.List<IClusterKeyBuilder> _clusterKeyBuilders(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
    {
      // Unlike the bar-width policy, where the first match wins, every resolved builder is
      // returned. Each info wrapper is unwrapped to its item, and the order from _objects is kept.
      return GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<IClusterKeyBuilder, _BuildInObjectInfo<IClusterKeyBuilder>>(this._objects(pluginOptions, pluginCollection), info => info.item);
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInPointViewLayoutBuilderCollection : _BuildInViewLayoutBuilderCollection
  {
    private static _BuildInPointViewLayoutBuilderCollection _defaultBuilders;

    public _BuildInPointViewLayoutBuilderCollection(System.Collections.Generic.List<IViewLayoutBuilder> objects, string type)
      : base(objects, type)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static _BuildInPointViewLayoutBuilderCollection _defaultBuildInPointViewLayoutBuilders()
    {
      // The rectangle and donut point layouts are the two defaults, and they are registered under
      // the inherited _pluginType so that plugins of the same type can join them.
      if (_defaultBuilders == null)
        _defaultBuilders = new _BuildInPointViewLayoutBuilderCollection(new System.Collections.Generic.List<IViewLayoutBuilder>()
        {
          new _DefaultBarRectangleDataPointViewLayout(),
          new _DefaultBarDonutDataPointViewLayout()
        }, _pluginType);
      return _defaultBuilders;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
