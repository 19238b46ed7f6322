/*
 * Draws a straight-line chart annotation and answers hit tests and bounds for it. Each layout
 * starts from a fresh line transform. _layoutAnnotation then takes start and end points from the
 * bound line attachment agent, passes each through _calcPos and stores them, or clears the
 * transform when the line has zero length. Rendering, _contain and _getBoundingRectangle read the
 * stored points, so they draw nothing, return false or return null while the transform or either
 * point is missing.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotation : _Annotation<ILineTransformInfo>, IBoxBounded, IQueryInterface
    {
        public ILineTransformInfo _getLineTransformInfo()
        {
            // Yields null both when no transform is set and when the stored transform is not a
            // line transform.
            return _transformInfo as ILineTransformInfo;
        }
        public override IAnnotation _clone()
        {
            var result = new _LineAnnotation();
            // A clone of an annotation that has not been laid out gets no transform; _beforeLayout
            // creates one later.
            if (this._transformInfo != null)
            {
                result._transformInfo = this._transformInfo.clone();
            }
            return result;
        }


        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                // An agent is bound and returned only when the manager supplies one for the line
                // attachment type; with a null manager or no agent, nothing is bound and null is
                // returned.
                var attachmentAgent = attachmentAgentManager._queryAttachmentAgent(AttachmentTypes.line, this);

                if (attachmentAgent != null)
                {
                    this._bindAttachmentAgent(attachmentAgent);

                    return attachmentAgent;
                }
            }



            return null;
        }

        protected override void _beforeLayout(IRender render, IRenderContext context)
        {
            // Replaced on every layout pass, so _layoutAnnotation always writes into a fresh
            // transform rather than one holding earlier positions.
            this._transformInfo = new _LineTransformInfo();
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (agent is _LineAttachmentAgent)
            {
                var lineInfo = (agent as _LineAttachmentAgent).lineAttachmentInfo(this);
                // A missing or zero-length line leaves nothing to draw, so the transform is
                // dropped.
                if (lineInfo == null || lineInfo.start.equalsWith(lineInfo.end))
                {
                    this._transformInfo = null;
                }
                else
                {
                    var lineTransformInfo = this._getLineTransformInfo();
                    // This is the direction from start to end. For start (10,40) and end (30,20)
                    // it is (20,-20), and its reverse is (-20,20); both go to _calcPos for each
                    // end point.
                    var dxy = _Vector2dFactory._buildVector(
                             lineInfo.end.x - lineInfo.start.x,
                             lineInfo.end.y - lineInfo.start.y
                           );
                    var dxyReverse = dxy._reverse();
                    lineTransformInfo._updateLocation(
                        _calcPos(lineInfo.start, dxy, dxyReverse),
                        _calcPos(lineInfo.end, dxy, dxyReverse));
                }
            }
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var lineTransformInfo = this._getLineTransformInfo();

            if (lineTransformInfo != null)
            {
                IPoint p = null, end = null;

                p = lineTransformInfo._getStart();
                end = lineTransformInfo._getEnd();
                if (p != null && end != null)
                {
                    render.drawLine(p.x, p.y, end.x, end.y, null, null);
                }
            }
        }
        public override bool _contain(IPoint point)
        {
            var lineTransformInfo = this._getLineTransformInfo();

            if (lineTransformInfo != null)
            {
                var begin = lineTransformInfo._getStart();
                var style = this._annotationStyle();
                var end = lineTransformInfo._getEnd();
                // The stroke width serves as the hit tolerance, with 5 used when no style or width
                // is set.
                var strokeWidth = style?.strokeWidth ?? 5;
                if (begin != null && end != null)
                {
                    var distance = _GeometricUtility._pointToLine(
                      begin.x,
                      begin.y,
                      end.x,
                      end.y, point.x, point.y
                    );
                    return distance < strokeWidth;
                }
            }
            return false;
        }

        public virtual IRectangle _getBoundingRectangle()
        {
            var t = this._getLineTransformInfo();
            if (t != null)
            {
                if (t._getStart() != null && t._getEnd() != null)
                {
                    // These lines build the box spanned by both end points in either order. Start
                    // (10,40) and end (30,20) give left 10, top 20, width 20 and height 20.
                    var left = Math.min(t._getStart().x, t._getEnd().x);
                    var top = Math.min(t._getStart().y, t._getEnd().y);
                    var width = Math.max(t._getStart().x, t._getEnd().x) - left;
                    var height = Math.max(t._getStart().y, t._getEnd().y) - top;

                    return DrawingFactory.buildRectangle(left, top, width, height);
                }
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // This name is answered with a box-bounded wrapper of this annotation; other names go
            // to the base lookup.
            if (name == "IBoxBounded")
            {
                return _BoxBounded._pack(this);
            }
            return base.queryInterface(name);
        }
    }
}
