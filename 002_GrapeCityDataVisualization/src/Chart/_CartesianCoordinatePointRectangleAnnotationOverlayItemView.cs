/*
 * Builds rectangle annotations for a Cartesian overlay item. Unlike the path variant, height,
 * width and angle are not stored. Each getter reads the overlay option again, passes the value
 * through _innerProperty under the matching key and converts the result, so _customizeAnnotation
 * uses current values. The two concrete subclasses differ only in how they hash their identity.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    public abstract class _CartesianCoordinatePointRectangleAnnotationOverlayItemView : _XyCoordinateValueCartesianAnnotationOverlayItemView, IRectangleOverlayItemModel
    {
        public _CartesianCoordinatePointRectangleAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }
        public double height
        {
            get
            {
                // The option must be an IRectangleOverlayOption, because the as-cast gives null
                // for any other type.
                var options = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IRectangleOverlayOption;
                var valueObject = this._innerProperty("height", options.height);
                return _Utility._anyObjectToNumber(valueObject);
            }
        }

        public double width
        {
            get
            {
                var options = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IRectangleOverlayOption;
                var valueObject = this._innerProperty("width", options.width);
                return _Utility._anyObjectToNumber(valueObject);
            }
        }

        public double? angle
        {
            get
            {
                var options = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IRectangleOverlayOption;
                var valueObject = this._innerProperty("angle", options.angle);
                // Only the angle may come back null, through _toNumberOrNull, while width and
                // height are converted to a double.
                return _AnyTypeUtility._toNumberOrNull(valueObject);
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            // Position and placement are read from the option once, when the annotation is
            // created.
            return new _PositionRectangleAnnotation
            {
                position = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().position,
                placement = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().placement
            };
        }

        /// <summary>
        /// Each getter runs here, so width, height and angle are read from the option again on
        /// every customization.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionRectangleAnnotation).width = width;
            (annotation as _PositionRectangleAnnotation).height = height;
            (annotation as _PositionRectangleAnnotation).rotate = angle;
        }
    }

    public class _CartesianCoordinateValueRectangleAnnotationOverlayItemView : _CartesianCoordinatePointRectangleAnnotationOverlayItemView
    {
        public _CartesianCoordinateValueRectangleAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // Includes the owner's current item-view count, so value views created at different
            // counts hash different strings.
            return _Utility._hashCode("CartesianCoordinateValueRectangleAnnotationOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count);
        }
    }

    public class _CartesianPointRectangleAnnotationOverlayItemView : _CartesianCoordinatePointRectangleAnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;

        public _CartesianPointRectangleAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView)
            : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // Combines the point view id with the owner id, so each point's rectangle has its own
            // identity.
            return _Utility._hashCode("CartesianPointRectangleAnnotationOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
