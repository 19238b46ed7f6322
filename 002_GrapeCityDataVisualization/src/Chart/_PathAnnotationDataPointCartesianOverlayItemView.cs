/*
 * A path annotation item tied to one cartesian data point, whose identity is a hash of the point's
 * id joined with the owner view's id.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BasePathAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
                       where TOption : class, IPathAnnotationOption
                       where TDefinition : class, IOverlayDefinition
                       where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianPointView _pointView;

        public _PathAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            _pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // The leading empty string makes the expression string concatenation, so the same
            // point and owner always give the same identity.
            return _Utility._hashCode("" + _pointView._id() + _owner._id());
        }
    }
}
