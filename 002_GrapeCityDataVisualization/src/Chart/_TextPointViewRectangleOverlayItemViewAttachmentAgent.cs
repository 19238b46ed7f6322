/*
 * Computes where overlay items attach around a text point view. It builds an inner rectangle from
 * the view itself and an outer one that also encloses the vertexes of the overlay items given at
 * construction. Both go to a layouter found on the queried object, and the laid-out corners are
 * returned. Attached overlay views are recorded on the point view, not in this agent's list.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Options;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;
using System;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextPointViewRectangleOverlayItemViewAttachmentAgent : _RectAttachmentAgent
    {
        /// <summary>
        /// A private list filled only by the constructor, so items later passed to _onAttached do
        /// not enlarge the outer rectangle.
        /// </summary>
        private readonly List<IOverlayItemView> _overlayItemViews;
        private readonly ITextCartesianPointView _pointView;

        public override string _type()
        {
            return "textPointViewOverlayItemRectangle";
        }
        /// <summary>
        /// Builds the smallest rectangle with the inner rectangle's angle that covers it and every
        /// overlay item vertex; with no overlay items, it returns the inner rectangle.
        /// </summary>
        private _RectangleShape _getRealLayoutDesiredRect()
        {
            var realDesiredRect = this._getDesiredRect();
            if (this._overlayItemViews.Count == 0)
            {
                return realDesiredRect;
            }
            // Rotating by the negated angle undoes the tilt, so a plain min and max over x and y
            // give a box aligned with the rectangle's own edges.
            var angle = -realDesiredRect.angle;
            var rotateTransform = new Matrix(null);
            rotateTransform.rotate(angle);

            var xs = new List<double>() {
            realDesiredRect.leftTop.x, realDesiredRect.rightTop.x,
            realDesiredRect.leftBottom.x,realDesiredRect.rightBottom.x
        };
            var ys = new List<double>() {
            realDesiredRect.leftTop.y, realDesiredRect.rightTop.y,
            realDesiredRect.leftBottom.y,realDesiredRect.rightBottom.y };
            foreach (var item in this._overlayItemViews)
            {
                var vertexes = item.queryInterface("IVertexes") as IVertexes;
                if (vertexes != null)
                {
                    xs.push(vertexes._xs().ToArray());
                    ys.push(vertexes._ys().ToArray());
                }
            }
            var polyLine = _MatrixUtility._transformCurve(rotateTransform, xs, ys);
            xs = polyLine._xs;
            ys = polyLine._ys;
            var minX = GrapeCity.DataVisualization.TypeScript.Math.min(xs.ToArray());
            var minY = GrapeCity.DataVisualization.TypeScript.Math.min(ys.ToArray());
            var width = GrapeCity.DataVisualization.TypeScript.Math.max(xs.ToArray()) - minX;
            var height = GrapeCity.DataVisualization.TypeScript.Math.max(ys.ToArray()) - minY;

            // The center is found in the untilted frame and rotated back; width and height need no
            // rotation. Example: with no tilt, x from 0 to 10 and y from 0 to 4 plus a vertex at
            // (14, 2) give width 14, height 4 and center (7, 2).
            var center = DrawingFactory.buildPoint(minX + width / 2, minY + height / 2);

            rotateTransform.reset();
            rotateTransform.rotate(-angle);
            center = _MatrixUtility._transformPoint(rotateTransform, center);

            return new _RectangleShape(center.x, center.y, width, height, realDesiredRect.angle);
        }

        /// <summary>
        /// A zero width or height is replaced with 91, so a view with no measured size still has an
        /// area to lay out around.
        /// </summary>
        private _RectangleShape _getDesiredRect()
        {
            var desiredRect = this._pointView._getRect().clone();
            if (desiredRect.width == 0)
            {
                desiredRect.width = 91;
            }
            if (desiredRect.height == 0)
            {
                desiredRect.height = 91;
            }
            return _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(desiredRect);
        }

        /// <summary>
        /// Returns null when obj is null or has no layouter. Only the four corners are copied, so
        /// AutoXDir and AutoYDir stay unset.
        /// </summary>
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            if (obj != null)
            {
                var layouter = _queryInterface(obj, "IInnerAndOutterRotateRectLayouter") as IInnerAndOutterRotateRectLayouter;
                if (layouter != null)
                {
                    var layoutedRect = layouter.layoutWithInnerAndOutterRotateRect(this._getDesiredRect(), this._getRealLayoutDesiredRect());

                    return new _RectangleAttachInfo
                    {
                        leftTop = layoutedRect.leftTop,
                        leftBottom = layoutedRect.leftBottom,
                        rightTop = layoutedRect.rightTop,
                        rightBottom = layoutedRect.rightBottom
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// The overlay item list must not be null, since ToArray is called on it directly.
        /// </summary>
        public _TextPointViewRectangleOverlayItemViewAttachmentAgent(ITextCartesianPointView pointView, List<IOverlayItemView> overlayItemViews)
        {
            this._overlayItemViews = new List<IOverlayItemView>();
            this._overlayItemViews.push(overlayItemViews.ToArray());
            this._pointView = pointView;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            this._pointView._overlayItemViews().push(overlayItemView);
        }
    }
}
