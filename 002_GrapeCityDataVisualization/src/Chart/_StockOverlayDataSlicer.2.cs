/*
 * Splits a stock series' point views into overlay data slices. With multiple values and an HLOC
 * definition, it makes four slices, named high, low, open and close. Each slice keeps only the
 * points whose value for that field is not NaN. In all other cases it returns one slice with every
 * point view, named by the definition's identifier.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Chart.Options;
	using GrapeCity.DataVisualization.Chart.Components;
	using GrapeCity.DataVisualization.TypeScript.Text.Json;
	public class _StockOverlayDataSlicer : _CartesianOverlayDataSlicer
	{
		protected override List<_CartesianOverlayDataSlice> _sliceValues(List<ICartesianPointView> pointViews, ICartesianSeriesView seriesView, IValueEncodingDefinition valueDefinition, bool multiValues)
		{
			List<_CartesianOverlayDataSlice> dataSlices = new List<_CartesianOverlayDataSlice>();
			if ((multiValues) == true)
			{
				if ((valueDefinition is IHlocStockValueEncodingDefinition) == true)
				{
					// The point views are treated as stock point views so their high, low, open
					// and close values can be read.
					List<_StockPointView> stockPointViews = pointViews.asArray<_StockPointView>();
					// Each slice filters on its own field, so with three points where one has a
					// NaN open, the open slice holds two points while the other slices hold three.
					dataSlices.push(new _CartesianOverlayDataSlice(stockPointViews.filter<_StockPointView>(pointView => (Functions.isNaN(pointView.high) == false)).asArray<ICartesianPointView>(), "high", seriesView, false, false));
					dataSlices.push(new _CartesianOverlayDataSlice(stockPointViews.filter<_StockPointView>(pointView => (Functions.isNaN(pointView.low) == false)).asArray<ICartesianPointView>(), "low", seriesView, false, false));
					dataSlices.push(new _CartesianOverlayDataSlice(stockPointViews.filter<_StockPointView>(pointView => (Functions.isNaN(pointView.open) == false)).asArray<ICartesianPointView>(), "open", seriesView, false, false));
					dataSlices.push(new _CartesianOverlayDataSlice(stockPointViews.filter<_StockPointView>(pointView => (Functions.isNaN(pointView.close) == false)).asArray<ICartesianPointView>(), "close", seriesView, false, false));
				}
				else 
				{
					// A multi-value definition that is not HLOC is handled the same way as the
					// single-value case.
					dataSlices.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
				}
			}
			else 
			{
				dataSlices.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
			}
			return dataSlices;
		}
	}
}
