/*
 * Attachment agents let overlay items look up interfaces on a target through a list of proxies
 * that are tried before the target itself. A manager holds agents and returns the first one whose
 * type string matches and whose filter accepts the target. Agents are tried in constructor order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	public abstract class AttachmentAgent : IAttachmentAgent {
		public abstract string _type();

		public virtual bool _filter(IQueryInterface obj) {
			return true;
		}

		public abstract void _onAttached(IOverlayItemView overlayItemView);

		private List<IQueryInterface> _proxied = new List<IQueryInterface>();

		/// <summary>
		/// Proxies are asked first, front to back, and the first non-null answer wins. Because
		/// _addProxy uses unshift to put each new proxy at the front, the newest proxy is asked
		/// first. obj is asked only when every proxy returns null.
		/// </summary>
		public IQueryInterface _queryInterface(IQueryInterface obj, string name) {
			foreach (var agent in _proxied) {
				var result = agent.queryInterface(name);
				if (result != null) {
					return result;
				}
			}

			return obj.queryInterface(name);
		}

		public void _addProxy(IQueryInterface proxy) {
			_proxied.unshift(proxy);
		}

		public void _clearAllProxy() {
			this._proxied = new List<IQueryInterface>();
		}
	}

	public class AttachmentAgentManager : IAttachmentAgentManager {
		private readonly List<AttachmentAgent> _agents;
		public AttachmentAgentManager(params AttachmentAgent[] attachmentAgents) {
			this._agents = new List<AttachmentAgent>();
			this._agents.push(attachmentAgents);
		}
		/// <summary>
		/// Returns null when no agent has this type, or when every agent of this type rejects obj.
		/// </summary>
		public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj) {
			foreach (var agent in this._agents) {
				if (agent._type() != type) {
					continue;
				}
				if (agent._filter(obj)) {
					return agent;
				}
			}
			return null;
		}

		public List<AttachmentAgent> _attachmentAgents() {
			return this._agents;
		}
	}
}
