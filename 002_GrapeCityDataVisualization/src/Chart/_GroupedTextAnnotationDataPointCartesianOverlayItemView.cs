/*
 * Grouped text annotation tied to one data point view and attached to a host text annotation item
 * view. Its identity is a hash of a fixed prefix, the point view's id and the owner's id.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GroupedTextAnnotationDataPointCartesianOverlayItemView<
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
        /// <summary>
        /// The data point this grouped annotation belongs to; only its id is read here.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _GroupedTextAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView, ITextAnnotationCartesianOverlayItemView hostItemView) : base(overlayView, overlayGroupView, hostItemView)
        {
            _pointView = pointView;
        }
        protected override string _createIdentityContent()
        {
            // Includes the point id, so each point under the same owner gets its own identity;
            // unlike the coordinate-value variants, it does not depend on the owner's item view
            // count.
            return _Utility._hashCode("GroupedTextAnnotationDataPoint" + _pointView._id() + _owner._id());
        }
    }

}
