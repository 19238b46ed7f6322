namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A rectangle layout view that paints its rectangle with its own style (fill and border) before its content.
    /// </summary>
    public abstract class _RectangleView<TOwnerView> : _RectangleLayoutView<TOwnerView> where TOwnerView : class, IView
    {
        /// <summary>
        /// The style built by the derived view's _getStyle, cached on first use.
        /// </summary>
        protected IStyle _style;

        public _RectangleView(TOwnerView ownerView) : base(ownerView)
        {
        }

        /// <summary>
        /// Style the rectangle is painted with; null paints nothing.
        /// </summary>
        protected virtual IStyle _getStyle()
        {
            return null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            IStyle style = this._getStyle();
            if (style == null)
            {
                return;
            }
            render.beginTransform();
            {
                _StyleUtility._applyStyle(render, style);
                double strokeWidth = render.strokeWidth ?? 0;
                if (!_ColorUtility._isTransparent(render.fill) || strokeWidth > 0)
                {
                    IRectangle rect = this._getRectangle();
                    render.drawRect(rect.left + strokeWidth / 2, rect.top + strokeWidth / 2, rect.width - strokeWidth, rect.height - strokeWidth, null, null);
                }
            }
            render.restoreTransform();
        }
    }
}
