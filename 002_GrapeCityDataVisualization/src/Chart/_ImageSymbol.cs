/*
 * Renders a stored image stretched to the symbol's bounding rectangle, applying the symbol's
 * matrix inside a begin/restore transform pair.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 图像图元
    /// </summary>
    public class _ImageSymbol : Symbol, IImageSymbol
    {
        private IImageInfo m_image;

        /// <summary>
        /// 图像
        /// </summary>
        public IImageInfo image
        {
            get { return m_image; }
            private set { m_image = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public _ImageSymbol(IImageInfo image, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.image = image;
        }

        /// <summary>
        /// 渲染当前图元
        /// </summary>
        public override void render(IRender render, IRenderContext context)
        {
            // When the image is null the method returns without drawing anything, and base.render
            // is skipped as well.
            if (this.image != null)
            {
                render.beginTransform();
                var rect = this._rectangle;
                base.render(render, context);
                // The image is drawn from the rectangle's left and top at its full width and
                // height, after base.render has run.
                render.drawImage(this.image, (double)rect.left, (double)rect.top, (double)rect.width, (double)rect.height, null, this.matrix);
                render.restoreTransform();
            }
        }
    }
}
