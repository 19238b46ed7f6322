/*
 * Sizes and places a rankflow category title. The text option's height fixes the label's height,
 * and its maxWidth caps the width. Layout measures the text at a target width, then gives the
 * default rankflow label policy a rectangle with the full incoming width and the measured height.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _RankflowCategoryTitleView : _BaseRankflowLabelView<IRankflowPlotView>
	{
		public _RankflowCategoryTitleView(IRankflowPlotView ownerView, string text, IRankflowPlotConfigTextOption textOption)
			: base(ownerView, text, textOption)
		{
		}

		public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			var size = suggestedSize.clone();
			var num = ((this._textOption == null) ? default(double?) : this._textOption.height);
			var num2 = ((this._textOption == null) ? default(double?) : this._textOption.maxWidth);
			if (num != null)
			{
				size.height = num.Value;
			}
			if (num2 != null)
			{
				size.width = Math.min(size.width, num2.Value);
			}
			var obj = base._measure(render, size);
			// The base measure may return another height, so the fixed height is applied again to
			// win.
			if (num != null)
			{
				obj._size.height = num.Value;
			}
			return obj;
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// With a rectangle 200 wide and no maxWidth the target width is 30; with maxWidth 120
			// it is 120.
			var width = Math.min(rectangle.width, ((this._textOption == null) ? default(double?) : this._textOption.maxWidth) ?? 30);
			var size = this._measure(render, DrawingFactory.buildSize(width, 30)).@_size;
			// Short text is widened to the target width, so the policy never gets a size narrower
			// than it.
			if (size.width < width)
			{
				size.width = width;
			}
			// The rectangle keeps the incoming left, top and width and only takes its height from
			// the measurement.
			var rectangle2 = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, size.height);
			_DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, rectangle2, context, this, size);
		}
	}
}
