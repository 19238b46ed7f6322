namespace GrapeCity.DataVisualization.Chart
{
    // Plugin priorities named by the plugins (higher runs first, see _BuildInObjectCollection).
    // high: the value the other copy of _RoundLayoutDataLabelForPiePlugin (Chart/option.cs) sets.
    internal static class _PluginPriority
    {
        public const double high = 12345;
    }
}
