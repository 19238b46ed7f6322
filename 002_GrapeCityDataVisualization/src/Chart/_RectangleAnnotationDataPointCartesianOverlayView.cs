/*
 * Overlay view for rectangle annotations attached to data points located by point path
 * expressions. The factory method below creates one rectangle item for each point view that the
 * base supplies, then binds the item to that point.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _RectangleAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
            : base(ownerView, definition, dataPointPointPathExpressions)
        {
        }

        /// <summary>
        /// The point view is passed to the constructor and also bound through _bindPointView, which
        /// makes it the parent view only when the point's attachment manager accepts the
        /// "DataPoint" binding.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            _RectangleAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _RectangleAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>> overlayItemView = new _RectangleAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _RectangleAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            overlayItemView._bindPointView(pointView);
            return overlayItemView;
        }
    }
}
