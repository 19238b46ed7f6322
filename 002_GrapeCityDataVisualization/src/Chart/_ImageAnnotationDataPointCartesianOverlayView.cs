/*
 * A concrete generic view that attaches image annotations to data points resolved from point-path
 * expressions on a Cartesian plot. The shared base passes in each point view and its group view.
 * This class's factory override then builds a matching image item view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _ImageAnnotationDataPointCartesianOverlayView<
        TOwnerView,
        TOption,
        TDefinition> :
        _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IImageOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ImageAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : 
            base(ownerView, definition, dataPointPointPathExpressions) { }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            // The point view is given to the constructor and bound again right after, so the
            // returned item is tied to that point.
            var overlayImageItemView = new _ImageAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _ImageAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            overlayImageItemView._bindPointView(pointView);
            return overlayImageItemView;
        }
    }
}
