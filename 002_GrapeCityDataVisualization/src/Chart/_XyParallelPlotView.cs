/*
 * Builds a parallel-coordinates plot with one line axis view per category value and attaches those
 * axes to a parallel coordinate system. While attaching, it moves each following category's index
 * next to the current axis, capped below any later overlay axis. After attachment, point values on
 * axes flagged for percentage with a linear scale are rescaled so their absolute values sum to
 * one. Clipping runs from the first axis line to the last. Except in Clip mode, it is widened by
 * symbols that straddle that span, and it is dropped when no located point lies outside it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XyParallelPlotView<TOwnerView, TSeriesView, TPlotDefinition, TPlotDataModel> :
        _BaseParallelPlotView<TOwnerView, TPlotDefinition, TPlotDataModel, TSeriesView>,
        IXyParallelPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TSeriesView : class, IParallelSeriesView
        where TPlotDefinition : class, IParallelPlotDefinition
        where TPlotDataModel : class, IParallelPlotData
    {
        /// <summary>
        /// Axis views in category order, rebuilt by _attachCoordinateSystem; _getClipping reads
        /// only the first and last entries, so their order matters.
        /// </summary>
        protected List<ILineParallelAxisView> _axisViews;

        public _XyParallelPlotView(
            TOwnerView layoutView,
            TPlotDefinition definition, TPlotDataModel plotData) : base(layoutView, definition, plotData)
        {
            _axisViews = new List<ILineParallelAxisView>();
        }

        /// <summary>
        /// Needs at least two axes. For example, a first axis line at left 10, top 20, width 5,
        /// height 100 and a last line ending at right 215 give a clip rectangle of 10, 20, 205, 100
        /// when unswapped. With swapAxes, the rectangle instead spans vertically from the first
        /// line's top to the last line's bottom.
        /// </summary>
        protected override IRegion _getClipping()
        {
            IRectangle clipping = null;
            var axes = _axisViews;
            var ar = axes.Count > 0 ? axes.get(0)._getAxisLineRectangle() : null;
            var br = axes.Count > 1 ? axes.get(axes.Count - 1)._getAxisLineRectangle() : null;

            if (ar != null && br != null)
            {
                if (_definition._plotConfigOption.swapAxes)
                {
                    clipping = DrawingFactory.buildRectangle(ar.left, ar.top, ar.width, br.bottom - ar.top);
                }
                else
                {
                    clipping = DrawingFactory.buildRectangle(ar.left, ar.top, br.right - ar.left, ar.height);
                }
            }

            if (clipping != null)
            {
                // Clip mode clips to the bare axis span and skips the point scan and symbol
                // widening.
                if (_definition._plotConfigOption.clippingMode == ClippingMode.Clip)
                {
                    return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clipping.left, clipping.top, clipping.width, clipping.height);
                }

                // Set once any point's location falls outside the axis span; if it never does, no
                // clip region is returned.
                var hasIntersectionPointViews = false;
                var clipping2 = clipping;
                double left = clipping.left;
                double right = clipping.right;
                double top = clipping.top;
                double bottom = clipping.bottom;
                // A missing symbols setting counts as off.
                var symbols = _Utility._toNonNullBoolean(_definition._plotConfigOption.symbols, false);

                foreach (var sv in _seriesViews)
                {
                    var ps = sv._getParallelPointViews();
                    for (int i = 0; i < ps.Length; i++)
                    {
                        var pointView = ps[i];
                        if (!hasIntersectionPointViews)
                        {
                            var loc = pointView._getLocation();
                            if (loc != null)
                            {
                                // Edges are inclusive, so a point exactly on the boundary counts
                                // as inside.
                                if (!(left <= loc.x && loc.x <= right && top <= loc.y && loc.y <= bottom))
                                {
                                    hasIntersectionPointViews = true;
                                }
                            }
                        }

                        if (symbols)
                        {
                            if (pointView is ISymbolParallelPointView)
                            {
                                var bounding = (pointView as ISymbolParallelPointView)._getBoundingRectangle();
                                if (bounding != null)
                                {
                                    // Only symbols that cross the boundary grow clipping2; symbols
                                    // fully inside or fully outside leave it alone. Each test is
                                    // against the original clipping, not the grown rectangle.
                                    if (!_isRectangleInside(clipping, bounding))
                                    {
                                        if (bounding.intersectsWith(clipping))
                                        {
                                            clipping2 = _RectangleUtility._unionOfRectangles(clipping2, bounding);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Without symbols nothing more can change once an outside point is known, so
                    // the scan stops after finishing the current series.
                    if (!symbols && hasIntersectionPointViews)
                    {
                        break;
                    }
                }

                // Returning null means every located point is within the span and no clipping is
                // applied.
                if (!hasIntersectionPointViews)
                {
                    return null;
                }

                return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clipping2.left, clipping2.top, clipping2.width, clipping2.height);
            }

            return null;
        }

        /// <summary>
        /// Edges are inclusive: an inner rectangle touching the outer edge still counts as inside.
        /// </summary>
        private bool _isRectangleInside(IRectangle outer, IRectangle inner)
        {
            var left = inner.left;
            var right = inner.right;
            var top = inner.top;
            var bottom = inner.bottom;

            var outer_left = outer.left;
            var outer_right = outer.right;
            var outer_top = outer.top;
            var outer_bottom = outer.bottom;

            if (left < outer_left || outer_right < right || top < outer_top || outer_bottom < bottom)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches by category index rather than by reference, so it sees indexes changed by
        /// _updateIndex. Returns the first match, or null when none matches.
        /// </summary>
        public ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue)
        {
            foreach (var axisView in _axisViews)
            {
                var cv = axisView._getCategoryValue();
                if (categoryValue._getIndex() == cv._getIndex())
                {
                    return axisView;
                }
            }
            return null;
        }

        /// <summary>
        /// Only X axis options with at least one plot are kept, and they pair with category values
        /// by position. Categories beyond the option count get a null option. If the coordinate
        /// system is not a parallel one, _axisViews stays empty.
        /// </summary>
        protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
           _axisViews = new List<ILineParallelAxisView>();

            axisOptions = axisOptions.filter(a => a.type == AxisType.X && a.plots != null && a.plots.Count > 0);

            var cs = _coordinateSystemView();
            if (!(cs is IParallelCoordinateSystemView enhanceableCoordinateSystem))
            {
                return;
            }

            var categoryValues = _data._getCategoryValues();

            for (int i = 0; i < categoryValues.Length; i++)
            {
                var axis = enhanceableCoordinateSystem._attachAxisView(i < axisOptions.Count ? axisOptions.get(i) : null, _definition, categoryValues.get(i));
                // Clipping and lookups depend on line axis geometry, so any other axis kind aborts
                // with WrongPlot.
                if (!(axis is ILineParallelAxisView))
                {
                    throw new RuntimeError(ErrorCode.WrongPlot);
                }

                _axisViews.push((ILineParallelAxisView)axis);

                var cv = axis._getCategoryValue();
                IParallelAxisView overlayAxis = null;
                var next = i + 1;
                if (next >= categoryValues.Length)
                {
                    continue;
                }

                // The search for an overlay axis starts two positions ahead, skipping the
                // immediate next option.
                var placeHolderCV = categoryValues.get(next);
                for (var j = next + 1; j < categoryValues.Length; j++)
                {
                    var axisOption = j < axisOptions.Count ? axisOptions.get(j) : null;
                    if (axisOption != null && axisOption.plots != null && axisOption.plots.Count > 0)
                    {
                        var overlayAxes = new List<IParallelAxisView>();
                        enhanceableCoordinateSystem._traverseAxisView<ITraverseContext>((axisView, context) =>
                        {
                            // Options are matched by reference identity with the axis view's
                            // definition option.
                            if (axisView._getDefinition()._option == axisOption)
                            {
                                if (axis != null)
                                {
                                    overlayAxes.push(axisView as IParallelAxisView);
                                }
                            }
                        }, null);

                        if (overlayAxes.Count > 0)
                        {
                            overlayAxis = overlayAxes.get(0);
                            break;
                        }
                    }
                }

                if (overlayAxis != null)
                {
                    // The next category takes the current index plus one, capped one below the
                    // overlay axis. For example, current index 2 with an overlay at index 5 gives
                    // min(3, 4) = 3.
                    placeHolderCV._updateIndex((int)Math.min(cv._getIndex() + 1, overlayAxis._getCategoryValue()._getIndex() - 1));
                }
                else
                {
                    // With no overlay axis ahead, the next category simply follows the current
                    // one.
                    placeHolderCV._updateIndex(cv._getIndex() + 1);
                }
            }

            // Dimensions are applied in a separate pass after every index has been settled by the
            // loop above. This assumes one axis view per category value.
            for (var i = 0; i < categoryValues.Length; i++)
            {
                var axisView = _axisViews.get(i);
                var dimension = _getCategoryDimension(categoryValues.get(i));
                if (dimension != null)
                {
                    axisView._applyDimension(dimension);
                }
            }
        }


        protected override void _afterAttachCoordinateSystem()
        {
            // Percentages are applied before the base step, so that step sees the rescaled values.
            _layoutPercentage();
            base._afterAttachCoordinateSystem();
        }

        protected void _layoutPercentage()
        {
            foreach (var axisView in _axisViews)
            {
                GrapeCity.DataVisualization.Options.IAxisOption defOption = axisView._getDefinition()._option;

                var percentage = defOption.percentage;
                // A null percentage flag is treated as off.
                if (!(percentage.HasValue && percentage.Value))
                {
                    continue;
                }

                // A missing scale yields a null type, which is not Linear, so the axis is skipped.
                var scaleType = defOption.scale == null ? null : defOption.scale.type;
                if (scaleType != ValueScaleType.Linear)
                {
                    continue;
                }

                var categoryValue = axisView._getCategoryValue();
                var points = _getPointsByCategoryValue(_data, categoryValue);
                _pecentagePointValues(points);
            }
        }

        /// <summary>
        /// Rescales the given points in place. Each non-null value is divided by the sum of
        /// absolute values, keeping its sign. For example, 30, -10 and 60 sum to 100 and become
        /// 0.3, -0.1 and 0.6. Null values are ignored in both passes, and a zero total leaves every
        /// value unchanged.
        /// </summary>
        protected void _pecentagePointValues(List<IParallelPointData> points)
        {
            var total = 0.0;
            foreach (var p in points)
            {
                var v = p._getValue()._value();
                if (v != null)
                {
                    total += Math.abs(v);
                }
            }

            if (total != 0d)
            {
                foreach (var p in points)
                {
                    var value = p._getValue();
                    if (value._value() != null)
                    {
                        value._updatevalue(value._value() / total);
                    }
                }
            }
        }

        /// <summary>
        /// Gathers points from every series whose category index equals cv's index, in series order
        /// and then point order.
        /// </summary>
        private List<IParallelPointData> _getPointsByCategoryValue(IParallelPlotData plotData, IParallelCategoryValueModel cv)
        {
            var points = new List<IParallelPointData>();
            var ses = plotData._getSeriesList();
            for (var i = 0; i < ses.Length; i++)
            {
                var se = ses.get(i);
                foreach (var p in se._getParallelPoints())
                {
                    if (p._getCategoryValue()._getIndex() == cv._getIndex())
                    {
                        points.push(p);
                    }
                }
            }
            return points;
        }
    }
}
