/*
 * A needle overlay view that reuses the line view's per-group build loop, including its stop when
 * start or end is missing, and replaces only the item factory so each group gets a needle item.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Hit;

namespace GrapeCity.DataVisualization.Chart {
    public class _NeedleAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> : _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, INeedleOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _NeedleAnnotationCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition) { }

        /// <summary>
        /// This replaces the base factory rather than calling it, so it repeats the same start and
        /// end seeding; a change to seeding in one factory must be made in the other too.
        /// </summary>
        protected override IAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView) {
            var overlayItemView =  new _NeedleAnnotationCartesianOverlayItemView<TOption, TDefinition, _NeedleAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            if (overlayItemView != null) {
                var options = _getOption();
                overlayItemView._setStart(overlayItemView._parseExcelExpression(options.start));
                overlayItemView._setEnd(overlayItemView._parseExcelExpression(options.end));
            }
            return overlayItemView;
        }
    }
}
