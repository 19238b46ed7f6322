// Copies kept out of the build, moved unchanged from _BaseEllipseAnnotationCartesianOverlayItemView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class of coordinate value and data point ellipse overlay item.
    /// </summary>
    public abstract class _BaseEllipseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
        IEllipseOverlayItemModel
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Ellipse overlay item whose size and rotation come from the option values, passed through
        /// _innerProperty.
        /// </summary>
        public _BaseEllipseAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Each value is looked up with _innerProperty under its own name, with the option's value
        /// as the second argument. Height and width become plain numbers, while angle may stay
        /// null.
        /// </summary>
        public double height => _Utility._anyObjectToNumber(this._innerProperty("height", this._getOption().height));

        public double width => _Utility._anyObjectToNumber(this._innerProperty("width", this._getOption().width));

        public double? angle => _AnyTypeUtility._toNumberOrNull(this._innerProperty("angle", this._getOption().angle));

        /// <summary>
        /// Places the new annotation only by the option's position and placement; size and rotation
        /// are filled in by _customizeAnnotation.
        /// </summary>
        protected override IAnnotation _createAnnotation()
        {
            return new _PositionEllipseAnnotation()
            {
                position = this._getOption().position,
                placement = this._getOption().placement
            };
        }

        /// <summary>
        /// Expects the annotation built by _createAnnotation. Any other type makes the `as` casts
        /// null and the assignments throw.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionEllipseAnnotation).width = this.width;
            (annotation as _PositionEllipseAnnotation).height = this.height;
            (annotation as _PositionEllipseAnnotation).rotate = this.angle;
        }
    }
}
