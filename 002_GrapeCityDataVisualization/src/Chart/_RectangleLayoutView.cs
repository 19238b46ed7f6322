/*
 * Base for rectangular views that surround overridable inner content with optional padding.
 * _measure adds the padding to the inner content's measured size. _layout stores a copy of the
 * outer rectangle, shrinks it by the padding into _innerRectangle, and then lays out the inner
 * content there. Rendering draws the inner content into the _innerRectangle cached by the last
 * layout, so layout must come first.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _RectangleLayoutView<TOwnerView> : _BaseView<TOwnerView>, IRectangleView, IView, IQueryInterface, IRectangleViewMetrics, IRectangleLayoutView where TOwnerView : class, IView
	{
		private IRectangle m__rectangle;
		protected IRectangle _innerRectangle;

		public _RectangleLayoutView(TOwnerView ownerView) : base(ownerView)
		{
			m__rectangle = _Rectangle.ReadOnlyRect;
			_innerRectangle = _Rectangle.ReadOnlyRect;
		}

		/// <summary>
		/// Subclasses override this to supply padding. Null means no padding for both measuring and
		/// the inner-rectangle calculation.
		/// </summary>
		protected virtual IPaddingOption _paddings()
		{
			return null;
		}

		public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			var size = DrawingFactory.buildSize(0, 0);

			// A missing suggestion defaults to 30 by 30 before padding is subtracted.
			if (suggestedSize == null)
				suggestedSize = DrawingFactory.buildSize(30, 30);

			// The clone keeps the padding subtraction below from changing the caller's size
			// object.
			suggestedSize = suggestedSize.clone();

			var paddings = _paddings();

			if (paddings != null)
			{
				// A missing side counts as zero. With left 5 and right 3, a 100-wide suggestion
				// leaves 92 for the content and adds 8 to the result width.
				var paddingLeft = paddings.left != null ? paddings.left.value : 0;
				var paddingTop = paddings.top != null ? paddings.top.value : 0;
				var paddingRight = paddings.right != null ? paddings.right.value : 0;
				var paddingBottom = paddings.bottom != null ? paddings.bottom.value : 0;
				suggestedSize.width -= paddingLeft + paddingRight;
				size.width += paddingLeft + paddingRight;
				size.height += paddingTop + paddingBottom;
				suggestedSize.height -= paddingTop + paddingBottom;
			}

			// The base inner measurement is 0 by 0, so a view that doesn't override it measures as
			// just its padding.
			var r = _measureInnerContent(render, suggestedSize);
			size.width += r._size.width;
			size.height += r._size.height;
			return new _RectangleViewMetricsResult(size);
		}

		protected virtual IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
		{
			return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
		}

		public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// The outer rectangle is stored before content layout, so _getRectangle and _isVisible
			// already reflect the new bounds.
			_setRectangle(rectangle);
			_layoutContent(render, rectangle, context);
		}

		protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			_innerRectangle = _calculateInnerRectangle(render, rectangle);
			_layoutInnerContent(render, _innerRectangle, context);
		}

		protected virtual void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
		{
		}

		protected override void _renderChildren(IRender render, IRenderContext context)
		{
			_renderInnerContent(render, _innerRectangle, context);
		}

		protected virtual void _renderInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
		{
		}

		protected virtual IRectangle _calculateInnerRectangle(IRender render, IRectangle rectangle)
		{
			var paddings = _paddings();

			if (paddings == null)
				return rectangle;

			var paddingLeft = paddings.left != null ? paddings.left.value : 0;
			var paddingTop = paddings.top != null ? paddings.top.value : 0;
			var paddingRight = paddings.right != null ? paddings.right.value : 0;
			var paddingBottom = paddings.bottom != null ? paddings.bottom.value : 0;
			// A rectangle at (10,20) sized 100x50, with paddings of 5 left, 2 top, 3 right and 4
			// bottom, gives (15,22) sized 92x44. Sizes are not clamped at zero.
			return DrawingFactory.buildRectangle(rectangle.left + paddingLeft, rectangle.top + paddingTop, rectangle.width - paddingLeft - paddingRight, rectangle.height - paddingTop - paddingBottom);
		}

		public IRectangle _getRectangle()
		{
			return m__rectangle;
		}

		public void _setRectangle(IRectangle rectangle)
		{
			// The stored clone stays fixed if the caller later changes the rectangle it passed in.
			m__rectangle = rectangle.clone();
		}

		public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			return null;
		}

		public override bool _isVisible()
		{
			var rect = _getRectangle();

			// Zero or negative bounds hide the view before the base visibility rule is checked.
			if (rect.width <= 0 || rect.height <= 0)
				return false;

			return base._isVisible();
		}
	}

	public class _RectangleViewMetricsResult : IRectangleViewMetricsResult
	{
		private ISize m__size;

		public ISize _size
		{
			get
			{
				return m__size;
			}

			private set
			{
				m__size = value;
			}
		}

		public _RectangleViewMetricsResult(ISize size)
		{
			// The clone keeps this result unaffected by later edits to the size object that was
			// passed in.
			_size = size.clone();
		}
	}
}
