/*
 * A text annotation item tied to one data point view. It adds only the point view and an identity
 * built from that point and the owning overlay.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Hit;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
namespace GrapeCity.DataVisualization.Chart {
    public class _TextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, ITextOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Set once at construction and used only to build the identity.
        /// </summary>
        protected readonly ICartesianPointView _pointView;
        public _TextAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView, string groupName) : base(overlayView, overlayGroupView,groupName) {
            _pointView = pointView;
        }

        /// <summary>
        /// Hashes the point id followed by the owner id, so one overlay gets a distinct identity
        /// per point and, unlike line items, the identity does not depend on item count.
        /// </summary>
        protected override string _createIdentityContent() {
            return _Utility._hashCode("" + ((_pointView._id() + _owner._id())));
        }
    }
}
