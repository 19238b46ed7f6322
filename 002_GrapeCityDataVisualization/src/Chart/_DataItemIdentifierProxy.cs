/*
 * Exposes a single data item to expression evaluation by resolving identifier names to values
 * taken from it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataItemIdentifierProxy : IIdentifierProxy
    {
        private readonly object _dataItem;

        public _DataItemIdentifierProxy(object dataItem)
        {
            this._dataItem = dataItem;
        }

        /// <summary>
        /// The value identifier yields the whole item. An identifier longer than 31 characters that
        /// starts with the name identifier followed by a dot is resolved by binding the remaining
        /// path against the item. Every other identifier, and a prefixed one on a null item, yields
        /// null.
        /// </summary>
        public object getIdentifierValue(string identifier)
        {
            if (identifier == _IdentifierNames.value)
            {
                return this._dataItem;
            }
            
            if (identifier.Length > 31)
            {
                if (identifier.substring(0, _IdentifierNames.name.Length + 1) == _IdentifierNames.name + ".")
                {
                    if(this._dataItem!=null)
                    {
                        var binding = new _AnyValueBinding(identifier.substring(_IdentifierNames.name.Length + 1));
                        return binding._getValue(this._dataItem);
                    }                   
                }
            }

            return null;
        }

        /// <summary>
        /// Answers only the chart product name with itself; any other name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == ProductNames.chart)
            {
                return this;
            }

            return null;
        }
    }
}
