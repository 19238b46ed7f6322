internal class q : GrapeCity.DataVisualization.Chart._TraverseContext, p, GrapeCity.DataVisualization.Chart.ITraverseContext
{
  private bool _cValue;

  private bool _dValue;

  private GrapeCity.DataVisualization.Chart.IXyLocation _location;

  public bool c
  {
    get
    {
      return this._cValue;
    }

    set
    {
      this._cValue = value;
    }
  }

  public bool d
  {
    get
    {
      return this._dValue;
    }

    set
    {
      this._dValue = value;
    }
  }

  public GrapeCity.DataVisualization.Chart.IXyLocation f
  {
    get
    {
      return this._location;
    }

    set
    {
      this._location = value;
    }
  }

  public q()
  {
    this.c = false;
    this.d = false;
    this.f = null;
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public partial class _BarCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, IBarCartesianPlotDefinition, ICartesianPlotDefinition, IGenericPlotDefinition<ICartesianEncodingsDefinition>, IPlotDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider where TOwner : ILayoutDefinition
  {
    protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
    {
      return plotData is ICartesianPlotData ? new _BarCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData) : null;
    }

    protected override System.Collections.Generic.List<IOverlayDefinition> _createOverlayDefinitions(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IOverlayOption> overlayOptions, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
    {
      System.Collections.Generic.List<IOverlayDefinition> overlayDefinitions = base._createOverlayDefinitions(overlayOptions, pluginOptions, pluginCollection);
      IOverlayDefinition overlayDefinition = _BuildInWaterfallOverlayDefinitionBuilderCollection._builders()._waterfall(this, pluginOptions, pluginCollection);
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
    public static readonly _BarCartesianPlotDefinitionPlugin _defaultPlugin = new _BarCartesianPlotDefinitionPlugin();

    public _BarCartesianPlotDefinitionPlugin()
    {
      this.name = dt.j("", 61558);
      this.priority = 0;
      this.type = dt.j("", 57591);
    }

    public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
    {
      if (!(option.type == "BarCartesian"))
        return null;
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
  public class _BarCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
  {
    public _BarCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
      : base(showSymbols, useSymbolStyle)
    {
    }

    protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
    {
      if (plotDefinition._plotConfigOption.axisMode == GrapeCity.DataVisualization.Options.AxisMode.Cartesian)
        return new _CartesianXyBarLegendSymbolView(legendItemView);
      return new _CartesianBarLegendSymbolView(legendItemView, null);
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BarExtension
  {
    private readonly ICartesianCoordinateSystemView _ownerView;
    private _Map<string, _Map<string, double>> _clusterGroups;

    public static _BarExtension _barExtension(ICartesianCoordinateSystemView ownerView)
    {
      if (ownerView != null)
      {
        _BarExtension barExtension = ownerView._barExtension;
        if (barExtension == null)
          ownerView._barExtension = barExtension = new _BarExtension(ownerView);
        return barExtension;
      }

      return null;
    }

    public double _clusterCount(string cluster)
    {
      return !this._clusterGroups._has(cluster) ? ds.d(0) : this._clusterGroups._get(cluster)._size;
    }

    public double _cluster()
    {
      double num = ds.d(0);
      if (this._clusterGroups._size > ds.a(0))
      {
        using (System.Collections.Generic.List<string>.Enumerator enumerator = this._clusterGroups._keys.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            string current = enumerator.Current;
            num += this._clusterGroups._get(current)._size;
          }

          return num;
        }
      }

      return num;
    }

    public _BarExtension(ICartesianCoordinateSystemView ownerView)
    {
      this._ownerView = ownerView;
      this._clusterGroups = new _Map<string, _Map<string, double>>();
    }

    public void _resetClusterGroups()
    {
      this._clusterGroups._clear();
      IPlotView[] plotsView = this._ownerView._getPlotListView()._getPlotViews();
      int index;
      for (index = ds.a(0); index < plotsView.Length; ++index)
      {
        IPlotView plotView = plotsView[index];
        if (plotView is IBarCartesianPlotView)
          (plotView as IBarCartesianPlotView)._resetClusterGroups(this._clusterGroups);
      }
    }

    public bool showSymbol()
    {
      return ds.a(0) != 0;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInBarWidthOptionPolicy : IBarWidthOptionPolicy
  {
    public static readonly _BuildInBarWidthOptionPolicy _policy = new _BuildInBarWidthOptionPolicy();

    public double buildBarWidthOption(IPlotModel plot, double? barWidth)
    {
      if (!barWidth.HasValue || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(barWidth))
        return ds.d(56);
      if (barWidth.Value > 1)
        barWidth = 1;
      if (barWidth.Value < 0)
        barWidth = 0;
      return barWidth.Value;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BuildInBarWidthOptionPolicyBuilderCollection : _BuildInObjectCollection<IBarWidthOptionPolicyBuilder>
  {
    private static _BuildInBarWidthOptionPolicyBuilderCollection _defaultBuilders;
    public const string _pluginType = "BarWidthOptionPolicy";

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
      return !(plugin is IBarWidthOptionPolicyBuilder) ? null : plugin as IBarWidthOptionPolicyBuilder;
    }

    public IBarWidthOptionPolicy _barWidthOptionPolicy(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
    {
      foreach (_BuildInObjectInfo<IBarWidthOptionPolicyBuilder> buildInObjectInfo in this._objects(pluginOptions, pluginCollection))
      {
        IBarWidthOptionPolicy policy = buildInObjectInfo.item.buildBarWidthOptionPolicy();
        if (policy != null)
          return policy;
      }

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
      return GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<IClusterKeyBuilder, _BuildInObjectInfo<IClusterKeyBuilder>>(this._objects(pluginOptions, pluginCollection), info => info.item);
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _DefaultClusterKeyBuilder : IClusterKeyBuilder, IQueryInterface
  {
    public string _buildClusterKey(IBarCartesianPlotView plot, ICartesianSeriesData dataSeries, GrapeCity.DataVisualization.Options.AxisMode axisMode)
    {
      double num = GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<IValueEncodingDefinition>(plot._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions(), dataSeries._getCartesianGroupData()._yValueDefinition());
      ICartesianGroupData groupData = dataSeries._getCartesianGroupData();
      string str = plot._getDefinition()._plotOption.name + "_" + dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier() + "_" + num.ToString();
      if (groupData is ICartesianMirrorGroupData)
      {
        ICartesianMirrorGroupData mirrorGroupData = groupData as ICartesianMirrorGroupData;
        if (axisMode != GrapeCity.DataVisualization.Options.AxisMode.Cartesian && plot._isSwapedAxes())
          str = str + "_" + (mirrorGroupData._mirrorDimension()._key() != (GrapeCity.DataVisualization.Options.DataValueType)null ? mirrorGroupData._mirrorDimension()._key().toString() : "null");
      }

      if (dataSeries._detailValue() != null && dataSeries._detailValue()._definition()._group == default)
      {
        string[] strArray = new string[5];
        strArray[0] = str;
        strArray[1] = "_";
        strArray[2] = GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(dataSeries._detail());
        strArray[3] = "_";
        strArray[4] = dataSeries._detail() != (GrapeCity.DataVisualization.Options.DataValueType)null ? dataSeries._detail().toString() : "null";
        str = string.Concat(strArray);
      }

      return str;
    }

    public IQueryInterface queryInterface(string name)
    {
      return !(name == "ClusterKeyBuilder") ? null : this;
    }
  }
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
      if (_defaultBuilders == null)
        _defaultBuilders = new _BuildInPointViewLayoutBuilderCollection(new System.Collections.Generic.List<IViewLayoutBuilder>()
        {
          new _DefaultBarRectangleDataPointViewLayout(),
          new _DefaultBarDonutDataPointViewLayout()
        }, "BarDataPointViewLayout");
      return _defaultBuilders;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BaseBarDonutDataPointViewLayout : IBarDonutDataPointViewLayout, IQueryInterface
  {
    public virtual IDonutShape layout(IDonutShape donut, bool swap)
    {
      return donut;
    }

    public virtual IQueryInterface queryInterface(string name)
    {
      return !(name == "BarDonutDataPointViewLayout") ? null : this;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _DefaultBarDonutDataPointViewLayout : _BaseBarDonutDataPointViewLayout, IViewLayoutBuilder, IQueryInterface
  {
    public IQueryInterface buildViewLayout(IViewModel owner)
    {
      IPlotView plotView = _PlotViewModelUtility._toPlotView(owner);
      if (plotView != null && plotView is IBarCartesianPlotView)
      {
        GrapeCity.DataVisualization.Options.AxisMode axisMode = (plotView as IBarCartesianPlotView)._getCartesianPlotDefinition()._getAxisMode();
        if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polygonal || axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
          return this;
      }

      return null;
    }

    public override IQueryInterface queryInterface(string name)
    {
      return !(name == "ViewLayoutBuilder") ? base.queryInterface(name) : this;
    }
  }
}
namespace GrapeCity.DataVisualization.Chart
{
  public class _BaseBarRectangleDataPointViewLayout : IBarRectangleDataPointViewLayout, IQueryInterface
  {
    public virtual IRectangle layout(IRectangle rectangle, bool swap)
    {
      return rectangle;
    }

    public virtual IQueryInterface queryInterface(string name)
    {
      return !(name == "BarRectangleDataPointViewLayout") ? null : this;
    }
  }
}
