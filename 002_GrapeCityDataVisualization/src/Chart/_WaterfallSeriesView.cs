/*
 * Series view for waterfall plots whose only change is which point view class it creates for each
 * data point.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallSeriesView<TDefinition, TOwnerView> : _BarCartesianSeriesView<TDefinition, TOwnerView> 
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
	{
		public _WaterfallSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
			: base(ownerView, data)
		{
		}

		/// <summary>
		/// Each view gets as its index the number of point views the series already holds, so with
		/// three views made the next gets index 3. The point view layouter is taken from the plot
		/// view.
		/// </summary>
		protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
		{
			AxisMode mode = this._getAxisMode();
			// Data implementing the total point model gets a total point view; in non-radial modes
			// that is the plain total class.
			if (data is IWaterfallTotalPointDataModel)
			{
				if(mode == AxisMode.Radial)
				{
					return new _TotalPolygonalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
				}

				if(mode == AxisMode.Radial)
				{
					return new _TotalRadialWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
				}

				return new _TotalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
			}

			if (mode == AxisMode.Radial)
			{
				return new _PolygonalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
			}

			if (mode == AxisMode.Radial)
			{
				return new _RadialWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
			}

			// Ordinary points outside radial mode get the base waterfall point view.
			return new _WaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getCartesianPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
		}
	}
}
