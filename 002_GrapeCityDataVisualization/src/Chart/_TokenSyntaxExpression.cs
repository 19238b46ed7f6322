/*
 * Represents a syntax expression made of a token, an optional path and an optional numeric index,
 * alongside the expression type kept by the base class.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class _TokenSyntaxExpression : _SyntaxExpression, ITokenSyntaxExpression, ISyntaxExpression
    {
        private string _token;
        private string _path;
        private double? _index;
        /// <summary>
        /// All three values are set once here, and the private setters keep them read-only to other
        /// code. Any of them may be null.
        /// </summary>
        public _TokenSyntaxExpression(string type, string token, string path, double? index) : base(type)
        {
            this.token = token;
            this.path = path;
            this.index = index;
        }

        public string token
        {
            get
            {
                return this._token;
            }
            private set
            {
                this._token = value;
            }
        }

        public string path
        {
            get
            {
                return this._path;
            }
            private set
            {
                this._path = value;
            }
        }
        public double? index
        {
            get
            {
                return this._index;
            }
            private set
            {
                this._index = value;
            }
        }
    }
}
