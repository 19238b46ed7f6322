/*
 * Builds the style of a stock series' legend symbol in layers, each applied after the one before.
 * The layers are: the symbol color as stroke, then the style from the plot area definition's
 * config option, then the data point style merged with the related point views' style. When the
 * plot area has a selection, the selected or unselected style follows, and the filtered-out style
 * comes last for filtered items. One shared instance serves all callers.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Runtime.CompilerServices;
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Chart.Options;
	using GrapeCity.DataVisualization.Chart.Components;
	using GrapeCity.DataVisualization.TypeScript.Text.Json;
	public class _StockLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
	{
		/// <summary>
		/// Shared instance, created lazily by _stockLegendSymbolStyleBuilder.
		/// </summary>
		private static ILegendSymbolStyleBuilder _instance;
		/// <summary>
		/// Synchronized so that concurrent first calls see a single created instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static ILegendSymbolStyleBuilder _stockLegendSymbolStyleBuilder()
		{
			if ((_instance == null) == true)
			{
				_instance = new _StockLegendSymbolStyleBuilder();
			}
			return _instance;
		}
		public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
		{
			IStyle style;
			IColor color;
			IDataPointStyleOption dataPointStyleOption;
			ISelectionStyleOption selectedStyle;
			ISelectionStyleOption unselectedStyle;
			IDataPointStyleOption relatedViewsStyle;
			ISelectionStyleOption relatedViewsSelectedStyle;
			ISelectionStyleOption relatedViewsUnselectedStyle;
			double? strokeWidth;
			ILegendItemView legendItemView;
			color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
			strokeWidth = null;
			// Starts from a style built with no widths, so any width comes from the option layers
			// applied below.
			style = _StyleUtility._buildStyle(strokeWidth, null, strokeWidth, null, strokeWidth, null, null);
			// The stroke is set only when the color builder returns a color; otherwise the later
			// option layers decide it.
			if ((color != null) == true)
			{
				style.stroke = color;
			}
			_OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
			dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
			selectedStyle = legendSymbolView._getSelectedStyle();
			unselectedStyle = legendSymbolView._getUnselectedStyle();
			relatedViewsStyle = this._getRelatedPointViewsStyle(legendSymbolView);
			relatedViewsSelectedStyle = this._getRelatedPointViewsSelectedStyle(legendSymbolView);
			relatedViewsUnselectedStyle = this._getRelatedPointViewsUnselectedStyle(legendSymbolView);
			// The related point views' styles are merged into the symbol's own options before any
			// of them is applied, so both sources contribute to every layer that follows.
			_DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedViewsStyle);
			_DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedViewsSelectedStyle);
			_DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedViewsUnselectedStyle);
			_OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
			// Selection styling is used only while something in the plot area is selected. A
			// selected item takes the selected style, an unselected item takes the unselected
			// style only if it has related models, and an item with none keeps its base style.
			if ((context.hasSelectionInPlotArea) == true)
			{
				if ((legendSymbolView._legendItemView()._isSelected()) == true)
				{
					_OptionUtility._applyDataPointStyleOption(style, selectedStyle);
				}
				else if ((legendSymbolView._legendItemView().relatedModels().Count > 0) == true)
				{
					_OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
				}
			}
			legendItemView = legendSymbolView._legendItemView();
			// Filtered items get the filtered-out symbol style as the final layer, after any
			// selection style.
			if ((legendItemView._data._filtered) == true)
			{
				_StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
			}
			return style;
		}
	}
}
