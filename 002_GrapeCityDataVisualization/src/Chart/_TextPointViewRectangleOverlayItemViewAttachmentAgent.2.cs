/*
 * Attaches overlay items to a text point view's rectangle. It computes that text rectangle and an
 * outer one that also covers the text vertexes of the overlay items given at construction. Both
 * are passed to a layouter found on the queried object, and its result becomes corner-only attach
 * info. Newly attached items go to the point view's list, not to the agent's own list used for the
 * outer rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _TextPointViewRectangleOverlayItemViewAttachmentAgent : _RectAttachmentAgent
    {
        readonly ITextCartesianPointView pointView;
        readonly List<IOverlayItemView> overlayItemViews;

        public override string _type()
        {
            return "textCartesianPointViewRectangleOverlayItemViews";
        }

        _RectangleShape _buildRectangle()
        {
            _RectangleShape r = this._getRectangleShape();
            // With no overlay items, the outer rectangle is the inner one.
            if (this.overlayItemViews.Count == 0)
            {
                return r;
            }

            // Rotating by minus the angle moves the corners and vertexes into the rectangle's
            // unrotated frame, where plain min and max give tight bounds. The top-left corner is
            // then rotated back by the angle.
            double C_ANGLE = -r.angle;
            IMatrix mat = new Matrix(null);
            List<double> xs = new List<double>() {r.leftTop.x, r.rightTop.x, r.leftBottom.x, r.rightBottom.x}
            ;
            List<double> ys = new List<double>() {r.leftTop.y, r.rightTop.y, r.leftBottom.y, r.rightBottom.y}
            ;
            mat.rotate(C_ANGLE, null);
            foreach (var it in this.overlayItemViews)
            {
                // Items that do not expose text__vertexes add no points.
                IVertexes vs = (it.queryInterface("text__vertexes")) as IVertexes;
                if (vs != null)
                {
                    xs.push(vs._xs().ToArray());
                    ys.push(vs._ys().ToArray());
                }
            }

            IPolyline res = _MatrixUtility._transformCurve(mat, xs, ys);
            xs = res._xs;
            ys = res._ys;
            double xMin = Math.min(xs.ToArray());
            double yMin = Math.min(ys.ToArray());
            double width = Math.max(xs.ToArray()) - xMin;
            double height = Math.max(ys.ToArray()) - yMin;
            // Example at angle 0: corner x values from 10 to 50 plus a vertex at 70 give xMin 10
            // and width 60, so the top-left x is 10 + 60/24 = 12.5.
            IPoint topLeft = DrawingFactory.buildPoint(xMin + width / 24, yMin + height / 24);
            mat.reset();
            mat.rotate((-(C_ANGLE)), null);
            topLeft = _MatrixUtility._transformPoint(mat, topLeft, null);
            return new _RectangleShape(topLeft.x, topLeft.y, width, height, r.angle);
        }

        _RectangleShape _getRectangleShape()
        {
            IRectangle rect = this.pointView._getRect().clone();
            // Only an exact zero becomes 91; negative sizes pass through unchanged.
            if (rect.width == (0))
            {
                rect.width = (91);
            }

            if (rect.height == (0))
            {
                rect.height = (91);
            }

            return _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(rect);
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            if (obj != null)
            {
                IInnerAndOutterRotateRectLayouter positionWithInnerAndOutterRect = _queryInterface(obj, "innerAndOutterRotateLayouter") as IInnerAndOutterRotateRectLayouter;
                if ((positionWithInnerAndOutterRect != null))
                {
                    // The inner shape is built again here, apart from the one built inside
                    // _buildRectangle.
                    _RectangleShape rect = positionWithInnerAndOutterRect.layoutWithInnerAndOutterRotateRect(this._getRectangleShape(), this._buildRectangle());
                    // Only the corners are copied; AutoXDir and AutoYDir stay null.
                    return new _RectangleAttachInfo() { leftTop = rect.leftTop, leftBottom = rect.leftBottom, rightTop = rect.rightTop, rightBottom = rect.rightBottom}
                    ;
                }
            }

            return null;
        }

        public _TextPointViewRectangleOverlayItemViewAttachmentAgent(ITextCartesianPointView pointView, List<IOverlayItemView> overlayItemViews)
        {
            this.overlayItemViews = new List<IOverlayItemView>();
            this.overlayItemViews.push(overlayItemViews.ToArray());
            this.pointView = pointView;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            this.pointView._overlayItemViews().push(new IOverlayItemView[] {overlayItemView}
            );
        }
    }
}
