/*
 * Turns an image into a symbol. createSymbol returns null when the image has no positive size.
 * Otherwise it applies the caller's style over a stroke-width-1 default, fits the target rectangle
 * to the image's aspect ratio unless the layout is Zoom, and adds a rotation matrix only when an
 * angle is given.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageSymbolDefinition : ISymbolDefinition
    {
        private readonly IImageInfo _image;

        public _ImageSymbolDefinition(string type, IImageInfo image)
        {
            this.type = type;
            _image = image;
        }

        public string type { get; private set; }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style,
            double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IStyle buildStyle = null;

            var width = _NativeExtension._toNonNullNumber(_image.width);
            var height = _NativeExtension._toNonNullNumber(_image.height);

            // Rejecting zero or negative sizes here also keeps the width/height ratio in
            // buildSymbolRectangle free of division by zero.
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            {
                double? size = null;
                buildStyle = _StyleUtility._buildStyle(size, null, size, null, 1);
            }

            _StyleUtility._applyAllStyle(buildStyle, style);

            var imageRectangle = DrawingFactory.buildRectangle(0, 0, width, height);

            // Here Zoom is the layout that keeps the full rectangle; every other layout, including
            // null, fits the image's aspect ratio.
            if (symbolLayout != SymbolLayout.Zoom)
            {
                rectangle = buildSymbolRectangle(rectangle, imageRectangle);
            }

            IMatrix matrix = null;

            if (angle != null)
            {
                matrix = new Matrix(null);
                // The rotation pivots on the fitted rectangle's center, after any fitting.
                matrix.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }

            return new _ImageSymbol(_image, buildStyle, matrix, rectangle);
        }

        /// <summary>
        /// Centers the largest rectangle with the image's aspect ratio inside bounds. Example: a
        /// 200x100 image (ratio 2) in 60x60 bounds gives scaledWidth 120, which exceeds 60, so the
        /// result is 60x30 and top moves by 15.
        /// </summary>
        private IRectangle buildSymbolRectangle(IRectangle bounds, IRectangle imageRect)
        {
            var ratio = imageRect.width / imageRect.height;
            var scaledWidth = bounds.height * ratio;
            var left = bounds.left;
            var height = bounds.height;
            var top = bounds.top;
            if (scaledWidth <= bounds.width)
            {
                double needAddWidth = bounds.width - scaledWidth; // 计算扩大后的补充值
                if (needAddWidth > 0)
                    left += needAddWidth / 2; // 水平居中偏移
            }
            else
            {
                scaledWidth = bounds.width;
                height = scaledWidth / ratio;
            }

            var needAddHeight = bounds.height - height;
            if (needAddHeight > 0)
                top += needAddHeight / 2; // 顶部居中偏移

            return DrawingFactory.buildRectangle(left, top, scaledWidth, height);
        }
    }
}
