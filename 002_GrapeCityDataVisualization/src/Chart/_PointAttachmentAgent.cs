/*
 * Base for agents that attach overlays to a single point. It reports the "point" type, accepts
 * every object and ignores attach notices, leaving pointAttachmentInfo to subclasses. It also
 * offers a rectangle helper for Cartesian point views.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Options;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PointAttachmentAgent : _AttachmentAgent
    {
        public abstract _PointAttachInfo pointAttachmentInfo(IQueryInterface obj);

        public override string _type()
        {
            return "point";
        }

        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
        }

        /// <summary>
        /// A null bounding rectangle becomes an empty one. A hidden symbol shrinks the result to
        /// zero size at its center, the same rule the symbol rectangle agent applies.
        /// </summary>
        protected IRectangle _getRectangle(ICartesianPointView pointView)
        {
            var rectangle = pointView._getBoundingRectangle();
            if (rectangle == null)
            {
                rectangle = _DrawingUtility._buildEmptyRectangle();
            }
            if (pointView is ISymbolCartesianPointView && (pointView as ISymbolCartesianPointView)._getShowSymbol() == false)
            {
                var pointCenter = rectangle.center;
                rectangle = DrawingFactory.buildRectangle(pointCenter.x, pointCenter.y, 0, 0);
            }
            return rectangle;
        }
    }
}
