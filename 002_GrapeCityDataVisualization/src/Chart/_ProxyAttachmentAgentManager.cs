/*
 * Forwards attachment agent queries to a wrapped manager, after registering a proxy object on each
 * non-null agent that manager lists.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ProxyAttachmentAgentManager : IAttachmentAgentManager
    {
        private readonly _AttachmentAgentManager _attachmentAgentManager;

        /// <summary>
        /// Registration happens only here, at construction. A null proxy skips it, and agents the
        /// wrapped manager gains later are not given the proxy by this class.
        /// </summary>
        public _ProxyAttachmentAgentManager(_AttachmentAgentManager attachmentAgentManager, IQueryInterface proxy)
        {
            _attachmentAgentManager = attachmentAgentManager;

            if (proxy != null)
            {
                foreach (var agent in _attachmentAgentManager._attachmentAgents())
                {
                    if (agent != null)
                    {
                        agent._addProxy(proxy);
                    }
                }
            }
        }

        public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj)
        {
            // A null wrapped manager yields null for every query.
            if (_attachmentAgentManager != null)
            {
                return _attachmentAgentManager._queryAttachmentAgent(type, obj);
            }
            return null;
        }
    }

}
