/*
 * Abstract base for annotation overlays, built on the generic overlay base. The constructor hands
 * the plot definition and option to that base, with the display mode taken from option.display
 * through _toNonNullEnum and OverlayDisplay.Front as the fallback. It also builds an overlay
 * legend definition from the plot definition and the legend symbol view builder. Subclasses must
 * supply the legend items builder.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseAnnotationOverlayDefinition<TOption> : _BaseOverlayDefinition<TOption>, IAnnotationOverlayDefinition where TOption : class, IAnnotationOverlayOption
	{
		public _BaseAnnotationOverlayDefinition(IPlotDefinition plotDefinition, TOption option,  ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.Front))
		{
			_overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, legendSymbolViewBuilder);
		}

		public IAnnotationOverlayOption _getAnnotationOverlayOption()
		{
			return this._option;
		}

		public abstract IOverlayLegendItemsBuilder _getLegendItemsBuilder();

		public IOverlayLegendDefinition _overlayLegendDefinition
		{
			get;
			// Only the constructor assigns this, so it stays fixed for the life of the definition.
			private set;
		}
	}
}
