/*
 * Image annotation that sizes its anchored box from the image before the base layout runs, then
 * draws the image into that box. Layout and rendering both do nothing until an image is set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionImageAnnotation : _PositionRectangleAnnotation
    {
        /// <summary>
        /// Requested display size; either may be null, and a missing one is derived from the
        /// image's aspect ratio.
        /// </summary>
        public double? imageWidth { get; set; }
        public double? imageHeight { get; set; }

        private IImageInfo _image;
        public IImageInfo image
        {
            get
            {
                return this._image;
            }
            // Null assignments are ignored, so once an image is set it cannot be cleared through
            // this setter.
            set
            {
                if (value != null)
                {
                    this._image = value;
                }
            }
        }

        /// <summary>
        /// Images have no outline, so the stroke width is reported as zero.
        /// </summary>
        protected override double _strokeWidth()
        {
            return 0.0;
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            var image = this._image;
            if (image != null)
            {
                var anchoredTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
                var width = _Utility._toNonNullNumber(image.width, 0.0);
                var height = _Utility._toNonNullNumber(image.height, 0.0);
                // Images with missing or non-positive dimensions skip layout entirely, including
                // the base layout.
                if (width <= 0.0 || height <= 0.0)
                {
                    return;
                }
                var imageRatio = width / height;
                // With a 200×100 image (ratio 2), imageWidth 50 alone gives 50×25 and imageHeight
                // 40 alone gives 80×40. Both set are used as given, and neither set leaves the box
                // size unchanged.
                if (this.imageWidth != null)
                {
                    anchoredTransformInfo._setWidth((double)this.imageWidth);
                    if (this.imageHeight == null)
                    {
                        anchoredTransformInfo._setHeight((double)this.imageWidth / imageRatio);
                    }
                }
                if (this.imageHeight != null)
                {
                    anchoredTransformInfo._setHeight((double)this.imageHeight);
                    if (this.imageWidth == null)
                    {
                        anchoredTransformInfo._setWidth((double)this.imageHeight * imageRatio);
                    }
                }
                base._layoutAnnotation(render, agent, context);
            }
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            if (this._image != null)
            {
                var anchoredTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
                render.beginTransform();
                render.drawImage(this._image, anchoredTransformInfo._getLeft(), anchoredTransformInfo._getTop(), anchoredTransformInfo._getWidth(), anchoredTransformInfo._getHeight(), null, this._matrix);
                render.restoreTransform();
            }
        }
    }
}
