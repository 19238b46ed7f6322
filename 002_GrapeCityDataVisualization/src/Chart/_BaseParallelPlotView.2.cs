/*
 * Two abstract bases for parallel plots that differ in how they place axes. The radial base
 * spreads its axis views evenly around a circle fitted to the plot area. The XY base keeps a list
 * of line axis views that is rebuilt each time the coordinate system is attached, with category
 * indexes reassigned at the same time. Once attachment finishes, values on axes marked as
 * percentage are normalised. That same list later supplies the clipping rectangle, which spans
 * from the first axis line to the last.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseRadialParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView> : _BaseParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView>, IRadialParallelPlotView where TOwnerView : class, IPlotListLayoutView where TDefinition : class, IParallelPlotDefinition where TData : class, IParallelPlotData where TSeriesView : class, IParallelSeriesView
	{
		public _BaseRadialParallelPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
		{
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// Centre of the layout rectangle; the radius is half the shorter side, so a 400×300
			// area gives a radius of 150.
			var center = DrawingFactory.buildPoint((rectangle.left + rectangle.right) / 2, (rectangle.top + rectangle.bottom) / 2);
			var radius = Math.min(rectangle.width / 2, rectangle.height / 2);
			var axisViews = _getAxisViews().asArray();
			if (axisViews.Count > 0)
			{
				// Every axis gets the same square around the circle, 300×300 in the example above.
				var childRectangle = DrawingFactory.buildRectangle(center.x - radius, center.y - radius, radius * 2, radius * 2);
				// Axes are spaced evenly from 0 degrees; with 4 axes the step is 90, giving angles
				// 0, 90, 180 and 270.
				var degreeStep = 360d / axisViews.Count;
				var degree = 0d;
				foreach (var axisView in axisViews)
				{
					// For each axis, centre, radius and angle are assigned first, then its scale
					// is initialised and then it is laid out.
					axisView._center = center;
					axisView._radius = radius;
					axisView._degree = degree;
					axisView._initScale();
					axisView._layout(render, childRectangle, context);
					degree += degreeStep;
				}
			}
			// The base layout runs only after every axis has been positioned.
			base._layoutContent(render, rectangle, context);
		}

		protected override IParallelAxisView1 _createAxisView(IParallelCategoryValueModel categoryValue, IAxisOption option, IDimension dimension)
		{
			// Factory override used by the base class, so every axis of this plot is a radial axis
			// view.
			return new _RadialParallelAxisView(this, option, categoryValue, dimension);
		}
	}

	public abstract class _BaseXyParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView> : _BaseParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView>, IXyParallelPlotView where TOwnerView : class, IPlotListLayoutView where TDefinition : class, IParallelPlotDefinition where TData : class, IParallelPlotData where TSeriesView : class, IParallelSeriesView
	{
		/// <summary>
		/// Filled by _attachCoordinateSystem in category order; both clipping methods and
		/// _getAxisView read it.
		/// </summary>
		protected List<ILineParallelAxisView> _axisViews;
		public _BaseXyParallelPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
		{
			_axisViews = new List<ILineParallelAxisView>();
		}

		/// <summary>
		/// Returns null when no clipping is needed. In PlotList mode the clipping rectangle is used
		/// as it is. Otherwise clipping applies only if some point lies outside the rectangle. With
		/// the symbols option on, symbols that partly overlap the edge also widen the region.
		/// </summary>
		public override IRegion _getClipping()
		{
			var clippingRectangle = _getClippingRectangle();
			if (clippingRectangle != null)
			{
				if (_definition._plotConfigOption.clippingMode == ClippingMode.PlotList)
				{
					return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clippingRectangle.left, clippingRectangle.top, clippingRectangle.width, clippingRectangle.height);
				}
				var allpoints = false;
				var lineOverSymbolOption = _Utility._toNonNullBoolean(_definition._plotConfigOption.symbols);
				var left = clippingRectangle.left;
				var top = clippingRectangle.top;
				var right = clippingRectangle.right;
				var bottom = clippingRectangle.bottom;
				var cliiped = clippingRectangle;
				foreach (var seriesView in _seriesViews)
				{
					foreach (var pointView in seriesView._getParallelPointViews())
					{
						if (!allpoints)
						{
							var location = pointView._getLocation();
							if (location != null)
							{
								// Points exactly on an edge count as inside, so they do not by
								// themselves turn clipping on.
								if ((left > location.x || location.x > right) || (top > location.y || location.y > bottom))
								{
									allpoints = true;
								}
							}
						}
						// With symbols on, every point is scanned, even after an outside point has
						// been found, so that all partly visible symbols get unioned in.
						if (lineOverSymbolOption)
						{
							if (pointView is ISymbolParallelPointView)
							{
								var symbolRectangle = (pointView as ISymbolParallelPointView)._getBoundingRectangle();
								if (symbolRectangle != null)
								{
									// Symbols fully inside, or fully outside with no overlap,
									// leave the region unchanged; only symbols that cross the edge
									// enlarge it.
									if (!_DrawingUtility._rectangleInRectangle(symbolRectangle, clippingRectangle))
									{
										if (symbolRectangle.intersectsWith(clippingRectangle))
										{
											cliiped = _RectangleUtility._unionOfRectangles(cliiped, symbolRectangle);
										}
									}
								}
							}
						}
					}
					// This break leaves the series loop only after the current series has been
					// fully scanned.
					if (!lineOverSymbolOption && allpoints)
					{
						break;
					}
				}
				if (!allpoints)
				{
					return null;
				}
				return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(cliiped.left, cliiped.top, cliiped.width, cliiped.height);
			}
			return null;
		}
		/// <summary>
		/// Needs at least two axes with line rectangles, otherwise it returns null. Without swapped
		/// axes the result takes the first axis's top and height and stretches to the last axis's
		/// right. For example, a first left of 50 and a last right of 450 give a width of 400. With
		/// swapped axes it stretches downward to the last axis's bottom instead.
		/// </summary>
		public IRectangle _getClippingRectangle()
		{
			var axisViews = _axisViews;
			var firstLineRectangle = axisViews.Count > 0 ? axisViews.get(0)._getAxisLineRectangle() : null;
			var lastLineRectangle = axisViews.Count > 1 ? axisViews.get(axisViews.Count - 1)._getAxisLineRectangle() : null;
			if (firstLineRectangle != null && lastLineRectangle != null)
			{
				if (_getSwapAxes())
				{
					return DrawingFactory.buildRectangle(firstLineRectangle.left, firstLineRectangle.top, firstLineRectangle.width, lastLineRectangle.bottom - firstLineRectangle.top);
				}
				return DrawingFactory.buildRectangle(firstLineRectangle.left, firstLineRectangle.top, lastLineRectangle.right - firstLineRectangle.left, firstLineRectangle.height);
			}
			return null;
		}

		/// <summary>
		/// Matches by category index rather than by reference, and returns null when no axis has
		/// that index.
		/// </summary>
		public ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue)
		{
			foreach (var axisView in _axisViews)
			{
				var axisCategoryValue = axisView._getCategoryValue();
				if (categoryValue._getIndex() == axisCategoryValue._getIndex())
				{
					return axisView;
				}
			}
			return null;
		}

		protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
		{
			// The list is cleared before the early return below, so a coordinate system that is
			// not parallel leaves no axes.
			_axisViews = new List<ILineParallelAxisView>();

			// After filtering, the i-th remaining option is paired with the i-th category, and
			// categories beyond the option count get null.
			axisOptions = axisOptions.filter(a => a.type == AxisType.Band && a.plots != null && a.plots.Count > 0);

			var coordSystemView = _coordinateSystemView();
			if (!(coordSystemView is IParallelCoordinateSystemView))
			{
				return;
			}
			var coordinateSystemView = coordSystemView as IParallelCoordinateSystemView;
			var parallelCategoryValues = _data._getCategoryValues();
			var count = parallelCategoryValues.Count;
			// Indexes start out sequential (0, 1, 2, …), and the loop below may lower the indexes
			// of later categories.
			for (var i = 0; i < count; i++)
			{
				parallelCategoryValues.get(i)._updateIndex(i);
			}
			for (var i = 0; i < count; i++)
			{
				var categoryValue = parallelCategoryValues.get(i);
				var axisOption = i < axisOptions.Count ? axisOptions.get(i) : null;
				var axisView = coordinateSystemView._attachAxisView(axisOption, _definition, categoryValue);
				if (!(axisView is ILineParallelAxisView))
				{
					// Every attached axis must be a line axis, because the clipping and percentage
					// code depend on it.
					throw new RuntimeError(ErrorCode.ParallelAxisSholdBeLineParallelAxis);
				}
				_axisViews.push((ILineParallelAxisView)axisView);

				var currentCategoryValue = axisView._getCategoryValue();
				var currentAxisView = null as IParallelAxisView;
				var nextIndex = i + 1;
				if (nextIndex >= count)
				{
					continue;
				}
				var nextCategoryValue = parallelCategoryValues.get(nextIndex);
				// Looks from two categories ahead for the first option with plots, then collects
				// the axis views built from that exact option object.
				for (var j = nextIndex + 1; j < count; j++)
				{
					var axisOptionGroup = j < axisOptions.Count ? axisOptions.get(j) : null;
					if (axisOptionGroup != null && axisOptionGroup.plots != null && axisOptionGroup.plots.Count > 0)
					{
						var childAxisViews = new List<IParallelAxisView>();
						((IWithAxisViewTraversal)coordinateSystemView)._traverseAxisView(new ITraverseCallbackWithContext<IAxisView, ITraverseContext>((a, b) =>
						{
							if (a._getDefinition()._option == axisOptionGroup)
							{
								if (axisView != null)
								{
									childAxisViews.push(a as IParallelAxisView);
								}
							}
						}));
						if (childAxisViews.Count > 0)
						{
							currentAxisView = childAxisViews.get(0);
							break;
						}
					}
				}
				if (currentAxisView != null)
				{
					// The next index is one past the current index, capped at one below the found
					// axis's index. With a current index of 2 and a found index of 5 the result is
					// min(3, 4) = 3; with a found index of 3 it is min(3, 2) = 2.
					nextCategoryValue._updateIndex((int)Math.min(currentCategoryValue._getIndex() + 1, currentAxisView._getCategoryValue()._getIndex() - 1));
				}
				else
				{
					nextCategoryValue._updateIndex(currentCategoryValue._getIndex() + 1);
				}
			}
			// Dimensions are applied only after all indexes have been settled by the loop above.
			for (var i = 0; i < count; i++)
			{
				var axisView = _axisViews.get(i);
				var dimension = _getCategoryDimension(parallelCategoryValues.get(i));
				if (dimension != null)
				{
					axisView._applyDimension(dimension);
				}
			}
		}

		protected override void _afterAttachCoordinateSystem()
		{
			// Percentages are computed before the base hook runs, so later steps see the
			// normalised values.
			_layoutPercentage();
			base._afterAttachCoordinateSystem();
		}

		/// <summary>
		/// Applies only to axes whose option has percentage set to true and a linear scale.
		/// </summary>
		protected void _layoutPercentage()
		{
			foreach (var axisView in _axisViews)
			{
				var axisOption = axisView._getDefinition()._option;
				var percentage = axisOption.percentage;
				if (percentage != null && percentage.Value && axisOption.scale != null && axisOption.scale.type == ValueScaleType.Linear)
				{
					var categoryValue = axisView._getCategoryValue();
					var points = _getPointDatas(_data, categoryValue);
					_pecentagePointValues(points);
				}
			}
		}

		/// <summary>
		/// Divides each value in place by the sum of absolute values; for example, 3 and −1 give a
		/// sum of 4 and become 0.75 and −0.25. Null values are skipped, and a zero sum leaves every
		/// value unchanged.
		/// </summary>
		protected void _pecentagePointValues(List<IParallelPointData> points)
		{
			var sum = 0d;
			foreach (var point in points)
			{
				var value = point._getValue()._value();
				if (value != null)
				{
					sum += Math.abs(value);
				}
			}
			if (sum != 0)
			{
				foreach (var point in points)
				{
					var dimensionValue = point._getValue();
					if (dimensionValue._value() != null)
					{
						dimensionValue._updatevalue(dimensionValue._value().Value / sum);
					}
				}
			}
		}

		/// <summary>
		/// Collects, across all series, the points whose category index equals the given category's
		/// index.
		/// </summary>
		private List<IParallelPointData> _getPointDatas(TData parallelPlotData, IParallelCategoryValueModel parallelCategoryValue)
		{
			var points = new List<IParallelPointData>();
			foreach (var seriesData in parallelPlotData._getSeriesList())
			{
				foreach (var pointData in seriesData._getParallelPoints())
				{
					if (pointData._getCategoryValue()._getIndex() == parallelCategoryValue._getIndex())
					{
						points.push(pointData);
					}
				}
			}
			return points;
		}
	}
}
