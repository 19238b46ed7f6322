namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Chart.CartesianChart.Interface;
    using GrapeCity.DataVisualization.Chart.Components;
    using GrapeCity.DataVisualization.Chart.Components.Interface;
    using GrapeCity.DataVisualization.Chart.Core.Interface;
    using GrapeCity.DataVisualization.Chart.Interface;
    using GrapeCity.DataVisualization.Chart.Options;
    using GrapeCity.DataVisualization.Chart.Series;
    using GrapeCity.DataVisualization.Chart.Series.Interface;
    using GrapeCity.DataVisualization.Core;
    using GrapeCity.DataVisualization.Core.ArgDefinition;
    using GrapeCity.DataVisualization.Core.Data;
    using GrapeCity.DataVisualization.Core.Data.Interface;
    using GrapeCity.DataVisualization.Core.Data.ValueSource;
    using GrapeCity.DataVisualization.Infra;
    using GrapeCity.DataVisualization.Infra.Interface;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.VisualBasic.CompilerServices;
    using ns131 = GrapeCity.DataVisualization.Chart._Box;
    using static GrapeCity.DataVisualization.Chart._Chart;

    /// <summary>
    /// _FunnelPointViewRectangleAttachmentAgent
    /// </summary>
    public class _FunnelPointViewRectangleAttachmentAgent : _CartesianPointViewRectangleAttachmentAgent
    {
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return _rectangleAttachmentAgentWorker(_pointView);
        }
        private _RectangleAttachInfo _rectangleAttachmentAgentWorker(ICartesianPointView pointView)
        {
            var xyDirection = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView(), null);
            IVector2d xDirVisual = xyDirection.xDir;
            IVector2d yDirVisual = xyDirection.yDir;

            var box = _getRectangle(pointView);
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
        public _FunnelPointViewRectangleAttachmentAgent(IFunnelCartesianPointView pointView) : base(pointView)
        {
        }
    }
}
