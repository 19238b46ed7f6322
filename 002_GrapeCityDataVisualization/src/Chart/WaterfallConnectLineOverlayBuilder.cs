/*
 * Decides whether a plot gets waterfall connector lines and, if it does, builds their definition.
 * The default builder requires a waterfall plot definition whose bar and waterfall options exist
 * and whose connectorLines flag is on. It then copies the connector line style and the strict-mode
 * flag into a new overlay option and wraps that option in a connect-line definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public interface IWaterfallOverlayDefinitionBuilder : IQueryInterface
  {
    IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition);
  }

  public class _DefaultWaterfallOverlayDefinitionBuilder : IWaterfallOverlayDefinitionBuilder 
  {
    /// <summary>
    /// Build Waterfall overlay definition.
    /// </summary>
    public virtual IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition)
    {
      // Each null or false check along bar, waterfall and connectorLines returns null instead of
      // building anything.
      if (plotDefinition is IWaterfallPlotDefinition)
      {
        if (plotDefinition._plotConfigOption.bar != null)
        {
          if (plotDefinition._plotConfigOption.bar.waterfall != null)
          {
            if (plotDefinition._plotConfigOption.bar.waterfall.connectorLines)
            {
              var waterfallOption = this._createWaterfallConnectLineOverlayOption(plotDefinition._plotConfigOption.bar.waterfall);

              return new _WaterfallConnectLineDefinition(plotDefinition, waterfallOption);
            }
          }
        }
      }
      
      return null;
    }

    public virtual IQueryInterface queryInterface(string name)
    {
      if (name == "")
      {
        return this;
      }
      return null;
    }

    protected IWaterfallConnectLineOverlayOption _createWaterfallConnectLineOverlayOption(IWaterfallOption option)
    {
      // Strict mode is copied only when the option implements IOptionStrictMode; otherwise null is
      // passed.
      bool? strictMode = (option is IOptionStrictMode) ? ((IOptionStrictMode)option)._strictMode : null;
      return new _WaterfallConnectLineOverlayOption(null, strictMode)
      {
        display = OverlayDisplay.BelowPlot,
        connectorLineStyle = option.connectorLineStyle,
      };
    }
    
  }
}
