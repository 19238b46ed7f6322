/*
 * Plugin that builds area plot definitions for plot options whose type is "area". It resolves the
 * option's data schema through the layout definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// X/Y cartesian area plot definition plugin class
  /// </summary>
  public class _AreaCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder
  {
    public _AreaCartesianPlotDefinitionPlugin()
    {
      this.name = "X/Y plot data definition plugin";
      this.type = "area";
      this.priority = 0;
    }

    /// <summary>
    /// Shared instance. Its name, type and priority are set once in the constructor and have
    /// private setters.
    /// </summary>
    public static readonly _AreaCartesianPlotDefinitionPlugin _defaultPlugin = new _AreaCartesianPlotDefinitionPlugin();

    public string name { get; private set; }

    public string type { get; private set; }

    public double priority { get; private set; }

    public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
    {
      // Any other option type returns null, and nothing is built.
      if (option.type == "area")
      {
        return new _AreaCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
      }
      return null;
    }

    public IQueryInterface queryInterface(string name)
    {
      if (name == "" || name == "")
      {
        return this;
      }
      return null;
    }
  }
}
