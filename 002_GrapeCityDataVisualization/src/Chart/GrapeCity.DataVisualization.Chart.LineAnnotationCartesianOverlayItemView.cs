/*
 * A concrete line annotation item view that takes all start, end and visibility handling from the
 * base line item view and supplies only a _LineAnnotation as its drawn annotation.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Hit;

namespace GrapeCity.DataVisualization.Chart {
    public class _LineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _LineAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {
        }

        /// <summary>
        /// Returns a new _LineAnnotation on each call, with no option values applied to it here.
        /// </summary>
        protected override IAnnotation _createAnnotation() {
            return new _LineAnnotation();
        }
    }
}
