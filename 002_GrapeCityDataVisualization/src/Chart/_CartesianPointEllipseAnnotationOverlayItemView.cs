/*
 * An ellipse overlay item attached to a single Cartesian point view, which it keeps in _pointView.
 * Its identity hashes a fixed prefix followed directly by the point view's id and then the owner
 * overlay's id. Each pairing of a point and an overlay therefore gets its own identity, with no
 * separator between the two ids.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointEllipseAnnotationOverlayItemView : _CartesianCoordinatePointEllipseAnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;
        public _CartesianPointEllipseAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            _pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("cartesian-point-ellipse-overlay-item-view" + _pointView._id() + _owner._id());
        }
    }
}
