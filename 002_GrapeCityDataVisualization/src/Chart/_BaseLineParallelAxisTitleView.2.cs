/*
 * Axis title view for line parallel axes that keeps the rectangle given at layout as its own
 * bounds. Subclasses adjust placement by overriding _layoutContent before the base title layout
 * runs.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLineParallelAxisTitleView : _BaseAxisTitleView
    {
        /// <summary>
        /// Holds the read-only empty rectangle until the first layout, then a copy of the layout
        /// rectangle.
        /// </summary>
        private IRectangle layoutRectangle;

        public _BaseLineParallelAxisTitleView(ILineParallelAxisView axisView) : base(axisView)
        {
            this.layoutRectangle = _Rectangle.ReadOnlyRect;
        }

        public override IRectangle _rectangle()
        {
            return this.layoutRectangle;
        }

        protected override GrapeCity.DataVisualization.Options.TextOverflow _getDefaultTextOverflow()
        {
            return GrapeCity.DataVisualization.Options.TextOverflow.MoveAndResize;
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A clone is kept, so later changes to the caller's rectangle do not move the reported
            // bounds.
            this.layoutRectangle = rectangle.clone();
            this._layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// Default is the plain base title layout; overrides may pass a different rectangle.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layout(render, rectangle, context);
        }
    }
}
