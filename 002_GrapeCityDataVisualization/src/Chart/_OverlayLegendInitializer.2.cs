/*
 * Overlay legends have no setup step. Apply runs two passes over the overlay views of the plot
 * views related to the legend. The first pass initializes every overlay's style, and the second
 * builds legend items for overlays with a legend overlay definition. Because the passes are
 * separate, every style is initialized before any item builder runs.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _OverlayLegendInitializer : _ItemizedLegendInitializer<_OverlayItemizedLegendDataModel, ILegendDefinition>
	{
		public _OverlayLegendInitializer(_OverlayItemizedLegendDataModel legend, ILegendDefinition definition)
		: base(legend, definition)
		{
		}

		protected override void _setUp(IPlotAreaView plotAreaView)
		{
		}

		protected override void _apply(IPlotAreaView plotAreaView)
		{
			foreach (var x in _legend._findRelatedPlotViews(plotAreaView))
			{
				// The traversal calls the callback once for each overlay view and passes a null
				// context.
				x._traverseOverlayView<ITraverseContext>(_callbackInitializeStyle, null);
			}

			_traverseLegendOverlay(plotAreaView);
		}

		void _initializeStyle(IOverlayView overlayView)
		{
			overlayView._initializeStyle();
		}

		void _traverseLegendOverlay(IPlotAreaView plotAreaView)
		{
			foreach (var x in _legend._findRelatedPlotViews(plotAreaView))
			{
				x._traverseOverlayView<ITraverseContext>(_callbackLegendOverlay, null);
			}
		}

		void _callbackInitializeStyle(IOverlayView overlayView, ITraverseContext selfContext)
		{
			_initializeStyle(overlayView);
		}

		void _callbackLegendOverlay(IOverlayView overlayView, ITraverseContext selfContext)
		{
			var overlayDefinition = overlayView._getOverlayDefinition();

			if (overlayDefinition is ILegendOverlayDefinition)
			{
				var legendOverlayDefinition = (overlayDefinition as ILegendOverlayDefinition);
				var itemsBuilder = legendOverlayDefinition._getLegendItemsBuilder();
				// The overlay's own items builder makes the item models from this legend, the
				// overlay's legend definition and the view.
				var customLegend = itemsBuilder._buildLegendItemDataModels(_legend, legendOverlayDefinition._overlayLegendDefinition, overlayView);

				// A null or empty result adds nothing to the legend's items.
				if (customLegend != null)
				{
					if (customLegend.Count > 0)
					{
						_legend.__items.push(customLegend.toArray());
					}
	
				}
			}
		}
	}
}
