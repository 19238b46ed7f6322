/*
 * Resolves a token, together with a path and an optional index, to a value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITokenProxy : IQueryInterface
    {
        IValue getTokenValue(string token, string path, double? index);
    }
}
