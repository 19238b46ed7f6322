/*
 * Supplies an ellipse annotation for Cartesian overlay items. Width, height and angle are read
 * from the definition's ellipse option through _innerProperty. _createAnnotation builds a
 * _PositionEllipseAnnotation from the option's position and placement, and _customizeAnnotation
 * then copies the three sizes onto it. Concrete subclasses only add an identity.
 */
using GrapeCity.DataVisualization.String;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianCoordinatePointEllipseAnnotationOverlayItemView : _XyCoordinateValueCartesianAnnotationOverlayItemView, IEllipseOverlayItemModel
    {
        public _CartesianCoordinatePointEllipseAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// The option must be an IEllipseOverlayOption, because the result of the as cast is
        /// dereferenced directly. The value goes through _anyObjectToNumber, so height is always a
        /// plain number and never null.
        /// </summary>
        public double height
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IEllipseOverlayOption;
                return _Utility._anyObjectToNumber(_innerProperty("height", annotationOption.height, true));
            }
        }

        public double width
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IEllipseOverlayOption;
                return _Utility._anyObjectToNumber(_innerProperty("width", annotationOption.width, true));
            }
        }

        /// <summary>
        /// Unlike width and height, angle stays nullable, so a missing angle reaches the
        /// annotation's rotate as null.
        /// </summary>
        public double? angle
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IEllipseOverlayOption;
                return _AnyTypeUtility._toNumberOrNull(_innerProperty("angle", annotationOption.angle, true));
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            return new _PositionEllipseAnnotation()
            {
                position = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().position,
                placement = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().placement
            };
        }

        /// <summary>
        /// The casts assume the annotation came from this class's _createAnnotation.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionEllipseAnnotation).width = width;
            (annotation as _PositionEllipseAnnotation).height = height;
            (annotation as _PositionEllipseAnnotation).rotate = angle;
        }
    }
}
