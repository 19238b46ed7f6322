/*
 * Holds attachment agents and picks one for a given type and target object; the file also has
 * plain carriers of donut, line and point attachment geometry. The proxy manager wraps an existing
 * manager. Its constructor adds the given proxy to each non-null agent of that manager, and it
 * then delegates queries to that manager. As a result, the agents' _queryInterface calls consult
 * that proxy before the target object.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// attachment agent manager
    /// </summary>
    public class _AttachmentAgentManager : IAttachmentAgentManager
    {
        /// <summary>
        /// Registration order matters, because _queryAttachmentAgent returns the earliest agent
        /// that fits.
        /// </summary>
        private readonly List<_AttachmentAgent> _agents;

        public _AttachmentAgentManager(params _AttachmentAgent[] attachmentAgents)
        {
            this._agents = new List<_AttachmentAgent>();
            this._agents.push(attachmentAgents);
        }

        /// <summary>
        /// An agent fits when its _type() equals type exactly and its _filter accepts obj; null is
        /// returned when no agent fits. For example, with two agents of the same type, the second
        /// is reached only if the first one's _filter rejects obj.
        /// </summary>
        public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj)
        {
            foreach (var elem in this._agents)
            {
                if(elem._type() == type)
                {
                    if(elem._filter(obj))
                    {
                        return elem;
                    }
                }
            }
            return null;
        }

        public List<_AttachmentAgent> _attachmentAgents()
        {
            return this._agents;
        }
    }

    /// <summary>
    /// Donut attach info
    /// </summary>
    public class _DonutAttachInfo
    {
        public IPoint center { get; set; }
        /// <summary>
        /// outer radius
        /// </summary>
        public double radius { get; set; }
        /// <summary>
        /// inner raidus
        /// </summary>
        public double innerRadius { get; set; }
        /// <summary>
        /// start angle in degree
        /// </summary>
        public double startAngle { get; set; }
        /// <summary>
        /// sweep angle in degree
        /// </summary>
        public double sweep { get; set; }
        /// <summary>
        /// true if axes have been swap
        /// </summary>
        public bool swapAxes { get; set; }
        /// <summary>
        /// true if x axis reversed
        /// </summary>
        public bool xReversed { get; set; }
        /// <summary>
        /// true if y axis reversed
        /// </summary>
        public bool yReversed { get; set; }
    }

    /// <summary>
    /// Line attach info
    /// </summary>
    public class _LineAttachInfo : ILineAttachInfo
    {
        public IPoint start { get; set; }
        public IPoint end { get; set; }
    }

    /// <summary>
    /// Point attach info
    /// </summary>
    public class _PointAttachInfo
    {
        /// <summary>
        /// Stores the anchor point, two axis direction vectors and two offset direction vectors as
        /// given, without checks.
        /// </summary>
        public _PointAttachInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir)
        {
            this.point = point;
            this.xDir = xDir;
            this.yDir = yDir;
            this.xOffsetDir = xOffsetDir;
            this.yOffsetDir = yOffsetDir;
        }

        public IPoint point { get; set; }
        public IVector2d xDir { get; set; }
        public IVector2d yDir { get; set; }
        public IVector2d xOffsetDir { get; set; }
        public IVector2d yOffsetDir { get; set; }
    }

    /// <summary>
    /// query-interface based AttachmentAgentManager implementation.
    /// </summary>
    public class _ProxyAttachmentAgentManager : IAttachmentAgentManager
    {
        private readonly _AttachmentAgentManager _attachmentAgentManager;
        /// <summary>
        /// The proxy is added to the agents of the wrapped manager itself, so anyone else using
        /// that manager shares it. Building another proxy manager over the same manager adds one
        /// more proxy to each agent. A null proxy leaves the agents unchanged.
        /// </summary>
        public _ProxyAttachmentAgentManager(_AttachmentAgentManager attachmentAgentManager, IQueryInterface proxy)
        {
            this._attachmentAgentManager = attachmentAgentManager;

            if(proxy != null)
            {
                foreach(var elem in this._attachmentAgentManager._attachmentAgents())
                {
                    if(elem != null)
                    {
                        elem._addProxy(proxy);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no manager was wrapped.
        /// </summary>
        public IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj)
        {
            if(this._attachmentAgentManager != null)
            {
                return this._attachmentAgentManager._queryAttachmentAgent(type, obj);
            }
            return null;
        }
    }
}
