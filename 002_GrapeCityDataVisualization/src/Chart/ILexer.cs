/*
 * A lexer that exposes the current token and advances to the next one.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILexer
    {
        IToken _token();
        void _nextToken();
    }
}
