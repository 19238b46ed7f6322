/*
 * Lays out and draws a text label for each point of a text-categories cartesian plot. Layout first
 * puts point views into buckets by the series detail group value, then by x dimension value. It
 * then measures every point with a default text style and places each bucket at its
 * horizontal-axis position: stacked upward when the group is 1, otherwise in a row with
 * _TextMargin between items. _visualViews, the background rectangle and the cached default style
 * are instance state shared between layout, drawing and the accessors.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The generic group, series and point view types fix what the base plot hands back, and each
    /// group view comes from _createCartesianGroupView.
    /// </summary>
    public class _TextCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ITextCartesianGroupView, ICartesianSeriesView, ICartesianPointView>, ITextCartesianPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Horizontal gap added between neighbouring labels when one category's labels sit in a
        /// row.
        /// </summary>
        readonly double _TextMargin = ds.d(28);
        /// <summary>
        /// Holds the rectangle last given to _layoutContent, and stays _Rectangle.ReadOnlyRect
        /// until a layout has run.
        /// </summary>
        IRectangle _rect = _Rectangle.ReadOnlyRect;

        public _TextCartesianPlotView(TOwnerView layoutView, ITextCartesianPlotDefinition definition, ICartesianPlotData plotData): base(layoutView, definition, plotData)
        {
        }

        /// <summary>
        /// The index argument plays no part here; each group view is built with this plot as owner.
        /// </summary>
        protected override ITextCartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _TextCartesianGroupView(this, data);
        }

        public void _setBackgroundRectangle(IRectangle value)
        {
            this._rect = value;
        }

        /// <summary>
        /// x方向偏移量
        /// </summary>
        public double? xOffset { get; set; }

        /// <summary>
        /// y方向偏移量
        /// </summary>
        public double? yOffset { get; set; }

        /// <summary>
        /// The expression is constant false, so this plot never reports swapped axes.
        /// </summary>
        public override bool _isSwapedAxes()
        {
            return 0 != 0;
        }

        /// <summary>
        /// Only the horizontal axis gets domain padding, with the same value at both ends, and
        /// nothing happens when there is no horizontal axis.
        /// </summary>
        public override void _initAxis()
        {
            var horizontalAxis = _horizontalAxisView();
            if (!(null == horizontalAxis))
            {
                horizontalAxis._scaleModel._setDomainPadding(
                                            new List<double> { ds.d(27), ds.d(27) });

            }
        }

        /// <summary>
        /// Nothing is placed unless the plot's coordinate system is an
        /// ITextCategoriesCoordinateSystemView, and then _visualViews is left empty.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            ISize itemWidth;
            ISize size;

            // Clearing first keeps repeated layouts from piling up point views from earlier
            // passes.
            this._visualViews.setLength(ds.d(0));

            this._setBackgroundRectangle(rectangle);

            var cs = this._getLayoutView()._coordinateSystemView(this._definition.coordinateSystemDefinition);
            if (null != cs)
            {
                if ((cs is ITextCategoriesCoordinateSystemView))
                {
                    // The default text style is applied inside a transform so that measuring uses
                    // it, and the transform is restored at the end.
                    render.beginTransform();

                    _StyleUtility._clearTextStyle(render);
                    _StyleUtility._applyAllStyle(render, this._getDefaultStyle());
                    var horizontalAxis = this._horizontalAxisView();
                    var list = new List<_TextGroupOfSamePaletteInfo>();
                    this._getGroupViews().forEach(groupView =>
                    {
                        groupView._traverseCartesianSeriesView<ITraverseContext>(
                            (seriesView, traverseContext) =>
                            {
                                // A series without a detail value falls into group 0.
                                var group = seriesView._getCartesianSeriesDataModel()._detailValue()?._definition()._group ?? 0;
                                // Linear search, so each distinct group value gets exactly one
                                // palette info.
                                var paletteInfo = list.FirstOrDefault(info => info._latitude == group);
                                if (paletteInfo == null)
                                {
                                    // _minWidthInValues scans every point of every group again,
                                    // once for each new group value.
                                    paletteInfo = new _TextGroupOfSamePaletteInfo(this._minWidthInValues(), group, new List<_TextItemsOfLatitudeGroupInfo>());
                                    list.push(paletteInfo);
                                }

                                seriesView._getCartesianPointViews().forEach(pointView =>
                                {
                                    var point = pointView as _TextCartesianPointView;
                                    // Points whose x dimension values are equal share one bucket,
                                    // kept in the order the traversal meets them.
                                    var itemsOfLatitudeGroup = paletteInfo._itemOfLatitudeGroupArray.FirstOrDefault(item => item._categoryValue == point._getXDimensionValue());
                                    if (itemsOfLatitudeGroup == null)
                                    {
                                        itemsOfLatitudeGroup = new _TextItemsOfLatitudeGroupInfo(point._getXDimensionValue(), new List<_TextCartesianPointView> { point }, new List<ISize>());
                                        paletteInfo._itemOfLatitudeGroupArray.push(itemsOfLatitudeGroup);
                                    }
                                    else
                                    {
                                        itemsOfLatitudeGroup._pointViewArray.push(point);
                                    }
                                });
                            }, null);
                    });

                    var maxHeight = ds.d(0);
                    list.forEach(paletteInfo =>
                    {
                        paletteInfo._itemOfLatitudeGroupArray.forEach(itemsOfLatitudeGroup =>
                        {
                            var eachHeight = ds.d(0);
                            itemsOfLatitudeGroup._pointViewArray.forEach(pointView =>
                            {
                                // Every point is measured against the same fixed size, and sizes
                                // are pushed in the same order as _pointViewArray, so index i of
                                // _itemWidthArray belongs to point i later on.
                                var measuredSize = pointView._measure(render, DrawingFactory.buildSize(ds.d(31), ds.d(31)))._size;
                                // Group 1 stacks its labels, so heights add up. Other groups lay
                                // labels side by side, so the tallest wins. For heights 10 and 14
                                // that gives 24 stacked and 14 in a row.
                                if ((int)paletteInfo._latitude == 1)
                                {
                                    eachHeight += measuredSize.height;
                                }
                                else
                                {
                                    eachHeight = Math.max(eachHeight, measuredSize.height);
                                }
                                itemsOfLatitudeGroup._itemWidthArray.push(measuredSize);

                            });
                            // maxHeight ends as the tallest category of any bucket, and it sets
                            // the height of the label band.
                            maxHeight = Math.max(maxHeight, eachHeight);
                        });
                    });

                    // The band is shifted down inside the rectangle by the spare height divided by
                    // ds.d(24). For example, with height 100 and maxHeight 40, top moves by 60
                    // divided by ds.d(24).
                    var rect = rectangle.clone();
                    rect.top += (rect.height - maxHeight) / ds.d(24);
                    rect.height = maxHeight;

                    // Plot-wide y offset, which any point with its own yOffset overrides.
                    var yOffset = this._getYOffset() == null ? ds.d(0) : (double)this._getYOffset().Value;

                    list.forEach(paletteInfo =>
                    {
                        paletteInfo._itemOfLatitudeGroupArray.forEach(itemsOfLatitudeGroup =>
                        {
                            // A bucket's x position comes from its first point only. A null or NaN
                            // scale position skips the whole bucket, so those points get no
                            // rectangle and are not added to _visualViews.
                            if (itemsOfLatitudeGroup._pointViewArray.Count > 0)
                            {
                                var pointView = itemsOfLatitudeGroup._pointViewArray[0];
                                var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
                                var position = horizontalAxis._scaleModel._value(
                                    cartesianGroupView._getXScaleValue(pointView)
                                );
                                if (position != null && !(Functions.isNaN((double)position!)))
                                {
                                    // Anchor at the bottom centre of the band, and the stacked
                                    // branch moves it up as it places labels.
                                    var point = DrawingFactory.buildPoint((double)position!, rect.bottom);
                                    if ((int)paletteInfo._latitude == 1)
                                    {
                                        // Each stacked label is centred on the anchor's x, with
                                        // its bottom at the anchor's y less its offset. The anchor
                                        // then rises by the label's height only, so offsets do not
                                        // add up from one label to the next.
                                        itemsOfLatitudeGroup._pointViewArray.forEach((point1, index) =>
                                        {
                                            var offset = point1.yOffset == null ? yOffset : (double)point1.yOffset.Value;
                                            // In this branch _layout runs before _setRect, while
                                            // the row branch sets the rectangle first.
                                            point1._layout(render, context);
                                            this._visualViews.push(point1);
                                            itemWidth = itemsOfLatitudeGroup._itemWidthArray[index];
                                            point1._setRect(DrawingFactory.buildRectangle(point.x - itemWidth.width / ds.d(24), point.y - itemWidth.height - offset, itemWidth.width, itemWidth.height));
                                            point.y -= itemWidth.height;
                                        });
                                    }
                                    else
                                    {
                                        // Row width is the sum of the label widths plus one margin
                                        // between each pair. For widths 30 and 50 that is 80 plus
                                        // _TextMargin.
                                        var totalWidth = ds.d(0);
                                        var eachHeight = ds.d(0);
                                        itemsOfLatitudeGroup._pointViewArray.forEach((point1, index) =>
                                        {
                                            size = itemsOfLatitudeGroup._itemWidthArray[index];
                                            totalWidth += size.width;
                                            eachHeight = Math.max(eachHeight, size.height);
                                        });
                                        totalWidth += (itemsOfLatitudeGroup._pointViewArray.Count - 1) * _TextMargin;

                                        // The row starts left of the anchor by totalWidth divided
                                        // by ds.d(24), which centres it by the same rule the
                                        // stacked branch uses for a single label.
                                        var x = point.x - totalWidth / ds.d(24);

                                        itemsOfLatitudeGroup._pointViewArray.forEach((point1, index) =>
                                        {
                                            var offset = point1.yOffset == null ? yOffset : (double)point1.yOffset.Value;
                                            size = itemsOfLatitudeGroup._itemWidthArray[index];
                                            // Labels sit in a row of height eachHeight above the
                                            // anchor, and a shorter label is moved down by its
                                            // height difference divided by ds.d(24), then up by
                                            // its offset.
                                            point1._setRect(DrawingFactory.buildRectangle(x, (point.y - eachHeight) + (eachHeight - size.height) / ds.d(24) - offset, size.width, size.height));
                                            this._visualViews.push(point1);
                                            point1._layout(render, context);
                                            x += size.width + _TextMargin;
                                        });
                                    }
                                }
                            }
                        });
                    });
                    // The plot's rectangle becomes the label band, not the full rectangle it was
                    // given.
                    this._updateRectangle(rect);

                    render.restoreTransform();
                }
            }
        }

        /// <summary>
        /// Drawing renders every point view of every series, laid out or not, under the same
        /// default style that layout uses.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearTextStyle(render);
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());
            this._getGroupViews().forEach(
                groupView => groupView._traverseCartesianSeriesView<ITraverseContext>(
                    (seriesView, _) => seriesView._getCartesianPointViews(
                                ).forEach(pointView => pointView._render(render, context)), null));

            render.restoreTransform();
        }

        /// <summary>
        /// Built lazily on first use and then reused for the life of this view.
        /// </summary>
        IStyle? _defaultStyle = null;
        protected IStyle _getDefaultStyle()
        {
            if (null == this._defaultStyle)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                style.fontSize = "14";
                style.textFill = "black";
                this._defaultStyle = style;
            }
            return this._defaultStyle;
        }

        /// <summary>
        /// Returns the smallest gap between x scale values of points visited one after another over
        /// all groups and series, starting from ds.d(2). The previous point carries across series
        /// and group boundaries. The first point is compared with the axis minimum instead, scaled
        /// by ds.d(24).
        /// </summary>
        protected double _minWidthInValues()
        {
            var minWidth = ds.d(2);
            _TextCartesianPointView? prevPoint = null;
            this._getGroupViews().forEach(groupView =>
            {
                groupView._getCartesianSeriesViews().forEach(cs =>
                {
                    cs._getCartesianPointViews().forEach(pointView =>
                    {
                        var point = pointView as _TextCartesianPointView;
                        var width = ds.d(2);
                        var position = groupView._getXScaleValue(point!);
                        // A null scale position counts as ds.d(0).
                        var currentPos = position == null ? ds.d(0) : (double)position.Value;
                        if (null == prevPoint)
                        {
                            var _minimum = this._horizontalAxisView()._scaleModel._minimum;
                            // With no axis minimum the fallback is ds.d(0).
                            var minimum = _minimum == null == false ? (double)_minimum!.Value : ds.d(0);
                            // A first point at or below the minimum keeps the default width
                            // ds.d(2).
                            if (currentPos > minimum)
                            {
                                width = (currentPos - minimum) * ds.d(24);
                            }
                        }
                        else
                        {
                            // The previous point's position is read through the current group
                            // view, even when that point came from another group.
                            var prevPos = groupView._getXScaleValue(prevPoint);
                            double prePos = prevPos == null ? ds.d(0) : (double)prevPos!.Value;
                            width = Math.abs(currentPos - prePos);
                        }
                        // NaN widths are ignored, and a NaN minimum gives way to any valid width.
                        if (!(Functions.isNaN(width)) && (Functions.isNaN(minWidth) || minWidth > width))
                        {
                            minWidth = width;
                        }
                        prevPoint = point;
                    });
                });
            });
            return minWidth;
        }

        public ITextCartesianGroupView[] _getTextCartesianGroupViews()
        {
            // Returns the group views as an array rather than the live list.
            return this._getGroupViews().toArray();
        }

        public IRectangle _getBackgroundRectangle()
        {
            return this._rect;
        }
    }
}
