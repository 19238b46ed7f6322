/*
 * Supplies rectangle attachment geometry for overlay items anchored to a Cartesian data point. The
 * base agent reports no rectangle and only records attached overlay views on the point view. The
 * symbol subclass builds the rectangle from the point's bounding box and the group's axis
 * directions, and adds per-point automatic directions. Callers use _filter to decide whether the
 * symbol agent applies, read rectAttachmentInfo, then call _onAttached once an overlay item view
 * is placed.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Options;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointViewRectangleAttachmentAgent : _RectAttachmentAgent
    {
        protected readonly ICartesianPointView _pointView;

        public _CartesianPointViewRectangleAttachmentAgent(ICartesianPointView pointView)
        {
            _pointView = pointView;
        }

        /// <summary>
        /// A null bounding rectangle becomes an empty rectangle, so callers can read center, width
        /// and height without null checks.
        /// </summary>
        protected virtual IRectangle _getRectangle(ICartesianPointView pointView)
        {
            var rectangle = pointView._getBoundingRectangle();
            if (rectangle == null)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
            return rectangle;
        }

        /// <summary>
        /// Returning null means this base agent supplies no rectangle; the symbol subclass
        /// overrides this to compute one.
        /// </summary>
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return null;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            _pointView._overlayItemViews().push(overlayItemView);
        }
    }

    public class _CartesianSymbolPointViewRectangleAttachmentAgent : _CartesianPointViewRectangleAttachmentAgent
    {
        protected override IRectangle _getRectangle(ICartesianPointView pointView)
        {
            var rectangle = base._getRectangle(pointView);
            // With the symbol hidden, the rectangle collapses to zero size at its center, so the
            // attachment anchors on the point itself rather than around an invisible symbol.
            if (pointView is ISymbolCartesianPointView && (pointView as ISymbolCartesianPointView)._getShowSymbol() == false)
            {
                var pointCenter = rectangle.center;
                rectangle = DrawingFactory.buildRectangle(pointCenter.x, pointCenter.y, 0, 0);
            }
            return rectangle;
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return _rectAttachmentInfo(_pointView);
        }

        private _RectangleAttachInfo _rectAttachmentInfo(ICartesianPointView pointView)
        {
            var XYDirection = _AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());

            var xDir = XYDirection.xDir;
            var yDir = XYDirection.yDir;

            var rectangle = _getRectangle(pointView);

            // Non-positive sizes, from an empty rectangle or a hidden symbol, are replaced with
            // 62, so the rotated rectangle built below always has positive extent.
            if (rectangle.width <= 0)
            {
                rectangle.width = 62;
            }

            if (rectangle.height <= 0)
            {
                rectangle.height = 62;
            }

            var attachInfo = _AnnotationLib._getRotateRectangleFromRectAndDir(xDir, yDir, rectangle);

            // The variable is reused: the group directions shaped the rectangle, while the point's
            // automatic directions are stored separately on the result.
            XYDirection = _AnnotationLib._PointAutoDirectionBuilder(pointView);

            attachInfo.AutoXDir = XYDirection.xDir;
            attachInfo.AutoYDir = XYDirection.yDir;

            return attachInfo;
        }

        private bool _isInAnnotation(IAnnotationPosition pos)
        {
            if (pos != null)
            {
                return pos.placement == _Placement.inAnnotation;
            }
            // A missing position counts as inAnnotation, so _filter rejects objects that expose no
            // IAnnotationPosition.
            return true;
        }

        public override bool _filter(IQueryInterface obj)
        {
            var pos = _queryInterface(obj, "IAnnotationPosition") as IAnnotationPosition;

            return !_isInAnnotation(pos); //不是 inAnnotation 时附加在 CartesianPointView 上
        }

        public _CartesianSymbolPointViewRectangleAttachmentAgent(ISymbolCartesianPointView pointView) : base(pointView)
        {
        }
    }

    public class _RectangleAttachInfo : _RotateRectangle
    {
        private IVector2d _autoXDir;
        private IVector2d _autoYDir;

        public IVector2d AutoXDir
        {
            get { return _autoXDir; }

            set { _autoXDir = value; }
        }

        public IVector2d AutoYDir
        {
            get { return _autoYDir; }

            set { _autoYDir = value; }
        }
    }
}
