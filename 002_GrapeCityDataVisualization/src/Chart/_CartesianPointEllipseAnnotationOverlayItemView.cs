using System.Collections.Generic.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Annotation;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Layout;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Plotting;
using GrapeCity.DataVisualization.Rendering;
using GrapeCity.DataVisualization.Resources;
using GrapeCity.DataVisualization.Serialization;
using GrapeCity.DataVisualization.Specification;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointEllipseAnnotationOverlayItemView : _CartesianCoordinatePointEllipseAnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;
        public _CartesianPointEllipseAnnotationOverlayItemView(ICartesianAnnotationOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            _pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("cartesian-point-ellipse-overlay-item-view" + _pointView._id() + _owner._id());
        }
    }
}
