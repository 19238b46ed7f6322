/*
 * Resolves named interfaces through a list of proxy objects before falling back to the queried
 * object itself. _addProxy puts each new proxy at the front, so the most recently added proxy
 * answers first. _queryInterface returns the first non-null result, and _clearAllProxy drops every
 * proxy. Subclasses supply the type name and the attachment hook, and may narrow _filter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// A reverse proxy used to change query behavior of other objects.
    /// </summary>
    public abstract class _AttachmentAgent : IAttachmentAgent
    {
        private List<IQueryInterface> _proxies;

        /// <summary>
        /// _AttachmentAgent
        /// </summary>
        /// <inheritdoc/>
        public _AttachmentAgent()
        {
            this._proxies = new List<IQueryInterface>();
        }

        /// <inheritdoc/>
        public abstract string _type();

        /// <inheritdoc/>
        public virtual bool _filter(IQueryInterface obj)
        {
            // By default every object passes the filter.
            return true;
        }

        /// <inheritdoc/>
        public abstract void _onAttached(IOverlayItemView overlayItemView);

        /// <inheritdoc/>
        public IQueryInterface _queryInterface(IQueryInterface obj, string name)
        {
            // The list is scanned front to back, so a proxy added later takes precedence over
            // earlier ones.
            foreach (var item in this._proxies)
            {
                var interfaceObj = item.queryInterface(name);
                if (interfaceObj != null)
                {
                    return interfaceObj;
                }
            }

            // This is reached only when no proxy answers the name; an empty proxy list always gets
            // here.
            return obj.queryInterface(name);
        }

        /// <inheritdoc/>
        public void _addProxy(IQueryInterface proxy)
        {
            this._proxies.unshift(proxy);
        }
        /// <inheritdoc/>
        public void _clearAllProxy()
        {
            this._proxies = new List<IQueryInterface>();
        }
    }
}
