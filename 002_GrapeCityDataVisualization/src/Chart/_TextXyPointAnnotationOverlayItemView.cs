/*
 * A text coordinate annotation tied to one cartesian point view. It differs from its base only in
 * identity, which hashes a fixed prefix, then the point view's id, then the owner's id.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextXyPointAnnotationOverlayItemView : _TextXyCoordinatePointAnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;
        public _TextXyPointAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView, string groupName) :
            base(overlayView, overlayGroupView, groupName)
        {
            this._pointView = pointView;
        }
        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("cartesianX066AnnotationOverlayItemViewd" + this._pointView._id() + this._owner._id());
        }
    }
}
