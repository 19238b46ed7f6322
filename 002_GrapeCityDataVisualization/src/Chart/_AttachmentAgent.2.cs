/*
 * Base class for attachment agents that answer interface queries through a list of proxies before
 * asking the queried object itself. Subclasses supply the type key and the attach behaviour, and
 * _filter accepts every object unless it is overridden.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// attachment agent
    /// </summary>
    public abstract class _AttachmentAgent : IAttachmentAgent
    {
        private List<IQueryInterface> _proxies;

        public _AttachmentAgent()
        {
            this._proxies = new List<IQueryInterface>();
        }

        public abstract string _type();

        public abstract void _onAttached(IOverlayItemView overlayItemView);

        public virtual bool _filter(IQueryInterface obj)
        {
            return true;
        }

        /// <summary>
        /// Returns the first non-null answer from the proxies, in list order; obj is asked only
        /// when no proxy answers.
        /// </summary>
        public IQueryInterface _queryInterface(IQueryInterface obj, string name)
        {
            foreach (var proxy in this._proxies)
            {
                var result = proxy.queryInterface(name);
                if (result != null)
                {
                    return result;
                }
            }

            return obj.queryInterface(name);
        }

        public void _addProxy(IQueryInterface proxy)
        {
            // Duplicates are not checked, so adding the same proxy twice puts it in the list
            // twice.
            this._proxies.unshift(proxy);
        }

        public void _clearAllProxy()
        {
            this._proxies = new List<IQueryInterface>();
        }
    }
}
