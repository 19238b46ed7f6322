/*
 * Wraps a raw expression string in a small holder; the constructor sets the text once, and after
 * that it is only read.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISyntaxExpression
    {
        string syntaxExpression { get; }
    }

    public class _SyntaxExpression: ISyntaxExpression
    {
        public _SyntaxExpression(string syntaxExpression)
        {
            this.syntaxExpression = syntaxExpression;
        }

        public string syntaxExpression { get; private set; }
    }
}
