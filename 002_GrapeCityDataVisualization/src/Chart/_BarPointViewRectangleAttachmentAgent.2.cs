/*
 * Builds the rectangle that an annotation attaches to on a bar point. It takes the point's
 * rectangle, turns it to follow the visual x and y directions of the point's group, and adds
 * automatic x and y directions taken from the point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Core;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    /// <summary>
    /// _BarPointViewRectangleAttachmentAgent
    /// </summary>
    public class _BarPointViewRectangleAttachmentAgent : _CartesianPointViewRectangleAttachmentAgent
    {
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            // The argument is not used; the point view given to the constructor is the one
            // measured.
            return _rectangleAttachmentAgentWorker(_pointView);
        }
        private _RectangleAttachInfo _rectangleAttachmentAgentWorker(ICartesianPointView pointView)
        {
            var xyDirection = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView(), null);
            IVector2d xDirVisual = xyDirection.xDir;
            IVector2d yDirVisual = xyDirection.yDir;

            var box = _getRectangle(pointView);
            // A width or height of zero or less is replaced by 90 (5 * 18), so a collapsed bar
            // still yields a rectangle of usable size.
            if (box.width <= 0)
            {
                box.width = 5 * 18;
            }

            if (box.height <= 0)
            {
                box.height = 5 * 18;
            }

            var rectAttachInfo = AnnotationLib._getRotateRectangleFromRectAndDir(xDirVisual, yDirVisual, box);

            var direction = AnnotationLib._PointAutoDirectionBuilder(pointView);
            rectAttachInfo.AutoXDir = direction.xDir;
            rectAttachInfo.AutoYDir = direction.yDir;
            return rectAttachInfo;
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="pointView">point view</param>
        public _BarPointViewRectangleAttachmentAgent(IBarXyCartesianPointView pointView) : base(pointView)
        {
        }
    }
}
