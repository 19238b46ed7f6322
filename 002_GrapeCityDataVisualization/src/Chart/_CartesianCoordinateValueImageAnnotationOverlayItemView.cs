/*
 * A concrete coordinate-value image item. Its identity hashes a fixed prefix followed directly by
 * the owner overlay's id and the owner's current item view count. For example, owner id "o1" with
 * 3 items hashes "cartesian-image-overlay-item-o13", so the result changes as the item list grows.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCoordinateValueImageAnnotationOverlayItemView : _CartesianCoordinatePointImageAnnotationOverlayItemView
    {
        public _CartesianCoordinateValueImageAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("cartesian-image-overlay-item-" + _owner._id() + _owner._getAnnotationOverlayItemViews().Count);
        }
    }
}
