/*
 * Grouped text annotation placed at coordinate values, attached to a host text annotation item
 * view. Its identity is a hash of a fixed prefix, the owner's id and the owner's current count of
 * annotation item views, so views created when the owner holds a different number of item views
 * get different identities.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    > : _BaseGroupedTextAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    >
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {

        public _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ITextAnnotationCartesianOverlayItemView hostItemView) : base(overlayView, overlayGroupView, hostItemView)
        {

        }
        protected override string _createIdentityContent()
        {
            // The count is read when this is called, so the same view gets a different identity if
            // the owner's item view list has changed size in between.
            return _Utility._hashCode("GroupedTextAnnotationCoordinateValue" + _owner._id() + _owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }

}
