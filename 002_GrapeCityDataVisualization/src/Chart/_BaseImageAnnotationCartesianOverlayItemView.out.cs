// Copies kept out of the build, moved unchanged from _BaseImageAnnotationCartesianOverlayItemView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class of coordinate value and data point image overlay item.
    /// </summary>
    public abstract class _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
        IImageAnnotationCartesianOverlayItemView,
        IImageOverlayItemModel
        where TOption : class, IImageOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Working image size for one layout pass. _beforeAnnotationLayout seeds it from the option
        /// and hands this view to _PointViewImageOverlayLayouter, which can change it through the
        /// setters. The result is then copied onto the annotation. _getWidth and _getHeight do not
        /// read these fields.
        /// </summary>
        private double? _innerHeight;
        private double? _innerWidth;

        public _BaseImageAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        public void _setInnerWidth(double? value)
        {
            this._innerWidth = value;
        }

        public void _setInnerHeight(double? value)
        {
            this._innerHeight = value;
        }

        /// <summary>
        /// Reads the width through _innerProperty with the option's width as the second argument; a
        /// value that is not a number gives null. Height, angle and source work the same way.
        /// </summary>
        public double? _getWidth() => _AnyTypeUtility._toNumberOrNull(this._innerProperty("width", this._getOption().width));

        public double? _getHeight() => _AnyTypeUtility._toNumberOrNull(this._innerProperty("height", this._getOption().height));

        public string source => _AnyTypeUtility._toStringOrNull(this._innerProperty("source", this._getOption().source));

        public double? width => this._getWidth();

        public double? height => this._getHeight();

        public double? angle => _AnyTypeUtility._toNumberOrNull(this._innerProperty("angle", this._getOption().angle));

        /// <summary>
        /// Null when the annotation is not a _PositionImageAnnotation or has not been created yet.
        /// </summary>
        public _PositionImageAnnotation _positionImageAnnotation()
        {
            return this._annotation as _PositionImageAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            return new _PositionImageAnnotation()
            {
                position = this._getOption().position,
                placement = this._getOption().placement
            };
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionImageAnnotation).rotate = this.angle;
            // The image is resolved by the definition's image provider from the source string, so
            // the image follows whatever source currently gives.
            this._positionImageAnnotation().image = this._getDefinition()._imageProvider.getImageInfo(this.source);
        }

        /// <summary>
        /// The order matters. The fields are reset first, so sizes left by an earlier pass do not
        /// leak in. The layouter then runs before the copy, so its changes reach the annotation.
        /// </summary>
        protected override void _beforeAnnotationLayout()
        {
            var option=this._getOption();

            // Takes the raw option values directly, without _innerProperty, unlike the width and
            // height getters.
            this._innerWidth=option.width;
            this._innerHeight=option.height;

            _PointViewImageOverlayLayouter._layout(this);

            var positionImageAnnotation=this._positionImageAnnotation();
            positionImageAnnotation.imageWidth=this._innerWidth;
            positionImageAnnotation.imageHeight=this._innerHeight;
        }
    }
}
