using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAnnotationOverlayDefinition : _BaseAnnotationOverlayDefinition<ITextGroupOverlayOption>, ITextAnnotationOverlayDefinition
    {
        public _TextAnnotationOverlayDefinition(IPlotDefinition plotDefinition, ITextGroupOverlayOption option) : base(plotDefinition, option, new _TextAnnotationOverlayLegendItemViewBuilder())
        {
        }

        public ITextGroupOverlayOption _getTextGroupOverlayOption()
        {
            return _option;
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            var option = this._getTextGroupOverlayOption();
            if (option.type == "textPoint")
            {
                var pointPath = option.pointPath;
                if (pointPath != null && pointPath != "")
                {
                    if (_CoordinateValueExpressionBuilder._defaultBuilder._build(pointPath) != null)
                    {
                        if ((plotView is ITextCartesianPlotView) != true)
                        {
                            if (plotView is ICartesianPlotView)
                            {
                                return new _TextCoordinateCartesianAnnotationOverlayView(plotView as ICartesianPlotView, this);
                            }
                        }
                    }
                    else if (_DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath) != null)
                    {
                        if (plotView is ITextCartesianPlotView)
                        {
                            return new _TextPointAnnotationOverlayView(plotView, this);
                        }
                        if (plotView is ICartesianPlotView)
                        {
                            return new _CartesianPointTextAnnotationOverlayView(plotView as ICartesianPlotView, this);
                        }
                    }
                }
            }
            return null;
        }
        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _TextAnnotationOverlayLegendItemsBuilder();
        }
    }
}
