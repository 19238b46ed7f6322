/*
 * Chooses and builds the point view for each data point of a bar series, and works out the bar's
 * bottom and top widths from the bar options. _createCartesianPointView checks the axis mode
 * first: radial and polygonal axes get radial bar views, and other axes get a plain bar view
 * unless _isFunnel says the series is a funnel. In that case the funnel type, together with
 * whether the two widths differ, picks one of three funnel views. The widths are looked up in the
 * plot and global bar options in a fixed order, clamped to 0..1, and cached. The cluster name and
 * the index within the cluster are only stored here, for callers to set and read.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BarCartesianSeriesView :
		_BaseCartesianSeriesView<ICartesianGroupView, IBarCartesianPointView>,
		IBarCartesianSeriesView
	{
		/// <summary>
		/// Hold the results of _barBottom and _barTop. They stay null until the first call and are
		/// then reused for the life of the view, so option changes after that call do not change
		/// the widths.
		/// </summary>
		private double? _barBottomCache;
		private double? _barTopCache;
		/// <summary>
		/// This class only stores this value and never computes it; it is written through
		/// _setBarIndexInCluster.
		/// </summary>
		private double _barIndexInCluster = 0;
		private string _cluster = "";

		public _BarCartesianSeriesView(
			ICartesianGroupView ownerView,
			ICartesianSeriesData data
		)
			: base(
			  ownerView,
			  data
			)
		{
		}
		/// <summary>
		/// Radial and polygonal axis modes always produce radial bar views. For other modes the
		/// funnel branch repeats the tests in _isFunnel, so it reaches a funnel view in exactly the
		/// cases where _isFunnel returns true.
		/// </summary>
		protected override IBarCartesianPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
		{
			var plotAxisMode = _getAxisMode();

			switch (plotAxisMode)
			{
				case AxisMode.Radial:
				case AxisMode.Polygonal:
					return _createRadialBarPointView(seriesView, data);

				default:
					if (!_isFunnel())
						return _createBarPointView(seriesView, data);

					var barOption = _globalBarOption();
					var funnelType = barOption?.funnelType ?? FunnelType.Default;
					// A Default funnel type counts as a funnel only when the widths differ. For
					// example, bottomWidth 0.8 and topWidth 0.2 give a funnel, while leaving both
					// unset makes each side resolve to 56, so the series stays a plain bar.
					if (funnelType == FunnelType.Default && _barBottom() != _barTop())
						return _createFunnelPointView(seriesView, data);
					if (funnelType == FunnelType.EqualBar)
						return _createEqualBarFunnelPointView(seriesView, data);
					if (funnelType == FunnelType.Bar)
						return _createBarFunnelPointView(seriesView, data);

					return _createBarPointView(seriesView, data);
			}
		}

		protected IBarCartesianPointView _createBarPointView(
			ICartesianSeriesView seriesView,
			ICartesianPointData data
		)
		{
			// The index passed in is the number of point views the series already holds when this
			// one is created. The bar view also receives the plot's point view layouter.
			return new _BarXyCartesianPointView(
				seriesView,
				data,
				seriesView._getCartesianPointViews().Count,
				this._getCartesianPlotView()._pointViewLayouter,
				null
			);
		}

		protected IBarRadialCartesianPointView _createRadialBarPointView(
			ICartesianSeriesView seriesView,
			ICartesianPointData data
		)
		{
            switch (_getAxisMode())
            {
                case AxisMode.Polygonal:
                    return new _PolygonalBarCartesianPointView(
                        seriesView,
                        data,
                        seriesView._getCartesianPointViews().Count,
                        this._getCartesianPlotView()._pointViewLayouter,
                        null
                    );
                default:
                    return new _BarRadialCartesianPointView(
                        seriesView,
                        data,
                        seriesView._getCartesianPointViews().Count,
                        this._getCartesianPlotView()._pointViewLayouter,
                        null
                    );
            }
		}

		protected IFunnelCartesianPointView _createFunnelPointView(
			ICartesianSeriesView seriesView,
			ICartesianPointData data
		)
		{
			// The funnel views, unlike the bar views, are built without the plot's point view
			// layouter.
			return new _FunnelCartesianPointView(
				seriesView,
				data,
				seriesView._getCartesianPointViews().Count,
				null
			);
		}

		protected IFunnelCartesianPointView _createEqualBarFunnelPointView(
			ICartesianSeriesView seriesView,
			ICartesianPointData data
		)
		{
			return new _EqualBarFunnelCartesianPointView(
				seriesView,
				data,
				seriesView._getCartesianPointViews().Count,
				null
			);
		}

		protected IFunnelCartesianPointView _createBarFunnelPointView(
			ICartesianSeriesView seriesView,
			ICartesianPointData data
		)
		{
			return new _BarFunnelPointView(
				seriesView,
				data,
				seriesView._getCartesianPointViews().Count,
				null
			);
		}

		/// <summary>
		/// Uses the same rules as the funnel branch of _createCartesianPointView. EqualBar and Bar
		/// are always funnels, and Default is a funnel only when _barBottom and _barTop differ.
		/// Calling this also fills both width caches.
		/// </summary>
		public bool _isFunnel()
		{
			var barOption = _globalBarOption();
			var funnelType = barOption?.funnelType ?? FunnelType.Default;
			if (funnelType == FunnelType.Default && _barBottom() != _barTop())
				return true;
			if (funnelType == FunnelType.EqualBar)
				return true;
			if (funnelType == FunnelType.Bar)
				return true;
			return false;
		}

		public IBarOption _globalBarOption()
		{
			return _getDefinition()._getDvConfigOption().bar;
		}

		public IPlotBarOption _plotBarOption()
		{
			return _getDefinition()._plotConfigOption.bar;
		}

		/// <summary>
		/// The first non-null value wins, in this order: plot bottomWidth, global bottomWidth, plot
		/// width, global width. For example, with a plot width of 0.5 and a global bottomWidth of
		/// 0.9, the result is 0.9, because global bottomWidth comes before plot width.
		/// </summary>
		public double _barBottom()
		{
			if (this._barBottomCache.HasValue)
			{
				return this._barBottomCache.Value;
			}

			IBarOption barGlobalOption = _globalBarOption();

			IPlotBarOption barOption = _plotBarOption();

			double? barWidth = barOption?.bottomWidth;

			if (barWidth == null)
			{
				if (barGlobalOption != null)
				{
					barWidth = barGlobalOption.bottomWidth;
				}
			}

			if (barWidth == null)
			{
				if (barOption != null)
				{
					barWidth = barOption.width;
				}
			}

			if (barWidth == null)
			{
				if (barGlobalOption != null)
				{
					barWidth = barGlobalOption.width;
				}
			}

			// A missing or NaN width caches 56 as it is, without the 0..1 clamp applied below.
			if (barWidth == null || TypeScript.Functions.isNaN(barWidth))
			{
				this._barBottomCache = 56;
			}
			else
			{
				// The width is clamped to the range 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
				if (barWidth > 1)
				{
					barWidth = 1;
				}
				if (barWidth < 0)
				{
					barWidth = 0;
				}
				this._barBottomCache = (double)barWidth;
			}
			return (double)this._barBottomCache;
		}

		/// <summary>
		/// Works like _barBottom but reads topWidth, following the same fallback order, the same
		/// default of 56 and the same 0..1 clamp.
		/// </summary>
		public double _barTop()
		{
			if (this._barTopCache.HasValue)
			{
				return this._barTopCache.Value;
			}

			IBarOption barGlobalOption = _globalBarOption();

			IPlotBarOption barOption = _plotBarOption();

			double? barWidth = barOption?.topWidth;

			if (barWidth == null)
			{
				if (barGlobalOption != null)
				{
					barWidth = barGlobalOption.topWidth;
				}
			}

			if (barWidth == null)
			{
				if (barOption != null)
				{
					barWidth = barOption.width;
				}
			}

			if (barWidth == null)
			{
				if (barGlobalOption != null)
				{
					barWidth = barGlobalOption.width;
				}
			}

			if (barWidth == null || TypeScript.Functions.isNaN(barWidth))
			{
				this._barTopCache = 56;
			}
			else
			{
				if (barWidth > 1)
				{
					barWidth = 1;
				}
				if (barWidth < 0)
				{
					barWidth = 0;
				}
				this._barTopCache = (double)barWidth;
			}

			return (double)this._barTopCache;
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);
		}

		public double _getBarIndexInCluster()
		{
			return this._barIndexInCluster;
		}

		public void _setBarIndexInCluster(double value)
		{
			this._barIndexInCluster = value;
		}

		public string _getCluster()
		{
			return this._cluster;
		}
		public void _setCluster(string value)
		{
			this._cluster = value;
		}
	}
}
