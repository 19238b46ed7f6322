/*
 * Entry points for pie data labels. buildOption wraps optional JSON in a new pie label option with
 * strict mode left null. buildPlugin lazily creates one plugin and returns that same instance on
 * every later call.
 */
namespace GrapeCity.DataVisualization.Chart
{
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;


public class RoundLayoutDataLabelForPieFactory
{
    public static IRoundLayoutDataLabelForPieOption buildOption(JsonElement? json = null)
    {
        return new _RoundLayoutDataLabelForPieOption(json, null);
    }

    private static IPlugin _plugin;

    /// <summary>
    /// Synchronized locks the method, so concurrent first calls cannot each create their own
    /// plugin.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static IPlugin buildPlugin()
    {
        if (RoundLayoutDataLabelForPieFactory._plugin == null)
        {
            RoundLayoutDataLabelForPieFactory._plugin = new _RoundLayoutDataLabelForPiePlugin();
        }
        return RoundLayoutDataLabelForPieFactory._plugin;
    }
}

}
