/*
 * Lays out and draws one node of a tree map: a rectangle for a hierarchical data point, split
 * among its child views. During layout, the parent assigns a layout rectangle through
 * _setLayoutRectangle and calls _layout. _layoutContent then reserves a header strip, sorts and
 * filters the children, and packs them into strips so their areas follow their layout values,
 * recursing into each child. Drawing goes through _draw, which may first map the layout rectangle
 * into the parent's current drawn rectangle with _scaleByParent, then fills a leaf or draws the
 * header and renders the filtered children on top. Hit testing descends into children before this
 * view, so the deepest matching node wins.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TreeMapPointView<TOwnerView>: _BaseHierarchicalPointView<ITreeMapPlotDefinition, TOwnerView, ITreeMapPointView>, ITreeMapPointView where TOwnerView: class, ITreeMapPlotView, IWithDefinition<ITreeMapPlotDefinition>
    {
        // region _DisplayablePipe
        private readonly _DisplayablePipeLine _displayablePipe;
        /// <summary>
        /// Supplies the points returned by _createAdornerLocations and _getAdornerLocations.
        /// </summary>
        private readonly IRectangleViewAdornerLocationListBuilderCallback _adornerLocationsBuilder = _RectangleViewAdornerLocationListBuilderCallback._getDefaultBuilderCallback();

        // layout results
        private bool? _isVisibleResult;
        /// <summary>
        /// Cached label text: null means not computed yet, and "" means the point has no label, so
        /// the lookup is not repeated.
        /// </summary>
        private string _leftTopLabel;
        /// <summary>
        /// Built by _afterApplyConditionFormattingRules. It is null when the label text is empty,
        /// and then no header is reserved or drawn.
        /// </summary>
        private _TreeMapLabelView _headerLabelView;

        // cache for optimization
        private IRectangle _rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
        /// <summary>
        /// Assigned by the parent during layout. The field above is the rectangle actually drawn
        /// and hit-tested; layout resets it to a clone of this one, and _scaleByParent may later
        /// rescale it.
        /// </summary>
        private IRectangle _layoutRectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
        /// <summary>
        /// Children that passed the visibility and filter policies, in descending layout value,
        /// rebuilt on each layout; drawing iterates only these.
        /// </summary>
        private List<ITreeMapPointView> _filteredChildren = new List<ITreeMapPointView>();

        /// <summary>
        /// Height reserved above the children, 1.5 times the measured label height; 0 when no
        /// header is measured.
        /// </summary>
        private double _headerHeight = 0;
        /// <summary>
        /// True only when the measured header fits in the layout rectangle and at least one child
        /// was laid out.
        /// </summary>
        private bool _showHeaderResult = false;


        public _TreeMapPointView(TOwnerView plotView, ITreeMapPointView parentPointView, IBaseHierarchicalPointData data):
            base(plotView, parentPointView, data)
        {
            // This view is the pipe's only displayable. _drawView flushes the pipe, _hitTest asks
            // it for containment, and queryInterface("displayable") hands it out.
            this._displayablePipe = new _DisplayablePipeLine(new IDisplayable[]{this});
        }

        private ITreeMapPlotView _plotView
        {
            // Same _owner as the base holds, typed as the tree map plot view for header, layout
            // and spacing policies.
            get { return (ITreeMapPlotView)this._owner; }
        }

        public override IShape _shape()
        {
            // Built from the drawn rectangle, so it follows any rescaling by _scaleByParent rather
            // than the raw layout rectangle.
            return _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(this._rectangle);
        }

        public ITreeMapPointView _clone()
        {
            // The copy has no parent, shares owner and data, and takes a cloned drawn rectangle
            // and the visible flag; its layout rectangle, header label and filtered children are
            // not set here.
            var newView = new _TreeMapPointView<TOwnerView>(this._owner, null, this._data);
            newView._setRectangle(this._rectangle.clone());
            newView._visible = this._visible;
            return newView;
        }

        public override List<IPoint> _getAdornerLocations()
        {
            return this._createAdornerLocations();
        }

        public void _draw(IRender render, IRenderContext context)
        {
            // Sets the context hover flag before drawing; _postDrawView clears it afterwards.
            this._preDrawView(context);
            var plotView = this._owner;
            // When not hovered, with no root tree map view set on the plot and with a parent, the
            // drawn rectangle is recomputed from the parent's current rectangle before drawing.
            if (!this._isHover() && plotView._getRootTreeMapPointView() == null && this._parentPointView != null)
            {
                this._scaleByParent();
            }
            // Draws into the current drawn rectangle; other callers may pass another rectangle and
            // skip the external style.
            this._drawInternal(render, context, this._getRectangle());
            this._postDrawView(context);
        }

        /// <summary>
        /// Draws into rect, which can differ from the stored rectangle; applyExternalStyle controls
        /// whether _externalStyle is layered over the computed style.
        /// </summary>
        public void _drawInternal(IRender render, IRenderContext context, IRectangle rect, bool applyExternalStyle = true)
        {

            if (!this._isVisible())
            {
                return;
            }

            // The size check uses the stored rectangle, not the rect argument.
            if (this._rectangle.width <= 0 || this._rectangle.height <= 0)
            {
                return;
            }

            // Leaf case: a non-root view with no laid-out children is filled with its style and
            // gets its label drawn inside the rectangle. A root with no filtered children draws
            // nothing.
            if (this._filteredChildren.Count <= 0 && this._parentPointView != null)
            {
                var style = this._getTreeMapPointViewStyle(context, applyExternalStyle);
                _StyleUtility._applyAllStyle(render, style);
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                if (this._headerLabelView != null)
                {
                    this._headerLabelView.renderByPointRect(render, rect, style);
                }
                return;
            }
            else if (this._headerLabelView != null && this._children.Count > 0 && this._showHeader())
            {
                // Header case: the header strip is drawn with the stroke replaced and the whole
                // rectangle with the fill replaced, each between beginTransform and
                // restoreTransform, then the label goes into the header strip.
                var style = this._getTreeMapPointViewStyle(context, applyExternalStyle);
                _StyleUtility._applyAllStyle(render, style);
                var headerRect = this._calculateHeaderRectangle(rect);
                render.beginTransform();
                render.stroke = new _CssColor("");
                render.drawRect(headerRect.left, headerRect.top, headerRect.width, headerRect.height, null, null);
                render.restoreTransform();
                render.beginTransform();
                render.fill = new _CssColor("");
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                render.restoreTransform();
                this._headerLabelView.renderByHeaderRect(render, headerRect, style);
            }

            // Children render after this view's own shapes, so they paint over it.
            foreach (var child in this._filteredChildren)
            {
                child._render(render, context);
            }
        }

        public bool _cutOff()
        {
            // Always false.
            return false;
        }
        
        /// <summary>
        /// Maps the layout rectangle from the parent's layout space into the parent's drawn
        /// rectangle. Example: parent layout (0,0,200,100), parent drawn (100,50,400,200), own
        /// layout (50,20,40,30) gives width 80, height 60, left 50*400/200+100=200, top
        /// 20*200/100+50=90.
        /// </summary>
        public void _scaleByParent()
        {
            var parentPointView   = this._parentPointView;
            var parentRect  = parentPointView._getLayoutRectangle();
            var parentRange = parentPointView._getRectangle();
            var rect        = this._layoutRectangle;

            double width = rect.width * parentRange.width  / parentRect.width,
                height = rect.height * parentRange.height / parentRect.height,
                left = (rect.left - parentRect.left) * parentRange.width / parentRect.width + parentRange.left,
                top = (rect.top - parentRect.top) * parentRange.height / parentRect.height + parentRange.top;
            // A 0/0 ratio, when the parent's layout and own size are both zero, gives NaN and
            // leaves the drawn rectangle unchanged; only width and height are checked.
            if (!Double.IsNaN(width) && !Double.IsNaN(height))
            {
                this._rectangle = DrawingFactory.buildRectangle(left, top, width, height);
            }
        }

        public override IStyle _calculateStyle(IRenderContext context)
        {
            // Hover takes precedence over plain selection. While anything in the plot area is
            // selected, a view counts as selected when it or any ancestor is selected; otherwise
            // it gets the unselected style.
            var styleBuilder = this._getStyleBuilder();

            if (this._isHover())
            {
                if (this._hasSelectionInPlotArea())
                {
                    if (this._isSelfOrParentSelected())
                    {
                        return styleBuilder._buildSelectedHoverPointStyle(this, context.apiSelectedStyle);
                    }
                    else
                    {
                        return styleBuilder._buildUnselectedHoverPointStyle(this);
                    }
                }
                else
                {
                    return styleBuilder._buildHoverPointStyle(this);
                }
            }

            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelfOrParentSelected())
                {
                    return styleBuilder._buildSelectedPointStyle(this, context.apiSelectedStyle);
                }
                else
                {
                    return styleBuilder._buildUnselectedPointStyle(this);
                }
            }
            return styleBuilder._buildPointStyle(this);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn without a data root or when this view or an ancestor is hidden.
            if (this._data._root() == null || !this._isVisible())
            {
                return;
            }

            // When the context is marked _ignored, selected, hovered or floated views are skipped
            // in this pass.
            if (context._ignored && (this._isSelected() || this._isHover() || this._floated))
            {
                return;
            }

            render.beginTransform();
            this._displayablePipe._flush(render, context);
            render.restoreTransform();
        }

        protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
        {
            // Data below the first depth with a null key gets no child view.
            if (dataModel._depth() > 1 && dataModel.key == null)
            {
                return null;
            }
            return new _TreeMapPointView<TOwnerView>(this._owner, this, dataModel);
        }

        protected _TreeMapLabelView _createLabelView()
        {
            var leftTop = this._getLeftTopLabel();
            // The header label exists only for non-empty label text.
            if (leftTop != null && leftTop != "")
            {
                return new _TreeMapLabelView(this, leftTop);
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Every layout pass resets the drawn rectangle, filtered children and header results,
            // so nothing from a previous layout carries over.
            this._rectangle = this._layoutRectangle.clone();
            this._filteredChildren = new List<ITreeMapPointView>();
            this._headerHeight = 0;
            this._showHeaderResult = false;
            var showHeader = this._plotView._getTreeMapPlotDefinition()._getHeaderPolicy()._getHeaderVisible();
            this._isVisibleResult = null;

            // With no area or a hidden parent, every child still gets a zero rectangle and is laid
            // out, so each descendant resets its own results too.
            if (this._layoutRectangle.width <= 0 || this._layoutRectangle.height <= 0
                || (this._parentPointView != null && !this._parentPointView._isVisible()))
            {
                foreach (var item in this._children)
                {
                    var child = item as ITreeMapPointView;
                    child._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    child._layout(render, context);
                }
                return;
            }

            if (this._children.Count <= 0)
            {
                return;
            }

            var rect = this._layoutRectangle.clone();
            // Example: a label 12 high gives an 18 high header; in a layout rectangle 100 high the
            // children get top+18 and height 82, and the header shows because 18 <= 100.
            if (showHeader && this._headerLabelView != null)
            {
                var layoutRect = this._layoutRectangle;
                var size = this._headerLabelView._measureSize(render, layoutRect.width);
                this._headerHeight = size.height * 1.5;
                this._showHeaderResult = this._headerHeight <= layoutRect.height;
                rect = DrawingFactory.buildRectangle(layoutRect.left, layoutRect.top + this._headerHeight, layoutRect.width, layoutRect.height - this._headerHeight);
            }

            // Written as a negated comparison so NaN heights also take this branch; a header
            // taller than the layout rectangle leaves a negative height and lands here.
            if (!(rect.height > 0))
            {
                foreach (var item in this._children)
                {
                    var child = item as ITreeMapPointView;
                    child._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    child._layout(render, context);
                }
                return;
            }

            var layoutPolicy = this._owner._getPointViewLayoutPolicy();
            var visibilityPolicy = this._owner._getPointVisibilityPolicy();
            var sum = 0d;
            // Sorts a sliced copy, leaving _children in its order, by descending layout value; the
            // strip algorithm measures each strip's aspect ratio on its first and largest item.
            var sortedChildren = ArrayExtension.sort<IHierarchicalPointView>(ArrayExtension.slice<IHierarchicalPointView>(this._children),
                (a, b) => layoutPolicy._getLayoutVisualValue(b) - layoutPolicy._getLayoutVisualValue(a));
            foreach (var item in sortedChildren)
            {
                var child = item as ITreeMapPointView;
                // Rejected children get a zero rectangle and their own layout pass; accepted ones
                // add their value to the total used to scale areas.
                if (visibilityPolicy._shouldVisible(child) && !layoutPolicy._shouldFilter(child))
                {
                    this._filteredChildren.push(child);
                    sum += layoutPolicy._getLayoutVisualValue(child);
                    continue;
                }
                child._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                child._layout(render, context);
            }

            if (this._filteredChildren.Count > 0)
            {
                this._createAndLayoutChildren(render, context, rect, sum, this._filteredChildren, layoutPolicy);
            }
            else
            {
                // With no child to lay out, the header is not shown even if it fit.
                this._showHeaderResult = false;
            }
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            return this._adornerLocationsBuilder._buildAdornerLocations(this);
        }

        /// <summary>
        /// Builds one strip starting at index n. The caller passes area per unit value as sum. When
        /// rect is wider than tall, the strip is a column at the left, items stacked top to bottom;
        /// otherwise a row at the top, items left to right. Items are added while the first item's
        /// aspect ratio moves closer to 1.
        /// </summary>
        private List<IRectangle> _calculateRectanglesByRatio(IRectangle rect, double sum, int n, List<ITreeMapPointView> data, IHierarchicalPointViewLayoutPolicy filter)
        {
            var arr = new List<IRectangle>();
            var currentSum = 0d;
            var ratio = 0d;
            var horizontal = rect.height < rect.width;

            // Example: rect (0,0,6,4), values 6,6,4,4,2,2, one unit of area per value. One item
            // gives a 1.5x4 column (ratio 2.67); two give width 3 and first height 2 (ratio 1.5,
            // kept); three give width 4 and height 1.5 (ratio 2.67, stop). The result is 3x2 boxes
            // at (0,0) and (0,2).
            for (var i = n; i < data.Count; i++)
            {
                currentSum += filter._getLayoutVisualValue(data[i]);
                double newWidth, newHeight;
                if (horizontal)
                {
                    newWidth = currentSum * sum / rect.height;
                    newHeight = filter._getLayoutVisualValue(data[n]) * sum / newWidth;
                }
                else
                {
                    newHeight = currentSum * sum / rect.width;
                    newWidth = filter._getLayoutVisualValue(data[n]) * sum / newHeight;
                }

                // Ratio of the longer side to the shorter, so it is 1 for a square and grows as
                // the box stretches.
                var currentRatio = newHeight > newWidth ? newHeight / newWidth : newWidth / newHeight;
                // The first item is always accepted, since ratio starts at 0; after that, a
                // candidate that is not closer to square, NaN included, ends the strip.
                if (ratio != 0 && !(System.Math.Abs(currentRatio - 1) < System.Math.Abs(ratio - 1)))
                {
                    break;
                }
                ratio = currentRatio;
                // Clears the previous, smaller strip before rebuilding it with one more item.
                arr.setLength(0);

                for (var j = n; j <= i; j++)
                {
                    IRectangle currentRect;
                    if (horizontal)
                    {
                        var itemHeight = filter._getLayoutVisualValue(data[j]) * sum / newWidth;
                        // The first box sits at the strip's corner; each next box starts at the
                        // bottom of the previous one.
                        currentRect = j == n ? DrawingFactory.buildRectangle(rect.left, rect.top, newWidth, newHeight) : DrawingFactory.buildRectangle(arr[j - n - 1].left, arr[j - n - 1].bottom, newWidth, itemHeight);
                    }
                    else
                    {
                        var itemWidth = filter._getLayoutVisualValue(data[j]) * sum / newHeight;
                        // In the vertical case each next box starts at the right edge of the
                        // previous one.
                        currentRect = j == n ? DrawingFactory.buildRectangle(rect.left, rect.top, newWidth, newHeight) : DrawingFactory.buildRectangle(arr[j - n - 1].right, arr[j - n - 1].top, itemWidth, newHeight);
                    }
                    arr.push(currentRect);
                }
            }

            return arr;
        }

        private IRectangle _calculateHeaderRectangle(IRectangle rect)
        {
            var resultRect = rect.clone();
            // Scales the stored header height by the drawn-to-layout height ratio, e.g. 18 of a
            // 100 high layout becomes 36 in a 200 high drawn rectangle; zero layout height gives
            // 0.
            resultRect.height = this._layoutRectangle.height == 0 ? 0 : this._headerHeight * resultRect.height / this._layoutRectangle.height;
            return resultRect;
        }
        
        private void _createAndLayoutChildren(IRender render, IRenderContext context, IRectangle rect, double sum, List<ITreeMapPointView> filteredChildren, IHierarchicalPointViewLayoutPolicy filter)
        {
            // Each pass places one strip, lays out its children recursively and removes the strip
            // from the remaining area. It stops when every filtered child is placed or nothing is
            // left; children not reached get no rectangle here.
            var layoutRect = rect.clone();
            // Area of the content rectangle per unit of layout value, so each child's area is
            // proportional to its value.
            var areaPerValue = layoutRect.width * layoutRect.height / sum;
            var i = 0;

            while (i < filteredChildren.Count && !_RectangleUtility._isEmpty(layoutRect))
            {
                var result = this._calculateRectanglesByRatio(layoutRect, areaPerValue, i, filteredChildren, filter);
                foreach (var item in result)
                {
                    // Spacing is computed against the full content rectangle, not the remaining
                    // area.
                    var childRect = this._calculatePointRect(item, rect);
                    filteredChildren[i]._setLayoutRectangle(childRect);
                    filteredChildren[i]._layout(render, context);
                    i++;
                }
                // In the earlier example the 3x4 column leaves (3,0,3,4), which is taller than
                // wide, so the next strip is a row along its top.
                var union = _RectangleUtility._unionOfRectangles(result.toArray());
                layoutRect = this._excludeRectangle(union, layoutRect);
            }
        }

        private IRectangle _excludeRectangle(IRectangle exclude, IRectangle with)
        {
            var result = default(IRectangle);
            // A strip spanning the remaining width, within the fp.e tolerance, is a row, so the
            // rest lies below it; otherwise it is a column and the rest lies to its right.
            if (System.Math.Abs(exclude.width - with.width) <= DrawingUtility.fp.e)
            {
                result = DrawingFactory.buildRectangle(exclude.left, exclude.bottom, exclude.width, with.bottom - exclude.bottom);
            }
            else
            {
                result = DrawingFactory.buildRectangle(exclude.right, exclude.top, with.right-exclude.right, exclude.height);
            }
            return result;
        }

        private IRectangle _calculatePointRect(IRectangle result, IRectangle rect)
        {
            // Without a spacing policy the strip box is used as is.
            var spacePolicy = (this._getPlotView() as ITreeMapPlotView)._getPointSpacePolicy();
            if (spacePolicy != null)
            {
                return spacePolicy._calcTreeMapPointLayoutRectangleWithSpace(result, rect);
            }
            else
            {
                return result;
            }
        }

        private string _getLeftTopLabel()
        {
            if (this._leftTopLabel == null)
            {
                // Taken from the data label content; no content caches "".
                var labelContent = this._createDataLabelContent();
                if (labelContent != null)
                {
                    this._leftTopLabel = labelContent.text;
                }
                else
                {
                    this._leftTopLabel = "";
                }
            }
            return this._leftTopLabel;
        }
        private void _preDrawView(IRenderContext context)
        {
            //dealLabelViewWithHover
            if (this._isHover() && this._headerLabelView != null && this._children.Count > 0)
            {
                context._hovered = true;
            }
        }

        private void _postDrawView(IRenderContext context)
        {
            //dealLabelViewWithHover
            if (this._headerLabelView != null && this._children.Count > 0)
            {
                context._hovered = false;
            }
        }

        private IStyle _getTreeMapPointViewStyle(IRenderContext context, bool applyExternalStyle = true)
        {
            // The external style is layered over the computed selection or hover style when
            // requested.
            var style = this._calculateStyle(context);
            if (applyExternalStyle)
            {
                _StyleUtility._applyAllStyle(style, this._externalStyle);
            }

            return style;
        }


        public ITreeMapPointView _getParentPointView()
        {
            return this._parentPointView;
        }

        public IRectangle _getLayoutRectangle()
        {
            return this._layoutRectangle;
        }

        public void _setLayoutRectangle(IRectangle value)
        {
            this._layoutRectangle = value;
            // Both rectangle setters notify _afterShapeChanged.
            this._afterShapeChanged();
        }

        public bool _showHeader()
        {
            return this._showHeaderResult;
        }

        public bool _isSelfOrParentSelected()
        {
            // Walks up the parent chain; any selected ancestor counts.
            if (this._isSelected())
            {
                return true;
            }

            if (this._parentPointView != null)
            {
                return this._parentPointView._isSelfOrParentSelected();
            }
            return false;
        }

        public IRectangle _calculateContentRectangle()
        {
            // Layout rectangle minus the header strip, matching the area _layoutContent gives
            // children when a header is measured.
            var rect = this._layoutRectangle;
            var headerHeight = this._headerHeight;
            return DrawingFactory.buildRectangle(rect.left, rect.top + headerHeight, rect.width, rect.height - headerHeight);
        }

        public IRectangle _getRectangle()
        {
            return this._rectangle;
        }

        public void _setRectangle(IRectangle value)
        {
            this._rectangle = value;
            this._afterShapeChanged();
        }

        public override void _afterApplyConditionFormattingRules()
        {
            // Rebuilt after conditional formatting rules run; layout reads it to decide whether to
            // reserve a header.
            this._headerLabelView = this._createLabelView();
        }

        public override bool _isVisible()
        {
            // Hidden as soon as any ancestor is hidden, then the view's own check, then the base
            // rule.
            if (this._parentPointView != null)
            {
                if (!this._parentPointView._isVisible())
                {
                    return false;
                }
            }

            if (!this._checkVisibility())
            {
                return false;
            }
            return base._isVisible();
        }



        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only views on the queried z level are tested.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            if (!this._displayablePipe.contains(point))
            {
                return null;
            }

            // Children are tried first in _children order and the first non-null result wins.
            foreach (var child in this._children)
            {
                var result = child._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            var pointHitTestResult = this._createPointHitTestResult(point, null);

            // A prediction that rejects this view's result makes the test miss.
            if (prediction != null)
            {
                if (prediction != null && !prediction.predicate(pointHitTestResult))
                {
                    return null;
                }
            }


            return pointHitTestResult;
        }

        public override IDataLabelModel dataLabel
        {
            // Null when there is no header label or it does not implement IDataLabelModel.
            get { return this._headerLabelView as IDataLabelModel; }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "displayable")
            {
                return this._displayablePipe;
            }
            return base.queryInterface(name);
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            // Uses the drawn rectangle, so containment follows any rescaling by _scaleByParent.
            return this._rectangle.contains(point);
        }
    }
}
