/*
 * Creates power trendline overlay definitions for candlestick and HLOC plots alone. A typed power
 * option is wrapped directly. A generic overlay option of type "Power" is first rebuilt from its
 * raw option and strict-mode flag, then wrapped. Every other input gets null. The instance is
 * returned from queryInterface for "_OverlayDefinitionBuilder" and "Plugin", and _defaultPlugin is
 * a ready-made instance.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public class _PowerStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder
  {
    public _PowerStockTrendlineOverlayPlugin()
    {
      name = "_PowerStockTrendline";
      type = "_PowerStockTrendline";
      priority = 1;
    }
    public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
    {
      // Non-stock plots are rejected first, so no option is converted for them.
      if (!(plotDefinition is ICandlestickPlotDefinition) &&
        !(plotDefinition is IHlocPlotDefinition))
        return null;

      if (option is IPowerTrendlineOverlayOption co)
        return new _StockTrendlineOverlayDefinition(plotDefinition, co);

      if (option is IOverlayOption overlayOption && overlayOption.type == "Power")
      {
        // Null unless the option carries a strict-mode setting.
        bool? strictMode = (overlayOption is IOptionStrictMode opt) ? opt._strictMode : null;
        return new _StockTrendlineOverlayDefinition(plotDefinition, new _PowerTrendlineOverlayOption(option.option(), strictMode));
      }
      return null;
    }

    public string name { get; private set; }
    public string type { get; private set; }
    public double priority { get; private set; }
    public IQueryInterface queryInterface(string name)
    {
      if (name == "_OverlayDefinitionBuilder" || name == "Plugin")
        return this;
      return null;
    }

    public static readonly _PowerStockTrendlineOverlayPlugin _defaultPlugin = new _PowerStockTrendlineOverlayPlugin();
  }
}
