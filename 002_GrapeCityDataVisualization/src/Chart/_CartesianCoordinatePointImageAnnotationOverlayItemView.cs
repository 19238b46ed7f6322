/*
 * Supplies an image annotation for Cartesian overlay items. The image is looked up from the
 * option's source through the definition's image provider, and rotation comes from angle. Before
 * layout, the image size is taken from the option; where that leaves a side unset,
 * _PointViewImageOverlayLayouter fills it from the shape of the point the item is bound to. The
 * layouter writes back through _setInnerWidth and _setInnerHeight, so the two inner fields hold
 * the working size that this view and the layouter share during one layout pass.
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
    public abstract class _CartesianCoordinatePointImageAnnotationOverlayItemView : _XyCoordinateValueCartesianAnnotationOverlayItemView, IImageOverlayItemModel
    {
        /// <summary>
        /// Working image size for the current layout pass. Null means no size has been settled for
        /// that side.
        /// </summary>
        private double? _innerHeight;
        private double? _innerWidth;

        public _CartesianCoordinatePointImageAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        public void _setInnerHeight(double? value)
        {
            _innerHeight = value;
        }

        public void _setInnerWidth(double? value)
        {
            _innerWidth = value;
        }

        public string source
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
                return _AnyTypeUtility._toStringOrNull(_innerProperty("source", annotationOption.source, true));
            }
        }

        /// <summary>
        /// Width and height stay nullable here. The layouter takes a missing value as the cue to
        /// borrow that size from the point view.
        /// </summary>
        public double? height
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
                return _AnyTypeUtility._toNumberOrNull(_innerProperty("height", annotationOption.height, true));
            }
        }

        public double? width
        {
            get
            {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
                return _AnyTypeUtility._toNumberOrNull(_innerProperty("width", annotationOption.width, true));
            }
        }

        public double? angle
        {
            get {
                var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
                return _AnyTypeUtility._toNumberOrNull(_innerProperty("angle", annotationOption.angle, true));
            }
        }

        /// <summary>
        /// Returns null if the held annotation is not a _PositionImageAnnotation.
        /// </summary>
        public _PositionImageAnnotation _positionImageAnnotation()
        {
            return _annotation as _PositionImageAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            return new _PositionImageAnnotation()
            {
                position = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().position,
                placement = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().placement
            };
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionImageAnnotation).rotate = angle;
            // The image info is looked up by the source string every time the annotation is
            // customized.
            _positionImageAnnotation().image = _owner._getDefinition()._imageProvider.getImageInfo(source);
        }

        protected override void _beforeAnnotationLayout()
        {
            var annotationOption = _owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
            // Reset from the raw option values rather than through _innerProperty, so a size
            // computed by an earlier layout pass does not carry over.
            _innerWidth = annotationOption.width;
            _innerHeight = annotationOption.height;

            // Must run after the reset and before the copy below, because it may fill a missing
            // side from the bar, funnel or symbol the item is attached to.
            _PointViewImageOverlayLayouter._layout(this);

            var annotation = _positionImageAnnotation();
            // Either side can still be null here, if the option left it unset and the layouter
            // found no size.
            annotation.imageWidth = _innerWidth;
            annotation.imageHeight = _innerHeight;
        }

    }
}
