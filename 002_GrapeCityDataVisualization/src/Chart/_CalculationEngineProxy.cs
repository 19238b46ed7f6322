/*
 * Adapts an identifier proxy to the calculation engine's proxy interface and caches one parsed
 * expression per name. The default identifier expression builder parses a name on first use, and
 * the result is reused afterward. Values are then looked up through the wrapped proxy.
 */
using System.Runtime.CompilerServices;
 
namespace GrapeCity.DataVisualization.Chart
{
    class _CalculationEngineProxy : ICalculationEngineProxy
    {
        readonly _Map<string, IExpression> _expressions;
        IIdentifierProxy _identifierProxy;

        public _CalculationEngineProxy(IIdentifierProxy identifierProxy)
        {
            this._identifierProxy = identifierProxy;
            _expressions = new _Map<string, IExpression>();
        }

        /// <summary>
        /// Checks the cache first; on a miss the name is built and stored, so each repeated name is
        /// parsed once per proxy instance.
        /// </summary>
        protected IExpression _getExpression(string name)
        {
            IExpression expression = this._expressions._get(name);
            if (expression != null)
            {
                return expression;
            }

            expression = _IdentifierExpressionBuilder._defaultBuilder().build(name);
            this._expressions._set(name, expression);
            return expression;
        }

        /// <summary>
        /// Only identifier expressions resolve to a value, through their _identifier; any other
        /// kind of expression yields null.
        /// </summary>
        protected object _getValue(IExpression expression)
        {
            if (expression is IIdentifierExpression)
            {
                IIdentifierExpression identifierExpression = expression as IIdentifierExpression;
                return this._identifierProxy.getIdentifierValue(identifierExpression._identifier);
            }

            return null;
        }

        /// <summary>
        /// True whenever the builder produced an expression for the name.
        /// </summary>
        public bool isIdentityExpression(string name)
        {
            return this._getExpression(name) != null;
        }

        public object getIdentityValue(string name)
        {
            IExpression expression = this._getExpression(name);
            if (expression != null)
            {
                return this._getValue(expression);
            }

            return null;
        }
    }
}
