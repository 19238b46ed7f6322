/*
 * Lets a calculation engine resolve names against an identifier proxy. A name string is parsed
 * into an expression and cached by its text, and only identifier expressions are then looked up
 * through the proxy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class IdentifierCalculationEngineProxy : ICalculationEngineProxy
    {
        /// <summary>
        /// Keyed by the raw expression text; it lives as long as this proxy, which the Excel engine
        /// creates anew for each evaluation.
        /// </summary>
        private readonly _Map<string, IExpression> _expressionCache;
        private IIdentifierProxy _identifierProxy;

        public IdentifierCalculationEngineProxy(IIdentifierProxy identifierProxy)
        {
            this._identifierProxy = identifierProxy;
            this._expressionCache = new _Map<string, IExpression>();
        }


        protected IExpression getExpression(string expression)
        {
            IExpression parsed = this._expressionCache._get(expression);
            // A null parse is never served from the cache, so text that does not parse is rebuilt
            // on every call.
            if (parsed != null)
            {
                return parsed;
            }
            parsed = _IdentifierExpressionBuilder._defaultBuilder().build(expression);
            this._expressionCache._set(expression, parsed);
            return parsed;
        }

        protected object getExpressionValue(IExpression expression)
        {
            if (expression is IIdentifierExpression)
            {
                IIdentifierExpression identifierExpression = expression as IIdentifierExpression;
                return this._identifierProxy.getIdentifierValue(identifierExpression._identifier);
            }
            // Parsed expressions of any other kind yield null rather than a value.
            return null;
        }

        public bool isIdentityExpression(string expression)
        {
            return this.getExpression(expression) != null;
        }

        public object getIdentityValue(string expression)
        {
            IExpression parsed = this.getExpression(expression);
            if (parsed != null)
            {
                return this.getExpressionValue(parsed);
            }
            return null;
        }
    }
}
