/*
 * Turns reference-line overlay options into _StockReferenceLineDefinition objects for candlestick
 * and HLOC plots. Any typed reference-line option is accepted directly. A generic overlay option
 * of type "StockReferenceLine" is rebuilt into a _ReferenceLineOverlayOption carrying its raw
 * option and strict mode. queryInterface returns this instance for the builder and plugin names,
 * and _defaultPlugin provides a shared instance.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public class _StockReferenceLineOverlayPlugin : IOverlayDefinitionBuilder
  {
    public _StockReferenceLineOverlayPlugin()
    {
      name = "_StockReferenceLine";
      type = "_StockReferenceLine";
      priority = 1;
    }
    public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
    {
      // Plots that are neither candlestick nor HLOC get null, whatever the option.
      if (!(plotDefinition is ICandlestickPlotDefinition) &&
          !(plotDefinition is IHlocPlotDefinition))
        return null;

      // This branch does not look at the option's type string.
      if (option is IReferenceLineOverlayOption co)
        return new _StockReferenceLineDefinition(plotDefinition, co);

      if (option is IOverlayOption overlayOption && overlayOption.type == "StockReferenceLine")
      {
        // Null when the overlay option has no strict-mode interface.
        bool? strictMode = (overlayOption is IOptionStrictMode opt) ? opt._strictMode : null;
        return new _StockReferenceLineDefinition(plotDefinition, new _ReferenceLineOverlayOption(option.option(), strictMode));
      }
      return null;
    }

    public string name { get; private set; }
    public string type { get; private set; }
    public IQueryInterface queryInterface(string name)
    {
      if (name == "_OverlayDefinitionBuilder" || name == "Plugin")
        return this;
      return null;
    }

    /// <inheritdoc cref="IPlugin.priority"/>
    public double priority { get; private set; }

    public static readonly _StockReferenceLineOverlayPlugin _defaultPlugin = new _StockReferenceLineOverlayPlugin();
  }
}
