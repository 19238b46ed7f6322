/*
 * Axis title view for line parallel axes that remembers the rectangle it was last laid out in and
 * clips overflowing text by default. _layout stores a copy of the rectangle before calling the
 * overridable _layoutContent, which by default runs the base layout; until the first layout,
 * _rectangle returns _Rectangle.ReadOnlyRect.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLineParallelAxisTitleView : _BaseAxisTitleView
    {
        private IRectangle _rectangleField;
        public _BaseLineParallelAxisTitleView(ILineParallelAxisView axisView) : base(axisView)
        {
            this._rectangleField = _Rectangle.ReadOnlyRect;
        }
        public override IRectangle _rectangle()
        {
            return this._rectangleField;
        }
        protected override TextOverflow _getDefaultTextOverflow()
        {
            return TextOverflow.Clip;
        }
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._rectangleField = rectangle.clone();
            this._layoutContent(render, rectangle, context);
        }
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layout(render, rectangle, context);
        }
    }
}
