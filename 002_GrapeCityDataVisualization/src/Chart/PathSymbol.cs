/*
 * Holds one named path symbol: a path expression string and a join point, all three set through
 * the constructor. Only the expression and the join can be read back.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class PathSymbol
    {
        private string _name;
        private string _expression;
        private IPoint _join;

        public PathSymbol(string name, string expression, IPoint join) : base(null, null, null)
        {
            this.Name = name;
            this.Expression = expression;
            this.Join = join;
        }

        public string Name { set { this._name = value; } }
        public string Expression { get { return this._expression; } set { this._expression = value; } }

        public IPoint Join { get { return this._join; } set { this._join = value; } }
    }
}
