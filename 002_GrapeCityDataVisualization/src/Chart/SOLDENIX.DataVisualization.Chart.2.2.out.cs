// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.2.2.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
  public class _BarCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
  {
    public _BarCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
      : base(showSymbols, useSymbolStyle)
    {
    }

    /// <summary>
    /// Cartesian axis mode gets the XY bar swatch. Every other axis mode, such as Polygonal or
    /// Radial, falls through to the plain bar swatch, which is built with a null second argument.
    /// </summary>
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
  /// <summary>
  /// Holds the bar cluster map for one cartesian coordinate system view. The outer key names a
  /// cluster and each inner map holds that cluster's members, so every count here is an inner map
  /// size.
  /// </summary>
  public class _BarExtension
  {
    /// <summary>
    /// Owner whose plot list is scanned on every reset of the cluster map.
    /// </summary>
    private readonly ICartesianCoordinateSystemView _ownerView;
    /// <summary>
    /// Written only while _resetClusterGroups runs, by the bar plot views. Read by _clusterCount
    /// and _cluster.
    /// </summary>
    private _Map<string, _Map<string, double>> _clusterGroups;

    /// <summary>
    /// Lazily creates one extension per owner view and caches it on ownerView._barExtension.
    /// Repeated calls therefore return the same instance and share one cluster map. A null owner
    /// yields null instead of an instance.
    /// </summary>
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

    /// <summary>
    /// Returns the size of the named cluster's inner map, or ds.d(0) when no such cluster was
    /// registered. For example, a cluster whose map holds 3 keys yields 3.
    /// </summary>
    public double _clusterCount(string cluster)
    {
      return !this._clusterGroups._has(cluster) ? ds.d(0) : this._clusterGroups._get(cluster)._size;
    }

    /// <summary>
    /// Totals the entries across all clusters by adding each inner map's size to the starting
    /// ds.d(0). With clusters of 2 and 3 entries the loop adds 5. An empty outer map skips the loop
    /// and returns the starting value.
    /// </summary>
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

    /// <summary>
    /// Clearing first drops groups left over from an earlier pass, so only the current plots
    /// contribute. Each plot view that implements IBarCartesianPlotView then adds its own groups
    /// into the shared map, and every other plot kind is skipped.
    /// </summary>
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

    /// <summary>
    /// A missing or NaN width falls back to ds.d(56). Any other value is clamped into 0..1, so 1.4
    /// becomes 1, -0.2 becomes 0 and 0.7 is returned as is.
    /// </summary>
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
  public class _DefaultClusterKeyBuilder : IClusterKeyBuilder, IQueryInterface
  {
    /// <summary>
    /// Builds a cluster key from three parts joined by underscores: the plot name, the y value
    /// definition's identifier, and that definition's position in the plot's value encodings. For
    /// example, plot "p1" with identifier "sales" at position 0 gives "p1_sales_0".
    /// </summary>
    public string _buildClusterKey(IBarCartesianPlotView plot, ICartesianSeriesData dataSeries, GrapeCity.DataVisualization.Options.AxisMode axisMode)
    {
      double num = GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<IValueEncodingDefinition>(plot._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions(), dataSeries._getCartesianGroupData()._yValueDefinition());
      ICartesianGroupData groupData = dataSeries._getCartesianGroupData();
      string str = plot._getDefinition()._plotOption.name + "_" + dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier() + "_" + num.ToString();
      if (groupData is ICartesianMirrorGroupData)
      {
        ICartesianMirrorGroupData mirrorGroupData = groupData as ICartesianMirrorGroupData;
        // Mirror group data adds its mirror dimension key only when the axes are swapped and the
        // axis mode is not Cartesian. A null key is written as the text "null", e.g.
        // "p1_sales_0_null".
        if (axisMode != GrapeCity.DataVisualization.Options.AxisMode.Cartesian && plot._isSwapedAxes())
          str = str + "_" + (mirrorGroupData._mirrorDimension()._key() != (GrapeCity.DataVisualization.Options.DataValueType)null ? mirrorGroupData._mirrorDimension()._key().toString() : "null");
      }

      // Applies only when a detail value exists and its definition's _group equals the default. It
      // appends "_", the TypeOf result for the detail, "_", then the detail's text or "null".
      // Series that differ only in such a detail therefore get different keys.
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

    /// <summary>
    /// Answers only to "ClusterKeyBuilder"; any other name gets null.
    /// </summary>
    public IQueryInterface queryInterface(string name)
    {
      return !(name == "ClusterKeyBuilder") ? null : this;
    }
  }
}

namespace GrapeCity.DataVisualization.Chart
{
  public class _BaseBarDonutDataPointViewLayout : IBarDonutDataPointViewLayout, IQueryInterface
  {
    /// <summary>
    /// The base donut layout returns the shape unchanged and ignores swap. Subclasses override it
    /// to reshape the donut.
    /// </summary>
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
    /// <summary>
    /// Offers this object as the layout only for bar cartesian plot views whose axis mode is
    /// Polygonal or Radial. An owner that is not a plot view, any other plot kind, and any other
    /// axis mode all get null.
    /// </summary>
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

    /// <summary>
    /// "ViewLayoutBuilder" resolves to this object. Other names go to the base, which answers only
    /// "BarDonutDataPointViewLayout".
    /// </summary>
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
    /// <summary>
    /// The base rectangle layout returns the rectangle unchanged and ignores swap. Subclasses
    /// override it to adjust the rectangle.
    /// </summary>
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

/// <summary>
/// Adds two bool flags, c and d, and a location f on top of _TraverseContext. The constructor
/// starts them at false, false and null.
/// </summary>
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
