/*
 * Shared base for annotation overlays. It keeps the annotation option and a legend definition
 * built from the supplied symbol view builder, and it picks an overlay view from the option's
 * pointPath; each subclass supplies the legend items builder.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseAnnotationOverlayDefinition<TOption> : _BaseOverlayDefinition<TOption>, IAnnotationOverlayDefinition, ILegendOverlayDefinition where TOption : class, IAnnotationOverlayOption
	{
		public _BaseAnnotationOverlayDefinition(IPlotDefinition plotDefinition, TOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.Front))
		{
			_overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, legendSymbolViewBuilder);
		}

		public IOverlayLegendDefinition _overlayLegendDefinition { get; private set; }

		public IAnnotationOverlayOption _getAnnotationOverlayOption() => _option;

		public override IOverlayView _buildOverlayView(IPlotView plotView)
		{
			// A pointPath that parses as a coordinate value is tried before one that parses as a
			// data-point path. Either view needs a cartesian plot view that is not a text plot
			// view, and every other case returns null.
			if (_option.pointPath != null && _option.pointPath != "")
			{
				if (_CoordinateValueExpressionBuilder._defaultBuilder._build(_option.pointPath) != null)
				{
					if (!(plotView is ITextCartesianPlotView) && plotView is ICartesianPlotView)
					{
						return new _CoordinateValueCartesianAnnotationOverlayView(plotView as ICartesianPlotView, this);
					}
				}
				else if (_DataPointPointPathExpressionBuilder._defaultBuilder._build(_option.pointPath) != null)
				{
					if (!(plotView is ITextCartesianPlotView) && plotView is ICartesianPlotView)
					{
						return new _CartesianPointAnnotationOverlayView(plotView as ICartesianPlotView, this);
					}
				}
			}
			return null;
		}

		public abstract IOverlayLegendItemsBuilder _getLegendItemsBuilder();
	}
}
