/*
 * A needle variant of the line annotation item view. It shares the base start, end and visibility
 * handling and differs only in drawing a _LineGaugeAnnotation configured from the needle option.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Hit;
using System.Linq.Expressions;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _NeedleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        , INeedleOverlayItemModel
        where TOption : class, INeedleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _NeedleAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {
        }

        protected override IAnnotation _createAnnotation() {
            // The gauge starts with two null arguments; width and endOffset are read from the
            // option at creation time, so option changes affect only annotations created
            // afterwards.
            var lineGuageAnnotation = new _LineGaugeAnnotation(default(double?), default(double?));
            var option = _getOption();
            lineGuageAnnotation.width = option.width;
            lineGuageAnnotation.endOffset = option.endOffset;
            return lineGuageAnnotation;
        }
    }
}
