/*
 * An image annotation placed as a positioned rectangle. Layout sizes the rectangle from the
 * image's natural width and height, keeping the aspect ratio when only one explicit size is given.
 * Rendering draws the image into that rectangle under the annotation's matrix. Hit testing maps a
 * point back through the inverse matrix and checks it against the same rectangle. Layout must run
 * before rendering and hit testing so that the transform info holds the computed size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _PositionImageAnnotation : _PositionRectangleAnnotation
    {
        private IImageInfo _image = null;

        private double? _imageWidth;

        private double? _imageHeight;

        public double? imageWidth
        {
            get
            {
                return this._imageWidth;
            }
            set
            {
                this._imageWidth = value;
            }
        }

        public double? imageHeight
        {
            get
            {
                return this._imageHeight;
            }
            set
            {
                this._imageHeight = value;
            }
        }

        public IImageInfo image
        {
            get
            {
                return this._image;
            }
            set
            {
                // Null assignments are ignored, so once an image has been set it cannot be cleared
                // through this setter.
                if (value != null)
                {
                    this._image = value;
                }
            }
        }

        /// <summary>
        /// Image annotations draw no outline, so the stroke width passed to the base rectangle
        /// logic is 0.
        /// </summary>
        protected override double _strokeWidth()
        {
            return 0;
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            var image = this._image;
            if (image != null)
            {
                var matrixTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;

                // A missing natural size counts as 0, and the layout then stops at one of the
                // guards below.
                var imageWidth = _Utility._toNonNullNumber(image.width, 0);
                var imageHeight = _Utility._toNonNullNumber(image.height, 0);

                // A zero or negative width or height returns before base layout runs, so the
                // annotation is neither sized nor laid out.
                if (imageWidth <= 0)
                {
                    return;
                }

                if (imageHeight <= 0)
                {
                    return;
                }

                // The aspect ratio is width over height. For example, a 200×100 image gives a rate
                // of 2, so an explicit width of 50 alone yields a height of 25, and an explicit
                // height of 30 alone yields a width of 60. When both are set, both are applied as
                // given and the ratio is not kept. When neither is set, the transform's size is
                // left untouched.
                var rate = imageWidth / imageHeight;

                if (this.imageWidth != null)
                {
                    matrixTransformInfo._setWidth(this.imageWidth.Value);

                    if (this.imageHeight == null)
                    {
                        matrixTransformInfo._setHeight(this.imageWidth.Value / rate);
                    }
                }
                if (this.imageHeight != null)
                {
                    matrixTransformInfo._setHeight(this.imageHeight.Value);

                    if (this.imageWidth == null)
                    {
                        matrixTransformInfo._setWidth(this.imageHeight.Value * rate);
                    }
                }

                // Base layout runs only after the size has been written to the transform info, so
                // it works with the final dimensions.
                base._layoutAnnotation(render, agent, context);
            }
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var matrixTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            if (matrixTransformInfo != null)
            {
                if (this._image != null)
                {
                    // The begin and restore calls bracket the draw, so applying this._matrix to
                    // the image does not leak into later rendering.
                    render.beginTransform();
                    render.drawImage(this._image, matrixTransformInfo._getLeft(), matrixTransformInfo._getTop(), matrixTransformInfo._getWidth(), matrixTransformInfo._getHeight(), null, this._matrix);
                    render.restoreTransform();
                }
            }
        }

        public override bool _contains(double x, double y)
        {
            IPoint pt = DrawingFactory.buildPoint(x, y);

            if (this._matrix != null)
            {
                // The point is transformed in place into the annotation's untransformed space,
                // which makes a plain axis-aligned rectangle test enough for rotated or scaled
                // images.
                _MatrixUtility._transformPoint(this._matrix.invert(), pt, pt);
            }

            var matrixTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            if (matrixTransformInfo != null && this._image != null)
            {
                return DrawingFactory
                    .buildRectangle(
                    matrixTransformInfo._getLeft(),
                    matrixTransformInfo._getTop(),
                    matrixTransformInfo._getWidth(),
                    matrixTransformInfo._getHeight())
                    .contains(pt);
            }

            // There is no hit when the transform info is missing or no image has been set.
            return false;
        }
    }
}
