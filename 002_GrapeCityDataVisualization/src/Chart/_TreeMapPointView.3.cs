/*
 * Lays out and draws one node of a treemap and, recursively, its child nodes. _layoutContent
 * copies the layout rectangle, reserves a header strip when a label exists and fits, and sorts the
 * visible children by layout value, largest first. It then hands them to _layoutPointViews, which
 * calls _squarify for one strip at a time and shrinks the free area after each strip. At draw
 * time, a non-hovered node maps its layout rectangle into its parent's drawn rectangle, so
 * _rectangle (drawn) can differ from _layoutRectangle (laid out). Leaves paint a filled rectangle
 * with their label, and parents paint a header plus an outline before drawing their children on
 * top. The label view must exist, through _afterApplyConditionFormattingRules, before layout, or
 * no header space is reserved.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using System.Text.Json.Serialization;
using System.Linq;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TreeMapPointView<TOwnerView> : _BaseHierarchicalPointView<ITreeMapPlotDefinition, TOwnerView, ITreeMapPointView>, ITreeMapPointView
        where TOwnerView : class, ITreeMapPlotView, IWithDefinition<ITreeMapPlotDefinition>
    {
        public _TreeMapPointView(TOwnerView plotView, ITreeMapPointView parentPointView, IBaseHierarchicalPointData data)
            : base(plotView, parentPointView, data)
        {
            // The pipeline holds only this view; _drawView flushes it, _hitTest uses it for
            // containment, and queryInterface("pipeLine") exposes it.
            _displayablePipeLine = new _DisplayablePipeLine(new IDisplayable[] { this });
            _adornerLocationListBuilderCallback = _RectangleViewAdornerLocationListBuilderCallback._getDefaultBuilderCallback();
        }

        private ITreeMapPlotView _getOwnerPlotView()
        {
            // Cast used to reach the treemap definition's header policy during layout.
            return (ITreeMapPlotView)_owner;
        }

        public override IShape _shape()
        {
            // Built from the drawn rectangle, so the shape follows any scaling done by
            // _scaleByParent.
            return _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_rectangle);
        }

        public ITreeMapPointView _clone()
        {
            // The clone shares the data but has no parent; only the drawn rectangle (cloned) and
            // the visibility flag are copied, not the layout rectangle, children, label or header
            // state.
            var result = new _TreeMapPointView<TOwnerView>(this._owner, null, _data);
            result._setRectangle(this._rectangle.clone());
            result._visible = this._visible;
            return result;
        }

        public override List<IPoint> _getAdornerLocations()
        {
            return _createAdornerLocations();
        }

        public void _draw(IRender render, IRenderContext context)
        {
            // Sets context._hovered for a labeled parent that is not hovered itself;
            // _onEndDrawView clears it after drawing.
            _onStartDrawView(context);
            if (!_isHover())
            {
                // Scaling applies only when a root treemap view exists and this node has a parent;
                // a hovered node keeps its current rectangle.
                if (_owner._getRootTreeMapPointView() != null && _parentPointView != null)
                {
                    _scaleByParent();
                }
            }
            _drawInternal(render, context, _getRectangle());
            _onEndDrawView(context);
        }

        public void _drawInternal(IRender render, IRenderContext context, IRectangle rect, bool applyExternalStyle = true)
        {
            if (!_isVisible())
                return;
            // The size test reads _rectangle, not the rect argument, so a zero-size node skips its
            // own drawing and its children's.
            if (_rectangle.width <= 0 || _rectangle.height <= 0)
            {
                return;
            }
            // Leaf case: a non-root node with no visible children is a filled rectangle with its
            // label, and nothing below it is drawn.
            if ((_visibleChildren.Count <= 0 && _parentPointView != null))
            {
                var style = _calculateAndApplyExternalStyle(context, applyExternalStyle);
                _StyleUtility._applyAllStyle(render, style);
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                if (_labelView != null)
                {
                    _labelView.renderByPointRect(render, rect, style);
                }

                return;
            }

            // Parent case: drawn only when the last layout decided the header fits (_hasHeader),
            // so a header too tall for the node is not painted.
            if (_labelView != null && _children.Count > 0 && _showHeader())
            {
                var style = _calculateAndApplyExternalStyle(context, applyExternalStyle);
                _StyleUtility._applyAllStyle(render, style);

                // The header keeps rect's left, top and width; its height is scaled to rect's
                // height.
                var headerRect = _calculateHeaderRectangle(rect);
                render.beginTransform();
                // The header is painted with an empty stroke color and the full rectangle with an
                // empty fill, so the node shows a header band and an outline around its children.
                render.stroke = new _CssColor("");
                render.drawRect(headerRect.left, headerRect.top, headerRect.width, headerRect.height, null, null);
                render.restoreTransform();

                render.beginTransform();
                render.fill = new _CssColor("");
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                render.restoreTransform();

                _labelView.renderByHeaderRect(render, headerRect, style);
            }

            // Children are drawn after the header and outline, so they paint over them; only
            // children kept by the last layout are drawn.
            foreach (var item in _visibleChildren)
            {
                item._render(render, context);
            }
        }

        public bool _cutOff()
        {
            return false;
        }

        public void _scaleByParent()
        {
            // Maps this node's layout rectangle from the parent's layout coordinates into the
            // parent's drawn rectangle. Example: parent layout (0,0,100,100) drawn at
            // (10,20,200,50), child layout (50,0,50,100) gives left 50*200/100+10=110, width 100,
            // top 20, height 50.
            var target = _parentPointView._getRectangle();
            var parentRect = _parentPointView._getLayoutRectangle();
            var left = (_layoutRectangle.left - parentRect.left) * target.width / parentRect.width + target.left;
            var height = (_layoutRectangle.height) * target.height / parentRect.height;
            var width = (_layoutRectangle.width) * target.width / parentRect.width;
            var top = (_layoutRectangle.top - parentRect.top) * target.height / parentRect.height + target.top;
            // A zero-size parent layout can make width or height 0/0 = NaN; then the previous
            // drawn rectangle is kept. Left and top are not checked.
            if (!Functions.isNaN(width) && !Functions.isNaN(height))
            {
                _rectangle = DrawingFactory.buildRectangle(left, top, width, height);
            }
        }

        public override IStyle _calculateStyle(IRenderContext context)
        {
            // Chooses among six builders: hover or not, times whether anything in the plot area is
            // selected, times whether this node or any ancestor is selected.
            var builder = _getStyleBuilder();
            if (_isHover())
            {
                if (_hasSelectionInPlotArea())
                {
                    if (_isSelfOrParentSelected())
                    {
                        return builder._buildSelectedHoverPointStyle(this, context.apiSelectedStyle);
                    }
                    else
                    {
                        return builder._buildUnselectedHoverPointStyle(this);
                    }
                }
                else
                {
                    return builder._buildHoverPointStyle(this);
                }
            }

            if (_hasSelectionInPlotArea())
            {
                if (_isSelfOrParentSelected())
                {
                    return builder._buildSelectedPointStyle(this, context.apiSelectedStyle);
                }
                else
                {
                    return builder._buildUnselectedPointStyle(this);
                }
            }
            else
            {
                return builder._buildPointStyle(this);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn when the data has no root or this node or an ancestor is invisible.
            if ((_data._root() == null) || !_isVisible())
            {
                return;
            }

            // When the context is marked ignored, only selected, hovered or floated nodes are
            // drawn.
            if (context._ignored && !this._isSelected() && !this._isHover() && !this._floated)
            {
                return;
            }

            render.beginTransform();
            _displayablePipeLine._flush(render, context);
            render.restoreTransform();
        }

        protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
        {
            // Nodes deeper than one level with a null key get no view; null is returned instead.
            if (dataModel._depth() > 1 && dataModel.key == null)
            {
                return null;
            }
            else
            {
                return new _TreeMapPointView<TOwnerView>(this._owner, this, dataModel);
            }
        }

        protected _TreeMapLabelView _createLabelView()
        {
            // A label view exists only for non-empty text, so _labelView == null also means no
            // header.
            var text = _getWrappedText();
            if (text != null && text != "")
            {
                var labelView = new _TreeMapLabelView(this, text);
                return labelView;
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Each layout resets the drawn rectangle to the layout rectangle, dropping any earlier
            // parent scaling until the next _draw.
            _rectangle = _layoutRectangle.clone();
            _visibleChildren = new List<ITreeMapPointView>();
            _headerHeight = 0;
            _hasHeader = false;
            var headerVisible = _getOwnerPlotView()._getTreeMapPlotDefinition()._getHeaderPolicy()._getHeaderVisible();
            _contentVisible = null;

            // For a degenerate rectangle or a hidden parent, every child gets a zero rectangle and
            // is laid out, so the whole subtree collapses.
            if (_layoutRectangle.width <= 0 || _layoutRectangle.height <= 0 || (_parentPointView != null && _parentPointView._isVisible() == false))
            {
                foreach (ITreeMapPointView point in _children)
                {
                    point._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    point._layout(render, context);
                }
                return;
            }

            // A leaf has nothing to place, so its layout ends here with no header.
            if (_children.Count <= 0)
                return;
            var rectangle = _layoutRectangle.clone();

            // The header is 1.25 times the label's measured height (a 16-high label gives 20).
            // Space is reserved even when it does not fit, and then the content height becomes
            // negative.
            if (headerVisible && _labelView != null)
            {
                var measuredSize = _labelView._measureSize(render, _layoutRectangle.width);
                _headerHeight = measuredSize.height * 1.25;
                _hasHeader = _headerHeight <= _layoutRectangle.height;
                rectangle = DrawingFactory.buildRectangle(_layoutRectangle.left, _layoutRectangle.top + _headerHeight,
                _layoutRectangle.width, _layoutRectangle.height - _headerHeight);
            }

            // Written as !(height > 0) so that a NaN height also collapses the children.
            if (!(rectangle.height > 0))
            {
                foreach (ITreeMapPointView point in _children)
                {
                    point._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    point._layout(render, context);
                }
                return;
            }

            var plotView = _owner;
            var pointVisibilityPolicy = plotView._getPointVisibilityPolicy();

            var sum = 0.0;
            var viewLayoutPolicy = _owner._getPointViewLayoutPolicy();
            // A sorted copy, largest value first; _children keeps its order. _squarify relies on
            // this order, because it rates a strip by its first, largest item.
            var children = _children.slice().sort((a, b) => viewLayoutPolicy._getLayoutVisualValue(b) - viewLayoutPolicy._getLayoutVisualValue(a));

            foreach (ITreeMapPointView point in children)
            {
                // Hidden or filtered children get zero rectangles; only kept children add to sum,
                // which is the weight of the content area.
                var shouldVisible = pointVisibilityPolicy._shouldVisible(point);
                if (shouldVisible && !viewLayoutPolicy._shouldFilter(point))
                {
                    _visibleChildren.push(point);
                    sum += viewLayoutPolicy._getLayoutVisualValue(point);
                    continue;
                }
                point._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                point._layout(render, context);
            }

            // With no child to place, the header is turned off so _drawInternal does not paint it.
            if (_visibleChildren.Count <= 0)
            {
                _hasHeader = false;
                return;
            }

            // Children fill the content area below the header, weighted by sum.
            this._layoutPointViews(render, context, rectangle, sum, _visibleChildren, viewLayoutPolicy);
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            return _adornerLocationListBuilderCallback._buildAdornerLocations(this);
        }

        /// <summary>
        /// Builds one strip from startIndex, using area as the screen area per unit of layout
        /// value. When the container is wider than tall, the strip is a column on the left edge
        /// with its items stacked downward; otherwise it is a row along the top. Items are added
        /// while the first item's aspect ratio moves strictly closer to 1. Example: container
        /// 100x60, area 1, values 3000,1800,1200. One item gives width 50 and height 60 (ratio
        /// 1.2); two give width 80 and height 37.5 (ratio 2.13), so the strip keeps only the first
        /// item.
        /// </summary>
        private List<IRectangle> _squarify(IRectangle container, double area, int startIndex, List<ITreeMapPointView> children, IHierarchicalPointViewLayoutPolicy viewLayoutPolicy)
        {
            var sizes = new List<IRectangle>();
            double sum = 0.0;
            double aspectRatio = 0.0;

            for (int index = startIndex; index < children.Count; index++)
            {
                var child = children.@get(index);
                double width = 0.0;
                double height = 0.0;
                // The strip runs along the shorter side of the container.
                if (container.height < container.width)
                {
                    sum = sum + viewLayoutPolicy._getLayoutVisualValue(child);
                    // The column's width is the strip's total value spread over the full container
                    // height.
                    width = sum * area / container.height;
                    height = viewLayoutPolicy._getLayoutVisualValue(children.@get(startIndex)) * area / width;

                    // The first item is always accepted, so each call returns at least one
                    // rectangle when startIndex is in range.
                    if (aspectRatio == 0.0)
                    {
                        aspectRatio = height > width ? height / width : width / height;
                    }
                    else
                    {
                        double ratio = height > width ? height / width : width / height;
                        // A tie stops the strip: the ratio must get strictly closer to 1.
                        if (!(GrapeCity.DataVisualization.TypeScript.Math.abs(ratio - 1.0) < GrapeCity.DataVisualization.TypeScript.Math.abs(aspectRatio - 1.0)))
                        {
                            break;
                        }
                        aspectRatio = ratio;
                        sizes.setLength(0);
                    }
                    // Rectangles are rebuilt from scratch each time the strip's width changes.
                    sizes.setLength(0);
                    for (int sizeIndex = startIndex; sizeIndex <= index; sizeIndex++)
                    {
                        // Each item's height in the column is its value times area, divided by the
                        // column width.
                        double fraction = viewLayoutPolicy._getLayoutVisualValue(children.@get(sizeIndex)) * area / width;
                        IRectangle rectangle;
                        if (sizeIndex == startIndex)
                        {
                            rectangle = DrawingFactory.buildRectangle(container.left, container.top, width, height);
                        }
                        else
                        {
                            // Later items stack directly below the previous rectangle.
                            rectangle = DrawingFactory.buildRectangle(sizes.@get(sizeIndex - startIndex - 1).left, sizes.@get(sizeIndex - startIndex - 1).bottom, width, fraction);
                        }
                        sizes.push(rectangle);
                    }
                }
                else
                {
                    sum = sum + viewLayoutPolicy._getLayoutVisualValue(child);
                    // The row's height is the strip's total value spread over the full container
                    // width.
                    height = sum * area / container.width;
                    width = viewLayoutPolicy._getLayoutVisualValue(children.@get(startIndex)) * area / height;

                    if (aspectRatio == 0.0)
                    {
                        aspectRatio = height > width ? height / width : width / height;
                    }
                    else
                    {
                        double ratio = height > width ? height / width : width / height;
                        if (!(GrapeCity.DataVisualization.TypeScript.Math.abs(ratio - 1.0) < GrapeCity.DataVisualization.TypeScript.Math.abs(aspectRatio - 1.0)))
                        {
                            break;
                        }
                        aspectRatio = ratio;
                        sizes.setLength(0);
                    }
                    sizes.setLength(0);
                    for (int sizeIndex = startIndex; sizeIndex <= index; sizeIndex++)
                    {
                        // Each item's width in the row is its value times area, divided by the row
                        // height.
                        double fraction = viewLayoutPolicy._getLayoutVisualValue(children.@get(sizeIndex)) * area / height;
                        IRectangle rectangle;
                        if (sizeIndex == startIndex)
                        {
                            rectangle = DrawingFactory.buildRectangle(container.left, container.top, width, height);
                        }
                        else
                        {
                            // Later items sit directly to the right of the previous rectangle.
                            rectangle = DrawingFactory.buildRectangle(sizes.@get(sizeIndex - startIndex - 1).right, sizes.@get(sizeIndex - startIndex - 1).top, fraction, height);
                        }
                        sizes.push(rectangle);
                    }
                }
            }

            return sizes;
        }

        private IRectangle _calculateHeaderRectangle(IRectangle container)
        {
            var result = container.clone();
            // Scales the header with the drawn height; example: header 20, layout height 100,
            // drawn height 50 gives 10. A zero layout height gives 0 and avoids dividing by zero.
            result.height = _layoutRectangle.height == 0 ? 0 : _headerHeight * result.height / _layoutRectangle.height;
            return result;
        }

        private void _layoutPointViews(IRender render, IRenderContext context, IRectangle area, double areaWeight, List<ITreeMapPointView> children, IHierarchicalPointViewLayoutPolicy viewLayoutPolicy)
        {
            var rect = area.clone();
            // Area per unit of value; for example, 100x60 over a weight of 6000 gives 1.
            var scale = rect.width * rect.height / areaWeight;
            int startIndex = 0;

            // Each pass places at least one child, so the loop advances. If the free area becomes
            // empty first, the remaining children get no new rectangle in this pass.
            while (startIndex < children.Count && !_RectangleUtility._isEmpty(rect))
            {
                var sizeRect = this._squarify(rect, scale, startIndex, children, viewLayoutPolicy);
                foreach (var size in sizeRect)
                {
                    // Spacing is computed against the whole content area, not the shrinking free
                    // area.
                    var adjustedRect = this._calculateAdjustedRectangle(size, area);
                    children.@get(startIndex)._setLayoutRectangle(adjustedRect);
                    // Each placed child is laid out at once, recursively, with its new rectangle.
                    children.@get(startIndex)._layout(render, context);
                    startIndex += 1;
                }
                var union = _RectangleUtility._unionOfRectangles(sizeRect.ToArray());
                // The free area shrinks by the strip just placed.
                rect = this._calculateResidueRect(union, rect);
            }
        }

        private IRectangle _calculateResidueRect(IRectangle unionRect, IRectangle rect)
        {
            IRectangle result = null;
            // A strip as wide as the free area was a row, so the free area lies below it;
            // otherwise it was a column and the free area lies to its right. Example: a 50x60
            // column in 100x60 leaves (50,0,50,60). The 1e-7 tolerance absorbs rounding in the
            // summed widths.
            if (GrapeCity.DataVisualization.TypeScript.Math.abs(unionRect.width - rect.width) <= 1e-7)
            {
                result = DrawingFactory.buildRectangle(
                        unionRect.left,
                        unionRect.bottom,
                        unionRect.width,
                        (rect.bottom - unionRect.bottom)
                    );
            }
            else
            {
                result = DrawingFactory.buildRectangle(
                        unionRect.right,
                        unionRect.top,
                        (rect.right - unionRect.right),
                        unionRect.height
                    );
            }

            return result;
        }

        private IRectangle _calculateAdjustedRectangle(IRectangle targetRect, IRectangle containerRect)
        {
            // Without a spacing policy, cells touch exactly as _squarify produced them.
            var pointSpacePolicy = (_getPlotView() as ITreeMapPlotView)._getPointSpacePolicy();
            if (pointSpacePolicy != null)
            {
                return pointSpacePolicy._calcTreeMapPointLayoutRectangleWithSpace(targetRect, containerRect);
            }
            else
            {
                return targetRect;
            }
        }

        private string _getWrappedText()
        {
            // The text is cached; an empty string is stored when there is no label content, so the
            // lookup is not repeated.
            if (this._wrappedText == null)
            {
                var definitionText = this._createDataLabelContent();
                if (definitionText != null)
                    this._wrappedText = definitionText.text;
                else
                    this._wrappedText = "";
            }
            return this._wrappedText;
        }

        private void _onStartDrawView(IRenderContext context)
        {
            // Hovered nodes never set the flag, but _onEndDrawView clears it for any labeled
            // parent.
            if (!_isHover())
            {
                if (_labelView != null && _children.Count > 0)
                {
                    context._hovered = true;
                }
            }
        }

        private void _onEndDrawView(IRenderContext context)
        {
            if (_labelView != null && _children.Count > 0)
            {
                context._hovered = false;
            }
        }

        private IStyle _calculateAndApplyExternalStyle(IRenderContext context, bool applyExternalStyle = true)
        {
            var style = _calculateStyle(context);

            if (applyExternalStyle)
            {
                // External style values are merged into the freshly computed style.
                _StyleUtility._applyAllStyle(style, _externalStyle);
            }

            return style;
        }

        public ITreeMapPointView _getParentPointView()
        {
            return _parentPointView;
        }

        public IRectangle _getLayoutRectangle()
        {
            return _layoutRectangle;
        }

        public void _setLayoutRectangle(IRectangle value)
        {
            _layoutRectangle = value;
            // Both setters call _afterShapeChanged so anything that depends on the shape is
            // refreshed.
            _afterShapeChanged();
        }

        public bool _showHeader()
        {
            return _hasHeader;
        }

        public bool _isSelfOrParentSelected()
        {
            // Walks up the ancestors, so selecting a parent styles all its descendants as
            // selected.
            if (this._isSelected())
            {
                return true;
            }
            else if (_parentPointView != null)
            {
                return _parentPointView._isSelfOrParentSelected();
            }
            return false;
        }

        public IRectangle _calculateContentRectangle()
        {
            var rect = _layoutRectangle;
            // Subtracts _headerHeight even when _hasHeader is false, that is, when the header did
            // not fit.
            var y = _headerHeight;
            return DrawingFactory.buildRectangle(rect.left, rect.top + y, rect.width, rect.height - y);
        }

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        public void _setRectangle(IRectangle value)
        {
            _rectangle = value;
            _afterShapeChanged();
        }

        private readonly _DisplayablePipeLine _displayablePipeLine;
        private readonly IRectangleViewAdornerLocationListBuilderCallback _adornerLocationListBuilderCallback;
        /// <summary>
        /// Reset to null at each layout.
        /// </summary>
        private bool? _contentVisible;
        private string _wrappedText;
        private _TreeMapLabelView _labelView;
        /// <summary>
        /// Drawn rectangle; it equals the layout rectangle after layout and may be rescaled from
        /// the parent in _draw.
        /// </summary>
        private IRectangle _rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
        private IRectangle _layoutRectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
        /// <summary>
        /// Rebuilt at each layout with only placed children, in descending value order; drawing
        /// iterates it.
        /// </summary>
        private List<ITreeMapPointView> _visibleChildren = new List<ITreeMapPointView>();
        /// <summary>
        /// Measured header height from the last layout; 0 when no header was measured.
        /// </summary>
        private double _headerHeight = 0;
        private bool _hasHeader = false;

        public override void _afterApplyConditionFormattingRules()
        {
            // The label view is created only here, after formatting rules apply; until then there
            // is no header or data label.
            _labelView = _createLabelView();
        }

        public override bool _isVisible()
        {
            // A node is hidden when any ancestor is hidden or its legend item hides it, before
            // base rules apply.
            if (this._parentPointView != null)
            {
                if (this._parentPointView._isVisible() == false)
                {
                    return false;
                }
            }
            if (_checkVisibleByLegendItem() == false)
            {
                return false;
            }
            return base._isVisible();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only views on the requested z-level take part.
            if (this._zLevel != currentZLevel)
                return null;

            if (!_displayablePipeLine.contains(point))
                return null;

            // Children are tested first so the deepest hit node wins; all children are tested, not
            // only visible ones.
            foreach (var child in this._children)
            {
                var result = child._hitTest(point, currentZLevel, prediction);
                if (result != null)
                    return result;
            }

            var selfHitResult = _createPointHitTestResult(point, null);
            if (prediction != null)
            {
                // When the prediction rejects this node's own hit, null is returned rather than a
                // parent fallback.
                if (prediction != null && prediction.predicate(selfHitResult) == false)
                {
                    return null;
                }
            }

            return selfHitResult;
        }

        public override IDataLabelModel dataLabel
        {
            // Null when no label text exists.
            get { return _labelView as IDataLabelModel; }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "pipeLine")
                return _displayablePipeLine;
            return base.queryInterface(name);
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            // Containment uses the drawn rectangle, not the layout rectangle.
            return _rectangle.contains(point);
        }
    }
}
