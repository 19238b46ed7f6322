/*
 * Draws a chart annotation as a straight line segment whose two ends come from a line attachment
 * agent. `_bind` asks the agent manager for a `ColumnLine` agent and binds to it. Before each
 * layout pass, `_beforeLayout` installs fresh transform info. `_layoutAnnotation` then reads the
 * attach points, runs each end through `_calcPos` and stores the resulting start and end in that
 * transform info. `_renderAnnotation` and `_getBoundingRectangle` both read those stored ends and
 * do nothing when either is missing, and `queryInterface` exposes the box bounds through a packed
 * `IBoxBounded` wrapper.
 */
using System;


using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotation : _Annotation<ILineTransformInfo>, IBoxBounded, IQueryInterface
    {
        public ILineTransformInfo _getLineTransformInfo()
        {
            // Yields null once layout has cleared the transform info for a degenerate line, so
            // every caller checks for null before using it.
            return _transformInfo as ILineTransformInfo;    
        }

        public override IAnnotation _clone()
        {
            _LineAnnotation annotation = new _LineAnnotation();
            // Only the transform info is carried over to the copy, and it is cloned rather than
            // shared; a clone of an unlaid annotation keeps a null transform.
            if (this._transformInfo != null)
                annotation._transformInfo = this._transformInfo.clone();
            return annotation;
        }

        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                // The lookup is always for the `ColumnLine` overlay type; if there is no manager
                // or no agent, nothing is bound and null is returned.
                IAttachmentAgent attachmentAgent = attachmentAgentManager._queryAttachmentAgent(OverlayType.ColumnLine, this);
                if (attachmentAgent != null)
                {
                    _bindAttachmentAgent(attachmentAgent);
                    return attachmentAgent;
                }
            }
            return null;
        }

        protected override void _beforeLayout(IRender render, IRenderContext context)
        {
            // A new transform info on every pass means positions from an earlier layout never
            // survive into this one; `_layoutAnnotation` relies on this object existing when it
            // writes the ends.
            this._transformInfo = new _LineTransformInfo();
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            // With any other agent type, the fresh transform info from `_beforeLayout` keeps no
            // location.
            if (agent is _LineAttachmentAgent)
            {
                ILineAttachInfo attachmentInfo = (agent as _LineAttachmentAgent).lineAttachmentInfo(this);
                // Missing or zero-length attachment, for example start and end both at (3,4),
                // clears the transform so nothing is rendered or bounded.
                if (attachmentInfo == null || attachmentInfo.start.equalsWith(attachmentInfo.end))
                {
                    this._transformInfo = null;
                    return;
                }
                ILineTransformInfo lineTransformInfo = this._getLineTransformInfo();
                // Direction from start to end, for example start (10,20) and end (40,60) give a
                // tangent of (30,40).
                IVector2d tangent = _Vector2dFactory._buildVector(attachmentInfo.end.x - attachmentInfo.start.x, attachmentInfo.end.y - attachmentInfo.start.y);
                IVector2d normal = tangent._reverse();
                // Both ends go through `_calcPos` with the same tangent and reversed tangent, so
                // they are placed consistently along the segment.
                lineTransformInfo._updateLocation(this._calcPos(attachmentInfo.start, tangent, normal), this._calcPos(attachmentInfo.end, tangent, normal));
            }
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            ILineTransformInfo lineTransformInfo = this._getLineTransformInfo();
            if (lineTransformInfo != null)
            {
                IPoint start = lineTransformInfo._getStart();
                IPoint end = lineTransformInfo._getEnd();
                // A line is drawn only when both ends are present.
                if (start != null)
                {
                    if (end != null)
                    {
                        render.drawLine(start.x, start.y, end.x, end.y);
                    }
                }
            }
        }

        public virtual IRectangle _getBoundingRectangle()
        {
            ILineTransformInfo lineTransformInfo = this._getLineTransformInfo();
            if (lineTransformInfo != null)
            {
                if (lineTransformInfo._getStart() != null)
                {
                    if (lineTransformInfo._getEnd() != null)
                    {
                        // The box spans the two ends in either order, for example start (40,10)
                        // and end (10,50) give x 10, y 10, width 30 and height 40.
                        double x = Math.min(lineTransformInfo._getStart().x, lineTransformInfo._getEnd().x);
                        double y = Math.min(lineTransformInfo._getStart().y, lineTransformInfo._getEnd().y);
                        double width = Math.max(lineTransformInfo._getStart().x, lineTransformInfo._getEnd().x) - x;
                        double height = Math.max(lineTransformInfo._getStart().y, lineTransformInfo._getEnd().y) - y;
                        return DrawingFactory.buildRectangle(x, y, width, height);
                    }
                }
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only the `IBoxBounded` name is answered here; every other name is passed to the base
            // class.
            if (name == ("IBoxBounded"))
            {
                return BoxBounded._pack(this);
            }
            return base.queryInterface(name);
        }

    }
}
