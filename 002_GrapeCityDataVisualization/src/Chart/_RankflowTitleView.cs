/*
 * Rankflow plot title: measuring applies the option's fixed height and maximum width, and layout
 * centers the title in a full-width strip along the top of the given rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RankflowTitleView : _BaseRankflowLabelView<IRankflowPlotView>
	{
		public _RankflowTitleView(IRankflowPlotView ownerView, string title, IRankflowPlotConfigTextOption titleOption)
			: base(ownerView, title, titleOption)
		{
		}

		public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			ISize size = suggestedSize.clone();
			double? tHeight = this._textOption?.height;
			double? tWidth = this._textOption?.maxWidth;
			if (tHeight != null)
			{
				size.height = tHeight.Value;
			}
			if (tWidth != null)
			{
				// Example: a suggested width of 300 with a maxWidth of 200 measures at 200.
				size.width = Math.min(size.width, tWidth.Value);
			}
			IRectangleViewMetricsResult result = base._measure(render, size);
			if (tHeight != null)
			{
				// The measured height is replaced again, so the result always reports the option's
				// height.
				result._size.height = tHeight.Value;
			}
			return result;
		}
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			double? maxWidth = this._textOption?.maxWidth;
			// 如果指定了最大宽度的话那么文本宽度最多不超过指定的最大宽度
			double maxW = Math.min(rectangle.width, maxWidth != null ? maxWidth.Value : rectangle.width);
			{
				ISize size = this._measure(render, DrawingFactory.buildSize(maxW, 30))._size;
				// Widens to maxW; for example, a width of 500, a maxWidth of 200 and a measured
				// 120 gives 200.
				if (size.width < maxW)
				{
					size.width = maxW;
				}
				// The strip spans the full rectangle width at its top, with the measured height.
				IRectangle titleRect = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, size.height);

				_DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, titleRect, context, this, size);
			}
		}
	}
}
