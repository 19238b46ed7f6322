/*
 * Resolves identifiers for expressions evaluated against an overlay item model. "model" returns
 * the model itself. A long identifier that passes the "ResultSet." prefix check is evaluated as an
 * Excel expression binding on the text after the prefix position, against the model. Everything
 * else yields null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Expression;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemIdentifierProxy : IIdentifierProxy, IQueryInterface
    {
        private readonly IOverlayItemModel _context;
        public _OverlayItemIdentifierProxy(IOverlayItemModel context)
        {
            this._context = context;
        }
        public object getIdentifierValue(string identifier)
        {
            do
            {
                // The "model" case returns the stored context even when it is null.
                if (!(identifier == (("model"))))
                {
                    break;
                }
                return _context;
            }
            while (false);
            do
            {
                if (!(identifier.Length > (11+(20))))
                {
                    break;
                }
                if (!(StringExtension.substring(identifier, 0, 11+(20+(20)))
 == (("ResultSet."))))
                {
                    break;
                }
                // A null model skips evaluation and falls through to null.
                if (!(_context != null))
                {
                    break;
                }
                var expr = new _ExcelExpressionBinding(StringExtension.substring(identifier, 11+(20+(20))));
                return expr._getValue(_context);
            }
            while (false);
            return null;
        }
        /// <summary>
        /// Only "IIdentifierProxy" is answered with this object.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == (("IIdentifierProxy")))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
