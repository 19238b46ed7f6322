/*
 * Syntax expression whose token, path and optional index match the arguments of
 * ITokenProxy.getTokenValue.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITokenSyntaxExpression : ISyntaxExpression
    {
        string token { get; }
        string path { get; }
        double? index { get; }
    }
}
