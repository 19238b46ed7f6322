/*
 * Shared view behaviour for stock plots: data-label overlap handling, the width of each stock
 * shape, x-axis padding, and the outline rectangle that encloses the drawn points. The shape width
 * is resolved from the plot-level bar option, then the chart-wide bar option, and the result goes
 * through a bar-width policy chosen from plugins. The outline method walks every series of every
 * group view and merges the rectangles of the visible stock points it finds.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseStockPlotView<TOwnerView, TDefinition, TData, TGroupView> : _BaseCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView>, IStockPlotView, ICartesianPlotView, IPlotView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IViewWithHasSelection, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, IWithHoverStyleOption, IWithSwapAxes, IWithAxisMode, IWithShowSymbol where TOwnerView : class, IPlotListLayoutView where TDefinition : class, ICartesianPlotDefinition where TData : class, ICartesianPlotData where TGroupView : class, ICartesianGroupView
	{
		public bool radial => false;

		public _BaseStockPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
			: base(ownerView, definition, plotData)
		{
		}

		protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
		{
			IDataLabelOption dataLabelOption = this._getDataLabelOptionForPointView();
			// The switch from Auto to Show happens only when the definition's label option is the
			// same object as the point-view option. Because that object is changed in place,
			// anything that reads it later sees Show.
			if (dataLabelOption != null && dataLabelOption == definition._getDataLabelOption() && dataLabelOption.overlappingLabels == OverlappingLabels.Auto)
			{
				dataLabelOption.overlappingLabels = OverlappingLabels.Show;
			}
			return base._createDataLabelContainerView(definition);
		}

		public double _barWidth()
		{
			// Alias for the stock shape width, so callers that ask for a bar width get the same
			// value.
			return _getStockShapeWidthPercentage();
		}

		public double _getStockShapeWidthPercentage()
		{
			IPlotBarOption plotBarOption = this._definition._plotConfigOption.bar;
			IBarOption dvBarOption = this._definition._getDvConfigOption().bar;
			// The plot-level width wins over the chart-wide width. A width that is null or NaN
			// falls through, so if the plot width is NaN and the chart width is 0.6, then 0.6 is
			// used. If both are missing, null goes to the policy.
			double? barWidth = null;
			if (plotBarOption != null && plotBarOption.width.HasValue && !Functions.isNaN((double)plotBarOption.width))
			{
				barWidth = plotBarOption.width;
			}
			else if (dvBarOption != null && dvBarOption.width.HasValue && !Functions.isNaN((double)dvBarOption.width))
			{
				barWidth = dvBarOption.width;
			}
			// The policy is chosen from the plot's plugin options and plugin collection, and its
			// result is the returned width.
			return _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(_definition._plotConfigOption.plugins, _definition._pluginCollection).buildBarWidthOption(this, barWidth);
		}

		protected override double _xPadding()
		{
			if (_xAxisView() != null && _xAxisView()._scaleModel._scale is IOrdinalAxisScale)
			{
				// On an ordinal x scale the padding is a fixed 0.5. Any other scale takes its
				// padding from the minimum distance between x values.
				return 0.5;
			}
			return _getXPaddingByMinDistance();
		}

		protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
		{
			// The outline grows only by visible stock points whose own outline intersects this
			// plot's rectangle. Non-stock point views are skipped.
			IRectangle intersectRectangle = _rectangle();
			// The context holds the running union across all series, starting from the given
			// outline.
			_TraverseContextForRectangle rectangleContext = new _TraverseContextForRectangle(outlineRect);
			ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext> callback = (seriesView, traverseContext) =>
			{
				foreach (ICartesianPointView pointView in seriesView._getCartesianPointViews())
				{
					if (pointView is IStockPointView)
					{
						IStockPointView stockPointView = pointView as IStockPointView;
						if (stockPointView._isVisible())
						{
							IRectangle pointOutline = stockPointView._getOutlineRectangle();
							if (pointOutline.intersectsWith(intersectRectangle))
							{
								IRectangle[] rectangles = new IRectangle[2];
								rectangles[0] = rectangleContext._rectangle;
								rectangles[1] = pointOutline;
								rectangleContext._rectangle = _RectangleUtility._unionOfRectangles(rectangles);
							}
						}
					}
				}
			};
			foreach (TGroupView groupView in _getGroupViews())
			{
				// The traversal context argument is passed as null, because the callback captures
				// its state in a closure.
				groupView._traverseCartesianSeriesView<ITraverseContext>(callback, null);
			}
			// If no point qualifies, the input outline is returned unchanged.
			return rectangleContext._rectangle;
		}
	}
}
