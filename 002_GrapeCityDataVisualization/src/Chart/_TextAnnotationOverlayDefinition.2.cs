/*
 * Defines text annotation overlays and picks the view that renders them on a plot. Only options of
 * type "textPoint" with a non-empty pointPath produce a view. The path is first parsed as a
 * coordinate value and, failing that, as a data-point path. The parsed expression is passed to the
 * chosen view's constructor. Legend symbols and legend items come from the text annotation
 * builders.
 */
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
                    // A path that parses as a coordinate value never falls through to the
                    // data-point branch. On a text cartesian plot view, or on a non-cartesian one,
                    // the result is then null.
                    if (_CoordinateValueExpressionBuilder._defaultBuilder._build(pointPath) != null)
                    {
                        if ((plotView is ITextCartesianPlotView) != true)
                        {
                            if (plotView is ICartesianPlotView)
                            {
                                return new _TextAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ICartesianPlotView, this, _CoordinateValueExpressionBuilder._defaultBuilder._build(pointPath));
                            }
                        }
                    }
                    else if (_DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath) != null)
                    {
                        // Text cartesian is tested first, so a view implementing both interfaces
                        // gets the text-specific data-point view.
                        if (plotView is ITextCartesianPlotView)
                        {
                            return new _TextAnnotationDataPointTextCartesianOverlayView<ITextCartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ITextCartesianPlotView, this, _DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath));
                        }
                        if (plotView is ICartesianPlotView)
                        {
                            return new _TextAnnotationDataPointCartesianOverlayView<ICartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ICartesianPlotView, this, _DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath));
                        }
                    }
                }
            }
            // The result is null for any other type, an empty or null path, a path neither builder
            // parses, or an unsupported plot view.
            return null;
        }
        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _TextAnnotationOverlayLegendItemsBuilder();
        }
    }
}
