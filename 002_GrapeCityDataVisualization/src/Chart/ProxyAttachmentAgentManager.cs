/*
 * Wraps an AttachmentAgentManager. When a proxy is given, the constructor tells each non-null
 * agent of the wrapped manager about that proxy, once. Agent lookups then go straight to the
 * wrapped manager.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class ProxyAttachmentAgentManager : IAttachmentAgentManager
    {
        readonly AttachmentAgentManager _agentManager;

        public ProxyAttachmentAgentManager(AttachmentAgentManager attachmentAgentManager, IQueryInterface proxy)
        {
            this._agentManager = attachmentAgentManager;
            if (proxy != null)
            {
                foreach (var it in this._agentManager._attachmentAgents())
                {
                    if (it != null)
                    {
                        it._addProxy(proxy);
                    }
                }
            }

        }

        /// <summary>
        /// Returns null when no manager is wrapped; otherwise returns the wrapped manager's answer
        /// for the type and object.
        /// </summary>
        public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj)
        {
            if (this._agentManager != null)
            {
                return this._agentManager._queryAttachmentAgent(type, obj);
            }

            return null;
        }
    }
}
