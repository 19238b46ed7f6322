/*
 * Lays out a parallel plot whose category axes are straight lines, pairing each category with one
 * line axis view. Attaching the coordinate system rebuilds `_axisViews`, reassigns category
 * indexes and applies each category's dimension. The percentage step then runs, before the base
 * hook, and divides point values on percentage linear axes by their sum of absolute values. The
 * clipping region comes from a rectangle spanning the first and last axis lines, widened by
 * straddling symbols when not in Clip mode. Clipping, axis lookup and percentage layout all read
 * `_axisViews`, so they depend on attach having run.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseXyParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView> : _BaseParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView>, IXyParallelPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, IParallelPlotDefinition
        where TData : class, IParallelPlotData
        where TSeriesView : class, IParallelSeriesView
    {
        /// <summary>
        /// One view per category in category order, filled by `_attachCoordinateSystem`; it stays
        /// empty until then, or when the coordinate system is not a parallel one.
        /// </summary>
        protected List<ILineParallelAxisView> _axisViews;
        public _BaseXyParallelPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
            : base(ownerView, definition, plotData)
        {
            _axisViews = new List<ILineParallelAxisView>();
        }
        /// <summary>
        /// Returns null when there is no clipping rectangle. In Clip mode it returns the plain
        /// rectangle. Otherwise a region is built only when at least one point lies outside the
        /// rectangle, and that region is the rectangle unioned with every symbol box that crosses
        /// its edge. Example: a rectangle from x 0 to 100, a point at x 120 and a symbol spanning
        /// 90 to 110 give a region from 0 to 110.
        /// </summary>
        protected override IRegion _getClipping()
        {
            IRectangle clippingRectangle = _getClippingRectangle();
            if (clippingRectangle != null)
            {
                if (_definition._plotConfigOption.clippingMode == ClippingMode.Clip)
                {
                    return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clippingRectangle.left, clippingRectangle.top, clippingRectangle.width, clippingRectangle.height);
                }
                bool isFixed = false;
                double num = 0.0;
                double num2 = 0.0;
                double num3 = 0.0;
                double num4 = 0.0;
                IRectangle clippingRectangle4 = clippingRectangle;
                // Symbol widening is considered only when the symbols setting is true; an unset
                // setting counts as false.
                bool num5 = _Utility._toNonNullBoolean(_definition._plotConfigOption.symbols, defaultValue: false);
                num = clippingRectangle.left;
                num3 = clippingRectangle.right;
                num2 = clippingRectangle.top;
                num4 = clippingRectangle.bottom;
                foreach (TSeriesView seriesView in _seriesViews)
                {
                    IEnumerator<IParallelPointView> enumerator2 = ((IEnumerable<IParallelPointView>)seriesView._getParallelPointViews()).GetEnumerator();
                    while (enumerator2.MoveNext())
                    {
                        IParallelPointView current2 = enumerator2.Current;
                        // Once one outside point is found, locations are no longer tested. The
                        // bounds are inclusive, so a point exactly on an edge counts as inside.
                        if (!isFixed)
                        {
                            IPoint iPoint = current2._getLocation();
                            if (iPoint != null && !(num <= iPoint.x && iPoint.x <= num3 && num2 <= iPoint.y && iPoint.y <= num4))
                            {
                                isFixed = true;
                            }
                        }
                        if (num5 && current2 is ISymbolParallelPointView)
                        {
                            IRectangle iRectangle = (current2 as ISymbolParallelPointView)._getBoundingRectangle();
                            // Only boxes that partly overlap widen the region. Boxes fully inside
                            // add nothing, and boxes wholly outside are ignored.
                            if (iRectangle != null && !_DrawingUtility._rectangleInRectangle(iRectangle, clippingRectangle) && iRectangle.intersectsWith(clippingRectangle))
                            {
                                clippingRectangle4 = _RectangleUtility._unionOfRectangles(clippingRectangle4, iRectangle);
                            }
                        }
                    }
                    // Without symbols nothing more can widen the region, so the scan stops at the
                    // end of the series where the first outside point appeared. With symbols every
                    // series is scanned so that all straddling boxes are merged.
                    if (!num5 && isFixed)
                    {
                        break;
                    }
                }
                // When every point is inside, no region is returned, even if symbol boxes widened
                // the rectangle.
                if (!isFixed)
                {
                    return null;
                }
                return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clippingRectangle4.left, clippingRectangle4.top, clippingRectangle4.width, clippingRectangle4.height);
            }
            return null;
        }
        /// <summary>
        /// Needs at least two axis views with line rectangles; with zero or one it returns null.
        /// With swapped axes the height runs from the first axis top to the last axis bottom.
        /// Otherwise the width runs from the first axis left to the last axis right. Example: first
        /// left 10, last right 210 gives width 200.
        /// </summary>
        public IRectangle _getClippingRectangle()
        {
            List<ILineParallelAxisView> axisViews = _axisViews;
            IRectangle rectangle = ((axisViews.Count > 0) ? axisViews.get(0)._getAxisLineRectangle() : null);
            IRectangle rectangle2 = ((axisViews.Count > 1) ? axisViews.get(axisViews.Count - 1)._getAxisLineRectangle() : null);
            if (rectangle != null && rectangle2 != null)
            {
                if (_getSwapAxes())
                {
                    return DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, rectangle2.bottom - rectangle.top);
                }
                return DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle2.right - rectangle.left, rectangle.height);
            }
            return null;
        }
        /// <summary>
        /// Matches by category index rather than by reference and returns the first match, or null.
        /// Indexes are rewritten during attach, so the result reflects those reassigned values.
        /// </summary>
        public ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue)
        {
            foreach (ILineParallelAxisView axisView in _axisViews)
            {
                if (categoryValue._getIndex() == axisView._getCategoryValue()._getIndex())
                {
                    return axisView;
                }
            }
            return null;
        }
        protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
            _axisViews = new List<ILineParallelAxisView>();
            // Only Y axis options that are bound to at least one plot are kept, and they
            // pair with categories by position. Categories beyond the kept options get a null
            // option.
            axisOptions = axisOptions.filter((IAxisOption option) => (option.type == AxisType.Y) && option.plots != null && option.plots.Count > 0);
            // A non-parallel coordinate system leaves `_axisViews` empty, so later clipping and
            // lookups yield null.
            ICoordinateSystemView coordinateSystemView = _coordinateSystemView();
            if (!(coordinateSystemView is IParallelCoordinateSystemView))
            {
                return;
            }
            IParallelCoordinateSystemView iParallelCoordinateSystemView = coordinateSystemView as IParallelCoordinateSystemView;
            IReadOnlyList<IParallelCategoryValueModel> categoryValues = _data._getCategoryValues();
            int count = categoryValues.Count;
            // Indexes are first reset to plain positions, so the adjustment loop below starts from
            // 0 to count-1.
            for (int i = 0; i < count; i++)
            {
                categoryValues.get(i)._updateIndex(i);
            }
            for (int i = 0; i < count; i++)
            {
                IParallelCategoryValueModel iParallelCategoryValueModel = categoryValues.get(i);
                IAxisOption axisOption = ((i < axisOptions.Count) ? axisOptions.get(i) : null);
                IParallelAxisView view = iParallelCoordinateSystemView._attachAxisView(axisOption, _definition, iParallelCategoryValueModel);
                // Every attached view must be a line axis view; any other kind raises a
                // `RuntimeError`.
                if (!(view is ILineParallelAxisView))
                {
                    throw new RuntimeError(ErrorCode._Ex_Assert, System.Array.Empty<object>());
                }
                _axisViews.push((ILineParallelAxisView)view);
                IParallelCategoryValueModel iParallelCategoryValueModel2 = view._getCategoryValue();
                // The next category's index is set from the index of the category this view
                // returned, which is not necessarily i.
                int num = i + 1;
                if (num >= count)
                {
                    continue;
                }
                IParallelAxisView iParallelAxisView = null;
                IParallelCategoryValueModel iParallelCategoryValueModel3 = categoryValues.get(num);
                // Searches categories from i+2 onward for the first option bound to plots whose
                // axis view already exists in the coordinate system. The traversal collects views
                // whose definition carries that same option instance.
                for (int num2 = num + 1; num2 < count; num2++)
                {
                    IAxisOption axisOption2 = ((num2 < axisOptions.Count) ? axisOptions.get(num2) : null);
                    if (axisOption2 != null && axisOption2.plots != null && axisOption2.plots.Count > 0)
                    {
                        List<IParallelAxisView> axisViewsInPlot = new List<IParallelAxisView>();
                        ((IWithAxisViewTraversal)iParallelCoordinateSystemView)._traverseAxisView<ITraverseContext>(delegate (IAxisView traversedView, ITraverseContext context)
                        {
                            if (traversedView._getDefinition()._option == axisOption2 && view != null)
                            {
                                axisViewsInPlot.push(traversedView as IParallelAxisView);
                            }
                        }, null);
                        if (axisViewsInPlot.Count > 0)
                        {
                            iParallelAxisView = axisViewsInPlot.get(0);
                            break;
                        }
                    }
                }
                if (iParallelAxisView != null)
                {
                    // The next index is the smaller of this index + 1 and the found index - 1.
                    // Example: this index 2 and found index 3 give min(3, 2) = 2, so the next
                    // category shares index 2; a found index of 6 gives 3.
                    iParallelCategoryValueModel3._updateIndex((int)TypeScript.Math.min(iParallelCategoryValueModel2._getIndex() + 1, iParallelAxisView._getCategoryValue()._getIndex() - 1));
                }
                else
                {
                    // With no later bound axis found, the next category simply follows this one.
                    iParallelCategoryValueModel3._updateIndex(iParallelCategoryValueModel2._getIndex() + 1);
                }
            }
            // Dimensions are applied only after every index is settled. `_axisViews` is read at
            // the same positions as the categories, and a null dimension leaves that axis
            // unchanged.
            for (int num2 = 0; num2 < count; num2++)
            {
                ILineParallelAxisView axisView = _axisViews.get(num2);
                IDimension iDimension = _getCategoryDimension(categoryValues.get(num2));
                if (iDimension != null)
                {
                    axisView._applyDimension(iDimension);
                }
            }
        }
        protected override void _afterAttachCoordinateSystem()
        {
            // Runs before the base hook, so whatever the base does afterwards sees the scaled
            // values.
            _layoutPercentage();
            base._afterAttachCoordinateSystem();
        }
        protected void _layoutPercentage()
        {
            foreach (ILineParallelAxisView axisView in _axisViews)
            {
                IAxisOption option = axisView._getDefinition()._option;
                bool? percentage = option.percentage;
                bool isLinear = false;
                // Scaling applies only when percentage is true and a scale object exists. An unset
                // scale type is compared as the enum's default value.
                if (percentage.HasValue && percentage.Value && option.scale != null)
                {
                    ValueScaleType? type = option.scale.type;
                    isLinear = type.GetValueOrDefault() == ValueScaleType.Linear;
                }
                if (isLinear)
                {
                    IParallelCategoryValueModel categoryValue = axisView._getCategoryValue();
                    List<IParallelPointData> points = _getCategoryPoints(_data, categoryValue);
                    _pecentagePointValues(points);
                }
            }
        }
        /// <summary>
        /// Divides every non-null value by the sum of absolute values, keeping its sign. Example:
        /// values 3, -1 and null give a sum of 4, so 0.75, -0.25 and null. A zero sum, from all
        /// nulls or all zeros, leaves the values untouched and avoids dividing by zero.
        /// </summary>
        protected void _pecentagePointValues(List<IParallelPointData> points)
        {
            double num = 0.0;
            foreach (IParallelPointData point in points)
            {
                double? iD = point._getValue()._value();
                if (iD.HasValue)
                {
                    num += TypeScript.Math.abs(iD);
                }
            }
            if (num != 0.0)
            {
                foreach (IParallelPointData point2 in points)
                {
                    IDimensionValue iDimensionValue = point2._getValue();
                    if (iDimensionValue._value().HasValue)
                    {
                        iDimensionValue._updatevalue(iDimensionValue._value() / num);
                    }
                }
            }
        }
        /// <summary>
        /// Walks every series and then each of its points, keeping those whose category index
        /// equals the given one. Because attach can give several categories the same index, their
        /// points are collected together.
        /// </summary>
        private List<IParallelPointData> _getCategoryPoints(TData plotData, IParallelCategoryValueModel categoryValue)
        {
            List<IParallelPointData> result = new List<IParallelPointData>();
            IEnumerator<IParallelSeriesData> enumerator = ((IEnumerable<IParallelSeriesData>)plotData._getSeriesList()).GetEnumerator();
            while (enumerator.MoveNext())
            {
                IEnumerator<IParallelPointData> enumerator2 = enumerator.Current._getParallelPoints().GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    IParallelPointData current2 = enumerator2.Current;
                    if (current2._getCategoryValue()._getIndex() == categoryValue._getIndex())
                    {
                        result.push(current2);
                    }
                }
            }
            return result;
        }
    }
}
