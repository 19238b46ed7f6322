using GrapeCity.DataVisualization.TypeScript;

namespace  GrapeCity.DataVisualization.Chart {
    /// <remarks>
    /// Represents a attachment agent manager.
    /// </remarks>
    public class _AttachmentAgentManager : IAttachmentAgentManager {
        /// <summary>
        /// Attachment agents.
        /// </summary>
        private readonly System.Collections.Generic.List<_AttachmentAgent> _agents;

        /// <summary>
        /// Create a _AttachmentAgentManager with the specified attachment agents.
        /// </summary>
        /// <param name="attachmentAgents">The attachment agents to be contained.</param>
        public _AttachmentAgentManager(params _AttachmentAgent[] attachmentAgents) {
            this._agents = new System.Collections.Generic.List<_AttachmentAgent>();
            ArrayExtension.push(this._agents, attachmentAgents);
        }

        public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj) {
            foreach (var agent in this._agents) {
                if (agent._type() == type && agent._filter(obj) ) {
                    return agent;
                }
            }

            return null;
        }

        public System.Collections.Generic.List<_AttachmentAgent> _attachmentAgents() {
            return this._agents;
        }
    }
}
