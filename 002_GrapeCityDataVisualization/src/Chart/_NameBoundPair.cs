/*
 * Pairs a name with a rectangle bound in a mutable holder. Both values start null and are set
 * without checks.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _NameBoundPair
    {
        private string _name;
        private IRectangle _bound;
        public string name { get { return this._name; } set { this._name = value; } }
        public IRectangle bound { get { return this._bound; } set { this._bound = value; } }
    }
}
