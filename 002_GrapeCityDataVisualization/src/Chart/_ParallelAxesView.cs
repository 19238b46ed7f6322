/*
 * View that draws the axes of a parallel coordinate system and scrolls them along with the owning
 * view. It takes its content size and its ability to scroll from the owner's horizontal and
 * vertical view sizes. When labels are rendered, the content goes into a scrollable render group
 * that later redraws only move. Hit tests try each axis before falling back to the base view.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Dynamic;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelAxesView : _ScrollableView<IParallelCoordinateSystemView>, IParallelAxesView
	{
		private readonly List<IParallelAxisView> _axisViews;

		private IReferenceGroupRenderEngineElement _g;

		public _ParallelAxesView(IParallelCoordinateSystemView coordinateSystemView, List<IParallelAxisView> axisViews) : base(coordinateSystemView)
		{
			_axisViews = axisViews;
			this._g = null;
		}

		public override ISize _getLogicSize()
		{
			IRectangle rectangle = this._getRectangle();

			double horizontalViewSize = this._owner._getHorizontalViewSize();

			double verticalViewSize = this._owner._getVerticalViewSize();
			// A view size below 1 makes the logical content larger than the visible rectangle,
			// e.g. width 400 with a horizontal view size of 0.5 gives a logical width of 800.
			return DrawingFactory.buildSize(rectangle.width / horizontalViewSize, rectangle.height / verticalViewSize);
		}

		public override bool _canScroll()
		{
			if (!base._canScroll())
			{
				return false;
			}
			double horizontalViewSize = this._owner._getHorizontalViewSize();
			double verticalViewSize = this._owner._getVerticalViewSize();
			// Scrolling is only needed when at least one view size differs from 1, meaning the
			// content is larger or smaller than the viewport.
			return !(horizontalViewSize == 1 && verticalViewSize == 1);
		}

		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			using (List<IParallelAxisView>.Enumerator enumerator = _axisViews.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current._render(render, context);
				}
			}
		}

		protected override void _redraw()
		{
			base._redraw();
			// _g is set only when _renderForScroll created a group, so a redraw then just moves
			// that group by the scroll offsets and flushes it instead of rendering again.
			bool flag = this._g != null;
			if (flag)
			{
				this._g.offsetX = this._getScrollX();
				this._g.offsetY = this._getScrollY();
				this._g.flush();
			}
		}

		protected override void _renderScrollableContent(IRender render, IRenderContext context)
		{
			// Only the label pass uses the scrollable group; other passes use the base scrolling
			// logic.
			bool renderLabel = context._renderLabel;
			if (renderLabel)
			{
				ISize logicSize = this._getLogicSize();
				IRectangle viewport = this._getViewport();
				this._renderForScroll(render, context, viewport, logicSize);
			}
			else
			{
				base._renderScrollableContent(render, context);
			}
		}

		private void _renderForScroll(IRender render, IRenderContext context, IRectangle viewport, ISize size)
		{
			this._g = render.createGroup("view", null, this._transform, viewport, size.width, size.height, this._getScrollX(), this._getScrollY(), delegate(IRender r)
			{
				this._invokeBaseRenderContent(r, context);
			});
			// If the renderer gives no scrollable group, the content is drawn as a plain group,
			// and _g stays null so _redraw skips the offset update.
			bool flag = this._g == null;
			if (flag)
			{
				render.drawGroup("view", null, this._transform, delegate(IRender r)
				{
					this._invokeBaseRenderContent(r, context);
				});
			}
		}

		protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			bool flag = this._axisViews.Count > 0;
			if (flag)
			{
				// Axes are tried in reverse drawing order, so an axis drawn later, on top, wins
				// over one beneath it; the first non-null result is returned.
				using (List<IParallelAxisView>.Enumerator enumerator = this._axisViews.concat<IParallelAxisView>().reverse<IParallelAxisView>().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						IHitTestResult hitTestResult = enumerator.Current._hitTest(point, currentZLevel, prediction);
						bool flag2 = hitTestResult != null;
						if (flag2)
						{
							return hitTestResult;
						}
					}
				}
			}
			// Reached when the list is empty or no axis was hit.
			return base._hitTestContent(point, currentZLevel, prediction);
		}
	}
}
