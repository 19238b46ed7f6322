/*
 * Attaches grouped text annotations to a host text annotation on a cartesian chart and works out
 * the rotated box they share. The host's positioned text gives the inner box. The outer box is the
 * smallest box at the inner box's angle that holds the inner box and every vertex of the grouped
 * views. rectAttachmentInfo hands both boxes to a layouter the queried object exposes and returns
 * the four corners it places, while _onAttached passes newly attached grouped views to the host.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent : _RectAttachmentAgent
    {
        /// <summary>
        /// Host annotation. It supplies the inner box and receives attached grouped views.
        /// </summary>
        private readonly ITextAnnotationCartesianOverlayItemView _hostView;
        /// <summary>
        /// Grouped views, read from the host once in the constructor and used for the outer box.
        /// </summary>
        private readonly List<IGroupedTextAnnotationCartesianOverlayItemView> _attachedViews;
        public override string _type()
        {
            return "CartesianCoordinatePointTextAnnotationOverlayItemView";
        }
        private _RectangleShape _calcOutterBox()
        {
            return _calcOutterBox(_getInnerBox(), _attachedViews);
        }
        private _RectangleShape _getInnerBox()
        {
            return _hostView._positionTextAnnotation()._toShape();
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            // Null is returned when the object is null, when it exposes no
            // IInnerAndOutterRotateRectLayouter, or when the host yields no inner box.
            if (obj != null)
            {
                var layouter = _queryInterface(obj, "IInnerAndOutterRotateRectLayouter") as IInnerAndOutterRotateRectLayouter;
                if (layouter != null)
                {
                    var inner = _getInnerBox();
                    if (inner != null)
                    {
                        var result = layouter.layoutWithInnerAndOutterRotateRect(inner, _calcOutterBox());
                        return new _RectangleAttachInfo()
                        {
                            leftTop = result.leftTop,
                            leftBottom = result.leftBottom,
                            rightTop = result.rightTop,
                            rightBottom = result.rightBottom
                        };
                    }
                }
            }
            return null;
        }

        public _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(ITextAnnotationCartesianOverlayItemView host)
        {
            _hostView = host;
            _attachedViews = _hostView._getGroupedViews().slice();
        }
        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            // Views of any other kind are ignored.
            if (overlayItemView is IGroupedTextAnnotationCartesianOverlayItemView)
                _hostView._attach(overlayItemView as IGroupedTextAnnotationCartesianOverlayItemView);
        }

        public static _RectangleShape _calcOutterBox(_RectangleShape inner, List<IGroupedTextAnnotationCartesianOverlayItemView> group)
        {
            // With no grouped views, the outer box is the inner box itself.
            if (group.Count == 0) return inner;

            // Rotating by minus the inner angle turns the inner box square to the axes, so a plain
            // min/max over the points gives a box aligned with it.
            double angle = -inner.angle;
            var matrix = new Matrix();

            matrix.rotate(angle);

            List<double> xs = new List<double> { inner.leftTop.x, inner.rightTop.x, inner.leftBottom.x, inner.rightBottom.x };
            List<double> ys = new List<double> { inner.leftTop.y, inner.rightTop.y, inner.leftBottom.y, inner.rightBottom.y };

            foreach (var view in group)
            {
                var vertexesView = view.queryInterface("IVertexes") as IVertexes;
                if (vertexesView != null)
                {
                    // The vertexes of each grouped view that exposes IVertexes are added after the
                    // inner box's four corners; other views add nothing.
                    xs.push(vertexesView._xs().toArray());
                    ys.push(vertexesView._ys().toArray());
                }
            }

            var result = _MatrixUtility._transformCurve(matrix, xs, ys);

            xs = result._xs;
            ys = result._ys;

            // The same matrix is reset and given the opposite rotation, which carries the box's
            // center back into chart space.
            matrix.reset();
            matrix.rotate(-angle);

            var minX = Math.min(xs.toArray());
            var minY = Math.min(ys.toArray());
            // Example: an inner box turned 30 degrees. After rotating by -30 degrees the points
            // span x 10 to 50 and y 0 to 20, giving width 40, height 20 and center (30, 10). That
            // center is then rotated back by 30 degrees.
            var width = Math.max(xs.toArray()) - minX;
            var height = Math.max(ys.toArray()) - minY;

            var center = DrawingFactory.buildPoint(minX + width / 2, minY + height / 2);

            var p = _MatrixUtility._transformPoint(matrix, center);

            // The result keeps the inner box's angle, with the rotated-back center and the
            // unrotated width and height.
            return new _RectangleShape(p.x, p.y, width, height, inner.angle);
        }
    }
}
