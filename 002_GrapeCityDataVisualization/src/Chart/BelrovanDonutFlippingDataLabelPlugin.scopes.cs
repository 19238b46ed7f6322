// The two hidden scope constants that BELROVANDonutFlippingDataLabelPlugin compares a label's scope
// with. Their values are not part of this build and nothing in the code shows them, so each is null and
// matches no scope; nothing here decodes or guesses them.
namespace GrapeCity.DataVisualization.Chart
{
    internal static class BELROVANDonutFlippingPseudo3dPluginScope
    {
        public const string _ChartElement = null;
    }

    internal static class ScopeFunctionKind
    {
        public const string _ALL = null;
    }
}
