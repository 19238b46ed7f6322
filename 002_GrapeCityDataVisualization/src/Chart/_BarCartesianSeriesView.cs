/*
 * Builds the point views of a bar series and works out the bar's bottom and top widths from
 * configuration. _createPointView picks a radial, polygonal or XY point view from the axis mode.
 * It hands each one the series itself, an index and the plot's point layouter. _barBottom and
 * _barTop look at the plot's bar option first and the global one second. Each caches its result in
 * a nullable field on the first call and returns that value afterwards. The cluster name and index
 * are plain values stored through the public setters.
 */
using System;
namespace GrapeCity.DataVisualization.Chart
{
	public class _BarCartesianSeriesView<TDefinition, TOwnerView> : _BaseCartesianSeriesView<TDefinition, TOwnerView, ICartesianSeriesData, IBarCartesianPointView>, IBarCartesianSeriesView where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
	{
		/// <summary>
		/// Cached result of _barBottom; null means not yet resolved. Nothing in this class clears
		/// it, so option changes after the first call are not seen.
		/// </summary>
		private double? _barBottomWidth = null;

		/// <summary>
		/// Cached result of _barTop, with the same rules as _barBottomWidth.
		/// </summary>
		private double? _barTopWidth = null;

		/// <summary>
		/// Starts at 0 and changes only through _setBarIndexInCluster.
		/// </summary>
		private double _barIndexInCluster;

		private string _cluster;

		public _BarCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
		{
			this._barIndexInCluster = 0;
			this._cluster = "";
		}

		/// <summary>
		/// The index passed is the number of point views that exist when this one is created. Any
		/// axis mode other than radial or polygonal, including the default, gets an XY point view.
		/// </summary>
		protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
		{
			GrapeCity.DataVisualization.Options.AxisMode axisMode = this._getAxisMode();
			if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.radial)
			{
				return new _BarRadialCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
			}
			else
			{
				if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.polygonal)
				{
					return new _PolygonalBarCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
				}
			}
			return new _BarXyCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, this._getPointViews().Count, this._getCartesianPlotView()._pointViewLayouter);
		}

		protected GrapeCity.DataVisualization.Options.IBarOption _globalBarOption()
		{
			return this._getDefinition()._getDvConfigOption().bar;
		}

		protected GrapeCity.DataVisualization.Options.IPlotBarOption _plotBarOption()
		{
			return this._getDefinition()._plotConfigOption.bar;
		}

		/// <summary>
		/// The first non-null value wins, in this order: plot bottomWidth, global bottomWidth, plot
		/// width, global width. Example: with no plot bar option, no global bottomWidth and a
		/// global width of 1.5, the result is clamped to 1.
		/// </summary>
		public double _barBottom()
		{
			if (this._barBottomWidth.HasValue)
			{
				return this._barBottomWidth.Value;
			}
			else
			{
				GrapeCity.DataVisualization.Options.IBarOption barOption = this._globalBarOption();
				GrapeCity.DataVisualization.Options.IPlotBarOption plotBarOption = this._plotBarOption();
				double? width = default(double?);
				width = plotBarOption == null ? default(double?) : plotBarOption.bottomWidth;
				if (!width.HasValue && barOption != null)
				{
					width = barOption.bottomWidth;
				}
				if (!width.HasValue && plotBarOption != null)
				{
					width = plotBarOption.width;
				}
				if (!width.HasValue && barOption != null)
				{
					width = barOption.width;
				}
				// An unset or NaN width falls back to 40, which skips the clamp below. Any other
				// value is clamped to the range 0 to 1, so -0.2 becomes 0.
				if (!width.HasValue || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(width))
				{
					this._barBottomWidth = 40;
				}
				else
				{
					double? _width = width;
					double _1 = 1;
					if (_width > _1 == true)
					{
						width = 1;
					}
					_width = width;
					double _2 = 0;
					if (_width < _2 == true)
					{
						width = 0;
					}
					this._barBottomWidth = width.Value;
				}
				return this._barBottomWidth.Value;
			}
		}

		/// <summary>
		/// Resolves like _barBottom but with topWidth in the first two steps. Because the width
		/// fallbacks are shared, top and bottom can differ only when a top or bottom width is set.
		/// </summary>
		public double _barTop()
		{
			if (this._barTopWidth.HasValue)
			{
				return this._barTopWidth.Value;
			}
			else
			{
				GrapeCity.DataVisualization.Options.IBarOption barOption = this._globalBarOption();
				GrapeCity.DataVisualization.Options.IPlotBarOption plotBarOption = this._plotBarOption();
				double? width = default(double?);
				width = plotBarOption == null ? default(double?) : plotBarOption.topWidth;
				if (!width.HasValue && barOption != null)
				{
					width = barOption.topWidth;
				}
				if (!width.HasValue && plotBarOption != null)
				{
					width = plotBarOption.width;
				}
				if (!width.HasValue && barOption != null)
				{
					width = barOption.width;
				}
				if (!width.HasValue || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(width))
				{
					this._barTopWidth = 40;
				}
				else
				{
					double? _width = width;
					double _3 = 1;
					if (_width > _3 == true)
					{
						width = 1;
					}
					_width = width;
					double _4 = 0;
					if (_width < _4 == true)
					{
						width = 0;
					}
					this._barTopWidth = width.Value;
				}
				return this._barTopWidth.Value;
			}
		}

		/// <summary>
		/// Adds nothing to the base layout; it only delegates.
		/// </summary>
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
