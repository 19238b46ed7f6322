/*
 * Wraps a string into lines within a limit, using a render engine and a list of separators.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStringWrapPolicy : IQueryInterface
    {
        IStringWrapResult buildWrappedStrings(IRenderEngine renderEngine, string s, double limit, System.Collections.Generic.List<string> separators);
    }
}
