/*
 * Draws a stock legend symbol as a horizontal line through the middle of its inner rectangle,
 * using the default color builder and the shared stock style builder. Layout creates the line with
 * a freshly built style. Each render clears that style and rebuilds it from the current context,
 * so selection changes show without a new layout. Rendering draws nothing until layout has created
 * the line.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Chart.Options;
	using GrapeCity.DataVisualization.Chart.Components;
	using GrapeCity.DataVisualization.TypeScript.Text.Json;
	public class _StockLegendSymbolView : _LegendSymbolView
	{
		private ILineGraphicsShape _lineShape;
		public _StockLegendSymbolView(ILegendItemView legendItemView) : base(legendItemView, _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder(), _StockLegendSymbolStyleBuilder._stockLegendSymbolStyleBuilder())
		{
		}
		protected override void _applyOther()
		{
			// Merges the related series view's style into this symbol's data point style option,
			// if such a style exists.
			ISeriesStyleOption styleOption = _LegendUtility._getRelativedSeriesViewStyle(this);
			if ((styleOption != null) == true)
			{
				_DataPointStyleOptionExtension._mergeDataPointStyleOption(this._getDataPointStyleOption(), styleOption);
			}
		}
		protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
		{
			IPoint innerRectangleCenter = innerRectangle.center;
			// A rectangle with left 10, right 40 and center y 20 gives a line from (10, 20) to
			// (40, 20).
			this._lineShape = new _LineGraphicsShape(innerRectangle.left, innerRectangleCenter.y, innerRectangle.right, innerRectangleCenter.y, this._createShapeStyle(context));
		}
		public override void _render(IRender render, IRenderContext context)
		{
			if ((this._lineShape != null) == true)
			{
				this._applyShapeStyle(this._lineShape._getStyle(), context);
				this._lineShape._draw(render);
			}
		}
		private IStyle _createShapeStyle(IRenderContext context)
		{
			// Starts from a plain stroke style and overlays the style builder's output for the
			// given context.
			IStyle style = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);
			_StyleUtility._applyStyle(style, this._styleBuilder._buildLegendSymbolStyle(this, context, false));
			return style;
		}
		private void _applyShapeStyle(IStyle style, IRenderContext context)
		{
			// Clearing first stops properties left from an earlier render from lingering when the
			// new style leaves them unset.
			_StyleUtility._clearStyle(style);
			_StyleUtility._applyStyle(style, this._createShapeStyle(context));
		}
	}
}
