/*
 * Builds point-space policies for two kinds of plot view: tree-map views that are hierarchical,
 * and bar cartesian views that report themselves as pie. For any other view it returns null. The
 * plugin option's arguments go through _UsePluginOption, which either reuses them or wraps them
 * before the policy is built. A shared instance is kept in _defaultPlugin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;


namespace GrapeCity.DataVisualization.Chart
{
  public class BELROVANPointSpacePolicyPlugin : IPointSpacePolicyBuilder, IQueryInterface, IPlugin
  {
    public BELROVANPointSpacePolicyPlugin()
    {
      // Name and type are set only here, because their setters are private, and the priority is
      // fixed at 0.
      name = _._03cc(19330);
      type = _._03cc(28467);
      priority = 0;
    }


    private string _name;
    private string _type;
    private double _priority;

    public static readonly BELROVANPointSpacePolicyPlugin _defaultPlugin = new BELROVANPointSpacePolicyPlugin();

    public IPointSpacePolicy _buildPointSpacePolicy(IPlotView plotView, IConfigPluginOption option)
    {
      // The hierarchical check comes first. A hierarchical view that is not a tree map returns
      // null even if it is also a bar cartesian view, because the else-if branch is then skipped.
      if (plotView is IHierarchicalPlotView)
      {
        if ((plotView as IHierarchicalPlotView) is ITreeMapPlotView)
        {
          return new _BELROVANPointSpacePolicy(_UsePluginOption(option));
        }
      }
      else if (plotView is IBarCartesianPlotView)
      {
        if ((plotView as IBarCartesianPlotView)._isPie())
        {
          return new _BELROVANPointSpacePolicy(_UsePluginOption(option));
        }
      }
      return null;
    }


    /// <summary>
    /// Gets the name of this plugin.
    /// </summary>
    public string name
    {
      get
      {
        return _name;
      }
      private set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Gets the type of this plugin.
    /// </summary>
    public string type
    {
      get
      {
        return _type;
      }
      private set
      {
        _type = value;
      }
    }

    /// <summary>
    /// Gets the priority of this plugin.
    /// </summary>
    public double priority
    {
      get
      {
        return _priority;
      }
      private set
      {
        _priority = value;
      }
    }

    public IQueryInterface queryInterface(string name)
    {
      // Answers with this instance for either of two interface names and with null for any other
      // name.
      if (name == _._03cc(12315) || name == _._03cc(4342))
      {
        return this;
      }
      return null;
    }

    private IPointSpacePolicyPluginArgumentsOption _UsePluginOption(
      IConfigPluginOption option)
    {
      if (option != null && option.arguments != null)
      {
        IOption arguments = option.arguments;

        // Arguments that already implement the arguments-option interface are cast and reused.
        // Otherwise their raw option is wrapped, with the strict-mode flag taken from
        // IOptionStrictMode when they implement it and null when they do not.
        return arguments is IPointSpacePolicyPluginArgumentsOption ? arguments as IPointSpacePolicyPluginArgumentsOption : new _PointSpacePolicyPluginArgumentsOption(arguments.option(), (arguments is IOptionStrictMode ? (bool?)(arguments as IOptionStrictMode)._strictMode : null));
      }

      // A null option or null arguments yields null, and that null is handed on to the policy
      // constructor.
      return null;
    }
  }
}
