/*
 * Attaches a text annotation, together with the grouped text views gathered from it, to a layouter
 * that places an inner and an outer rotated rectangle. The inner rectangle is the text
 * annotation's own shape. The outer one is a box at the same angle that encloses the inner corners
 * and the vertexes of the grouped views. rectAttachmentInfo hands both rectangles to the layouter
 * and returns the resulting corners, and _onAttached passes grouped text views back to the host.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    public class _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent : _RectAttachmentAgent
    {
        private readonly ITextXyCoordinateValueCartesianAnnotationOverlayItemView _textView;
        private readonly List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> _groupedViews;

        public override string _type()
        {
            return "_CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent";
        }

        private _RectangleShape _outerShape()
        {
            return _calcOutterBox(this._innerShape(), this._groupedViews);
        }

        private _RectangleShape _innerShape()
        {
            return this._textView._positionTextAnnotation()._toShape();
        }

        /// <summary>
        /// Returns null when obj is null, when it exposes no IInnerAndOutterRotateRectLayouter, or
        /// when the text annotation has no shape. Otherwise it returns the corners of the
        /// layouter's outer result.
        /// </summary>
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            if (obj != null)
            {
                var layouter = this._queryInterface(obj, "IInnerAndOutterRotateRectLayouter") as IInnerAndOutterRotateRectLayouter;
                if (layouter != null)
                {
                    var inner = this._innerShape();
                    if (inner != null)
                    {
                        var outter = layouter.layoutWithInnerAndOutterRotateRect(inner, this._outerShape());
                        return new _RectangleAttachInfo
                        {
                            leftTop = outter.leftTop,
                            leftBottom = outter.leftBottom,
                            rightTop = outter.rightTop,
                            rightBottom = outter.rightBottom
                        };
                    }
                }
            }
            return null;
        }
        public _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(ITextXyCoordinateValueCartesianAnnotationOverlayItemView host)
            : base()
        {
            this._textView = host;
            this._groupedViews = this._textView._getGroupedViews().slice();
        }
        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            // Only grouped text item views are forwarded to the host; any other view is ignored.
            if (overlayItemView is _GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView)
            {
                this._textView._attach(overlayItemView as _GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView);
            }
        }

        public static _RectangleShape _calcOutterBox(_RectangleShape inner, List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> group)
        {
            // With no grouped views, the outer box is the inner shape itself.
            if (group.Count == 0)
            {
                return inner;
            }
            // Rotating by the negative of the inner angle makes the tilted box axis-aligned, so a
            // plain min/max bounding box can be taken in that frame.
            var ag = new Matrix(null);
            var reverseAngle = -inner.angle;
            ag.rotate(reverseAngle, null);

            var x = new List<double>
            {
                inner.leftTop.x,
                inner.rightTop.x,
                inner.leftBottom.x,
                inner.rightBottom.x
            };
            var y = new List<double>
            {
                inner.leftTop.y,
                inner.rightTop.y,
                inner.leftBottom.y,
                inner.rightBottom.y
            };

            foreach (var scia in group)
            {
                // Grouped views that do not expose IVertexes add nothing to the box.
                var av = scia.queryInterface("IVertexes") as IVertexes;
                if (av != null)
                {
                    x.push(av._xs().toArray());
                    y.push(av._ys().toArray());
                }
            }

            var transformed = _MatrixUtility._transformCurve(ag, x, y);
            x = transformed._xs;
            y = transformed._ys;

            // Example: with angle 0, inner corners spanning x 0..10 and y 0..4, and one grouped
            // view spanning x 12..15 and y 2..6, the result is w = 15, h = 6 and center (7.5, 3).
            var w = Math.max(x.toArray()) - Math.min(x.toArray());
            var h = Math.max(y.toArray()) - Math.min(y.toArray());

            var center = DrawingFactory.buildPoint(Math.min(x.toArray()) + (w / 2), Math.min(y.toArray()) + (h / 2));

            // The center is rotated back by the inner angle, so the returned box has the same
            // angle as the inner shape.
            ag.reset();
            ag.rotate(-reverseAngle, null);
            center = _MatrixUtility._transformPoint(ag, center, null);
            return new _RectangleShape(center.x, center.y, w, h, inner.angle);
        }
    }
}
