/*
 * Text annotation placed at coordinate values that acts as the host for grouped views under a
 * group name. Its identity is a hash of a fixed prefix, the owner's id and the owner's current
 * count of annotation item views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAnnotationCoordinateValueCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    > : _BaseTextAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    >
        where TOption : class, ITextOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _TextAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, string groupName)
            : base(overlayView, overlayGroupView, groupName)
        {
        }

        protected override string _createIdentityContent()
        {
            // Uses the same owner id and count as the grouped coordinate-value view but a
            // different prefix, so the two hashes are built from different strings.
            return _Utility._hashCode("TextAnnotation" + _owner._id() + _owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }
}
