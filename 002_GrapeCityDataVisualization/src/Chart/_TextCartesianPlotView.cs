/*
 * Lays out and draws a row of text labels along the category axis of a cartesian plot.
 * _layoutContent sorts every point view into slots keyed by the series' detail group setting, and
 * within a slot into items keyed by x dimension value. It then measures each label, takes the
 * tallest item as the band height, and centres that band vertically in the given rectangle. Labels
 * sit at their x scale position: stacked upward when the group is Stack, otherwise side by side
 * with a fixed gap. _drawView renders the point views under the same default text style that was
 * applied while measuring.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// One slot per distinct group value among the series. minWidth is filled from
    /// _minWidthInValues when the slot is created.
    /// </summary>
    internal class _TextLabelGroupSlot
    {
        private double _minWidth;
        private global::GrapeCity.DataVisualization.Options.Group _group;
        private List<_TextLabelListItem> _labelListItems;
        public _TextLabelGroupSlot(double minWidth, global::GrapeCity.DataVisualization.Options.Group group, List<_TextLabelListItem> labelListItems)
        {
            this.minWidth = minWidth;
            this.group = group;
            this.labelListItems = labelListItems;
        }
        public double minWidth { get => _minWidth; set => _minWidth = value; }
        public global::GrapeCity.DataVisualization.Options.Group group { get => _group; set => _group = value; }
        public List<_TextLabelListItem> labelListItems { get => _labelListItems; set => _labelListItems = value; }
    }

    /// <summary>
    /// One entry per distinct x dimension value within a slot. pointViews and labelSizes are
    /// parallel lists: the measuring pass pushes the size of pointViews[i] as labelSizes[i], in the
    /// same order.
    /// </summary>
    internal class _TextLabelListItem
    {
        private IDimensionValue _xValue;
        private List<ITextCartesianPointView> _pointViews;
        private List<ISize> _labelSizes;
        public _TextLabelListItem(IDimensionValue x, List<ITextCartesianPointView> pointViews, List<ISize> labelSizes)
        {
            this.xValue = x;
            this.pointViews = pointViews;
            this.labelSizes = labelSizes;
        }
        public IDimensionValue xValue { get => _xValue; set => _xValue = value; }
        public List<ITextCartesianPointView> pointViews { get => _pointViews; set => _pointViews = value; }
        public List<ISize> labelSizes { get => _labelSizes; set => _labelSizes = value; }
    }

    public class _TextCartesianPlotView<TOwnerView> :
        _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ITextCartesianGroupView>,
        ITextCartesianPlotView
        where TOwnerView : class, IPlotListLayoutView
    {
        /// <summary>
        /// Horizontal spacing between side-by-side labels. With three labels it adds 2 * 5 = 10 to
        /// the row width.
        /// </summary>
        private readonly double _labelGap = 5;
        private IRectangle _backgroundRectangle;
        private IStyle _defaultStyle;
        private double? _xOffset;
        private double? _yOffset;

        public _TextCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
            : base(ownerView, definition, plotData)
        {
            // Holds a read-only rectangle until the first layout replaces it with the layout
            // rectangle.
            this._backgroundRectangle = _Rectangle.ReadOnlyRect;
        }
        protected override ITextCartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _TextCartesianGroupView<_TextCartesianPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }
        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _CartesianPlotLayoutPolicy();
        }
        public void _setBackgroundRectangle(IRectangle value)
        {
            this._backgroundRectangle = value;
        }
        public double? xOffset { get => _xOffset; set => _xOffset = value; }
        public double? yOffset { get => _yOffset; set => _yOffset = value; }
        public override void _initAxis()
        {
            var horitonalView = this._horizontalAxisView();
            if (horitonalView != null)
            {
                // Pads the horizontal scale's domain by 0.5 at both ends, leaving room around the
                // outermost x values for centred labels.
                horitonalView._scaleModel._setDomainPadding(new List<double>() { 0.5, 0.5 });
            }
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Drops the views collected by the previous layout so each pass rebuilds the list from
            // scratch.
            this._visualViews.setLength(0);
            this._setBackgroundRectangle(rectangle);
            var coordinateSystem = _getLayoutView()._coordinateSystemView(this._definition.coordinateSystemDefinition);
            if (coordinateSystem != null)
            {
                if (coordinateSystem is ITextCategoriesCoordinateSystemView)
                {
                    // The default text style is applied before measuring, so the label sizes
                    // reflect the font used for drawing. The transform is restored once layout is
                    // done.
                    render.beginTransform();
                    _StyleUtility._clearTextStyle(render);
                    _StyleUtility._applyAllStyle(render, this._getDefaultStyle());

                    var xAxisView = this._horizontalAxisView();
                    List<_TextLabelGroupSlot> groupSlots = new List<_TextLabelGroupSlot>();
                    foreach (var groupView in _getGroupViews())
                    {
                        foreach (var seriesView in groupView._getSeriesViews())
                        {
                            var x = seriesView._getCartesianSeriesDataModel()._detailValue();
                            // A series without a detail value falls into the slot for the default
                            // Group value.
                            var group = x != null ? x._definition()._group : default(global::GrapeCity.DataVisualization.Options.Group);
                            // A linear search over the slots, which are kept in the order their
                            // groups are first seen.
                            var groupSlotIndex = _Utility._findIndex(groupSlots, (a) => a.group == group);
                            _TextLabelGroupSlot groupSlot;
                            if (groupSlotIndex == -1)
                            {
                                groupSlot = new _TextLabelGroupSlot(this._minWidthInValues(), group, new List<_TextLabelListItem>());
                                groupSlots.push(groupSlot);
                            }
                            else
                            {
                                groupSlot = groupSlots.get(groupSlotIndex);
                            }
                            foreach (var pointView in seriesView._getPointViews())
                            {
                                var xDimensionValue = pointView._getXDimensionValue();
                                // xValue is typed as an interface, so == compares references.
                                // Points share an item only when they return the same
                                // IDimensionValue instance.
                                var xIndex = _Utility._findIndex(groupSlot.labelListItems, (item) =>
                                {
                                    return item.xValue == xDimensionValue;
                                });
                                _TextLabelListItem labelListItem;
                                if (xIndex == -1)
                                {
                                    labelListItem = new _TextLabelListItem(xDimensionValue, new List<ITextCartesianPointView>() { pointView }, new List<ISize>());
                                    groupSlot.labelListItems.push(labelListItem);
                                }
                                else
                                {

                                    labelListItem = groupSlot.labelListItems.get(xIndex);
                                    labelListItem.pointViews.push(pointView);
                                }
                            }
                        }
                    }

                    // The band height is the largest item height across all slots. A Stack item
                    // sums its label heights, while other items take their tallest label. For
                    // example, labels 12 and 16 tall give 28 when stacked and 16 otherwise.
                    var height = 0.0;
                    foreach (var groupSlot in groupSlots)
                    {
                        foreach (var labelListItem in groupSlot.labelListItems)
                        {
                            var mxHeightGroup = 0.0;
                            foreach (var pointView in labelListItem.pointViews)
                            {
                                // Each label is measured against a fixed 30x30 available size, and
                                // the result is stored in the parallel labelSizes list.
                                var lbSize = pointView._measure(render, DrawingFactory.buildSize(30, 30))._size;
                                if (groupSlot.group == global::GrapeCity.DataVisualization.Options.Group.Stack)
                                {
                                    mxHeightGroup += lbSize.height;
                                }
                                else
                                {
                                    mxHeightGroup = Math.max(mxHeightGroup, lbSize.height);
                                }
                                labelListItem.labelSizes.push(lbSize);
                            }
                            height = Math.max(height, mxHeightGroup);
                        }

                    }
                    // Centres the band vertically in the rectangle. With top 0, height 100 and
                    // band height 28, the band runs from 36 to 64.
                    var layoutRect = rectangle.clone();
                    layoutRect.top += (layoutRect.height - height) / 2;
                    layoutRect.height = height;
                    var yOffset = _Utility._toNonNullNumber(this._getYOffset(), 0);
                    foreach (var groupSlot in groupSlots)
                    {
                        foreach (var labelListItem in groupSlot.labelListItems)
                        {
                            if (labelListItem.pointViews.Count > 0)
                            {

                                // Items are keyed by x value, so the first point view is enough to
                                // find the scale position shared by all labels in the item.
                                var pointView = (labelListItem.pointViews.get(0) as ITextCartesianPointView);
                                var seriesView = pointView._getCartesianSeriesView();
                                var groupView = seriesView._getCartesianGroupView();
                                var scaleValue = xAxisView._scaleModel._value(groupView._getXScaleValue(pointView));
                                // When the scale value is null or NaN, that item's labels are
                                // neither positioned nor added to the visual views.
                                if (scaleValue != null)
                                {

                                    if (!double.IsNaN(scaleValue.Value))
                                    {

                                        // The anchor is the band's bottom edge at the x scale
                                        // position, and labels are placed upward from it.
                                        var point = DrawingFactory.buildPoint(scaleValue.Value, layoutRect.bottom);
                                        if (groupSlot.group == global::GrapeCity.DataVisualization.Options.Group.Stack)
                                        {

                                            foreach (var pointView_ in labelListItem.pointViews)
                                            {
                                                // A point's own yOffset overrides the plot-level
                                                // offset for that label only.
                                                var yOffsetValue = pointView_.yOffset ?? yOffset;
                                                var size = labelListItem.labelSizes.get(labelListItem.pointViews.IndexOf(pointView_));
                                                // Each stacked label is centred horizontally on x
                                                // with its bottom at the anchor minus the offset,
                                                // and the anchor then moves up by the label's
                                                // height. For example, with bottom 64, heights 12
                                                // then 16 and offset 0, the tops are 52 and 36.
                                                pointView_._setRect(DrawingFactory.buildRectangle(point.x - size.width / 2, point.y - size.height - yOffsetValue, size.width, size.height));
                                                pointView_._layout(render, context);
                                                point.y -= size.height;
                                                this._visualViews.push(pointView_);
                                            }
                                        }
                                        else
                                        {
                                            // The row width is the sum of the label widths plus
                                            // one gap between each pair. For example, widths 40
                                            // and 30 give 75, so the first label starts 37.5 left
                                            // of the anchor.
                                            var width = 0.0;
                                            var maxHeight = 0.0;
                                            foreach (var labelSize in labelListItem.labelSizes)
                                            {
                                                width += labelSize.width;
                                                maxHeight = Math.max(maxHeight, labelSize.height);
                                            }
                                            width += (labelListItem.pointViews.Count - 1) * _labelGap;
                                            var x = point.x - width / 2;
                                            foreach (var pointView_ in labelListItem.pointViews)
                                            {
                                                var yOffsetValue = pointView_.yOffset ?? yOffset;

                                                var rect = labelListItem.labelSizes.get(labelListItem.pointViews.IndexOf(pointView_));
                                                // Each label is centred vertically within the
                                                // tallest label in the row, whose bottom sits at the
                                                // anchor minus the offset. With maxHeight 16, a
                                                // 12-high label starts 2 below the row's top.
                                                pointView_._setRect(DrawingFactory.buildRectangle(x, point.y - maxHeight + (maxHeight - rect.height) / 2 - yOffsetValue, rect.width, rect.height));
                                                pointView_._layout(render, context);
                                                x += rect.width + _labelGap;
                                                this._visualViews.push(pointView_);

                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // The plot's rectangle shrinks to the label band computed above.
                    this._updateRectangle(layoutRect);
                    render.restoreTransform();
                }
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearTextStyle(render);
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());

            foreach (var groupView in this._getGroupViews())
            {
                // Renders every point view of every series, not only the ones collected into the
                // visual views during layout.
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, traverseContext) =>
                {
                    foreach (var pointView in seriesView._getCartesianPointViews())
                    {
                        pointView._render(render, context);
                    }
                }, null);
            }
            render.restoreTransform();
        }
        protected IStyle _getDefaultStyle()
        {
            if (this._defaultStyle == null)
            {
                // Built once and cached: the default font family, size "14" and black. Layout and
                // drawing both apply this same style.
                this._defaultStyle = _StyleUtility._buildTextStyle(_Utility._getDefaultFontFamily(), null, "14", "black");
            }
            return this._defaultStyle;
        }
        /// <summary>
        /// Returns the smallest gap in scale values between consecutive point views, in traversal
        /// order, which continues across series and groups. The first point uses twice its distance
        /// above the axis minimum, or 2 when it is not above it. Null scale values count as 0, NaN
        /// gaps are skipped, and the result never exceeds 2. For example, values 1, 2, 4 with
        /// minimum 0 give 2, 1, 2, so the result is 1.
        /// </summary>
        protected double _minWidthInValues()
        {
            var minValue = 2.0;
            ITextCartesianPointView prevPointView = null;
            foreach (var gv in this._getGroupViews())
            {
                foreach (var seriesView in gv._getSeriesViews())
                {
                    foreach (var pointView in seriesView._getPointViews())
                    {
                        double width;
                        var axisValue = (double)_Utility._toNonNullNumber(gv._getXScaleValue(pointView), 0);
                        if (prevPointView != null)
                        {
                            var xAxisValue = (double)_Utility._toNonNullNumber(gv._getXScaleValue(prevPointView), 0);
                            width = Math.abs((axisValue - xAxisValue));
                        }
                        else
                        {
                            var minimum = (double)_Utility._toNonNullNumber(this._horizontalAxisView()._scaleModel._minimum, 0);
                            if (axisValue > minimum)
                            {
                                width = (axisValue - minimum) * 2;
                            }
                            else
                            {
                                width = 2;
                            }
                        }
                        if (!double.IsNaN(width))
                        {
                            if (double.IsNaN(minValue) || minValue > width)
                            {
                                minValue = width;
                            }
                        }
                        prevPointView = pointView;
                    }
                }
            }
            return minValue;
        }
        /// <summary>
        /// Returns the rectangle passed to the latest layout, or the read-only rectangle if no
        /// layout has run yet.
        /// </summary>
        public IRectangle _getBackgroundRectangle()
        {
            return this._backgroundRectangle;
        }
    }
}
