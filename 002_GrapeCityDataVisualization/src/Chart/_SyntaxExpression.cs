/*
 * Holds a segment's expression text; the private setter is used only by the constructor, so the
 * value does not change after creation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SyntaxExpression : ISyntaxExpression
    {
        private string _value;

        public string syntaxExpression
        {
            get
            {
                return this._value;
            }

            private set
            {
                this._value = value;
            }
        }

        public _SyntaxExpression(string syntaxExpression)
        {
            this.syntaxExpression = syntaxExpression;
        }
    }
}
