/*
 * Lays out one tree-map node and its descendants inside the node's rectangle using a squarified
 * algorithm, then draws them recursively. _layoutContent runs once per layout pass: it resets the
 * per-pass state, takes a header strip off the top when a label view exists, and sorts the
 * children by layout value from largest to smallest. It also filters the children through the
 * owner's visibility and layout policies and passes the rest to _layoutSquarified, which fills the
 * space one strip at a time using _squarifyRow. Each node keeps two rectangles: the layout
 * rectangle its parent assigns, and a render rectangle that starts as a copy of it and is remapped
 * by _scaleByParent at draw time. Drawing and containment go through a DisplayablePipeLine that
 * _drawView flushes, and hit testing tries children before the node itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public partial class _TreeMapPointView : _BaseHierarchicalPointView<ITreeMapPlotView, ITreeMapPointView>, ITreeMapPointView, IDisplayable
    {
        /// <summary>
        /// Built over this view in the constructor; _drawView flushes it, _hitTest uses its
        /// containment check, and queryInterface returns it for "__pipeline".
        /// </summary>
        private readonly DisplayablePipeLine _displayablePipeLine;
        private readonly IRectangleViewAdornerLocationListBuilderCallback _adornerBuilderCallback =
            _RectangleViewAdornerLocationListBuilderCallback._getDefaultBuilderCallback();
        private bool? _showHeaderCache = null; // 保存ShowHeader的结果
        /// <summary>
        /// Lazy cache for _getLabelText: null means not computed yet, and an empty string records
        /// that no label content exists so it is not looked up again.
        /// </summary>
        private string _dataLabelText = null;
        /// <summary>
        /// Created in _afterApplyConditionFormattingRules only when the label text is non-empty; a
        /// node with children reserves and draws a header only when this is set.
        /// </summary>
        private ITreeMapLabelView _treeMapLabelView = null; // 数据标签
        /// <summary>
        /// Reset to a copy of the layout rectangle at the start of each layout pass; shape,
        /// containment and the draw-size check all read this one.
        /// </summary>
        private IRectangle _renderRect = DrawingFactory.buildRectangle(0, 0, 0, 0); // 渲染矩形
        /// <summary>
        /// Assigned by the parent; a zero-size rectangle is what hidden, filtered or unplaceable
        /// children receive.
        /// </summary>
        private IRectangle _layoutRect = DrawingFactory.buildRectangle(0, 0, 0, 0); // 布局矩形
        /// <summary>
        /// Rebuilt every layout pass with the visible, unfiltered children in descending
        /// layout-value order; only these are drawn.
        /// </summary>
        private List<ITreeMapPointView> _laidOutChildren = new List<ITreeMapPointView>(); // 参与布局的子节点
        /// <summary>
        /// Header height in layout coordinates; _getHeaderRectangle rescales it to whatever
        /// rectangle is being drawn.
        /// </summary>
        private double _headerHeight = 0;
        /// <summary>
        /// Set only when the header strip fits the layout height, and cleared again if no child
        /// survives filtering.
        /// </summary>
        private bool _headerVisible = false; // 是否显示Header
        public _TreeMapPointView(ITreeMapPlotView plotView, ITreeMapPointView parentPointView, IBaseHierarchicalPointData data, IPointStyleBuilder pointStyleBuilder) :
            base(plotView, parentPointView, data, pointStyleBuilder)
        {
            this._displayablePipeLine = new DisplayablePipeLine(this);
        }

        #region ITreeMapPointView

        public override IShape _shape()
        {
            // Built from the render rectangle, so the shape follows any rescaling done by
            // _scaleByParent.
            return _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_renderRect);
        }

        public ITreeMapPointView _clone()
        {
            // The clone has no parent and no style builder; it carries over only the render
            // rectangle (cloned) and the visibility flag.
            var point = new _TreeMapPointView(_owner, null, _data, null);
            point._setRectangle(_renderRect.clone());
            point._visible = _visible;
            return point;
        }

        #endregion

        public override List<IPoint> _getAdornerLocations()
        {
            return _createAdornerLocations();
        }

        public void _draw(IRender render, IRenderContext context)
        {
            // Context flags set here must be undone by _restoreContext after drawing, which is why
            // the two calls bracket the body.
            this._updateContext(context);

            ITreeMapPlotView owner = _owner;
            // 如果自己不是用户hover的节点，则先根据父节点缩放矩形，再继续渲染
            if (!_isHover())
            {
                // A hovered node keeps its current render rectangle; any other node with a parent
                // is remapped from its parent's rectangles, but only once the owner reports a root
                // tree-map point view.
                if (owner._getRootTreeMapPointView() != null && _parentPointView != null)
                {
                    _scaleByParent();
                }
            }

            // Draws using the render rectangle, which may have just been remapped.
            _drawInternal(render, context, this._getRectangle()); // 渲染自己的矩形区域和下属节点

            this._restoreContext(context);
        }

        public void _drawInternal(IRender render, IRenderContext context, IRectangle rect, bool applyExternalStyle = true)
        {
            if (!_isVisible())
            {
                return;
            }

            // The size guard looks at the render rectangle, not at the rect argument being drawn.
            if (_renderRect.width <= 0 || _renderRect.height <= 0)
            {
                return;
            }

            // 当没有参与布局的孩子节点时
            if (this._laidOutChildren.Count <= 0 && _parentPointView != null)
            {
                // A node with a parent and no laid-out children is drawn as a leaf: a rectangle in
                // its own style plus the label inside it. A root with no laid-out children falls
                // through and draws nothing of its own.
                IStyle style = this._calculatePointStyle(context, applyExternalStyle);
                _StyleUtility._applyAllStyle(render, style);
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                if (_treeMapLabelView != null)
                {
                    _treeMapLabelView.renderByPointRect(render, rect, style);
                }
                return;
            }

            // 显示Header时，先绘制背景和Header区域
            if (_treeMapLabelView != null && this._children.Count > 0 && _headerVisible)
            {
                // Reaching here means the node is the root or has laid-out children. It fills the
                // whole rectangle with a fixed background colour, then draws the header strip and
                // its label on top.
                IRectangle headerRect;
                IStyle style = this._calculatePointStyle(context, applyExternalStyle);
                render.beginTransform();
                render.fill = new _CssColor("#d0eaf2");
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                render.restoreTransform();

                render.beginTransform();
                headerRect = this._getHeaderRectangle(rect);
                // The stroke is set before the point style is applied, so the style can override
                // it.
                render.stroke = new _CssColor("#d0eaf2");
                _StyleUtility._applyAllStyle(render, style);
                render.drawRect(headerRect.left, headerRect.top, headerRect.width, headerRect.height, null, null);
                render.restoreTransform();

                _treeMapLabelView.renderByHeaderRect(render, headerRect, style);
            }

            // 渲染参与布局的子节点
            foreach (var child in this._laidOutChildren)
            {
                // Children are drawn after the background and header, so they paint over them.
                child._render(render, context);
            }
        }

        public bool _contains(IPoint point)
        {
            // Both overloads test against the render rectangle, so hit areas follow the scaled
            // geometry.
            return _renderRect.contains(point);
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return _renderRect.contains(point);
        }

        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// Maps this node's layout rectangle from the parent's layout space into the parent's
        /// render space. Example: parent layout (0,0,100,100), parent render (0,0,200,50), own
        /// layout (50,20,10,10) gives width 10*200/100=20, height 10*50/100=5, top 20*50/100=10 and
        /// left 50*200/100=100, i.e. (100,10,20,5).
        /// </summary>
        public void _scaleByParent()
        {
            IRectangle parentRect = _parentPointView._getLayoutRectangle();
            IRectangle rect = _parentPointView._getRectangle();
            double left = double.NaN, top = double.NaN, width = double.NaN, height = double.NaN;

            width = this._layoutRect.width * rect.width / parentRect.width;
            height = this._layoutRect.height * rect.height / parentRect.height;
            top = (this._layoutRect.top - parentRect.top) * rect.height / parentRect.height + rect.top;
            left = (this._layoutRect.left - parentRect.left) * rect.width / parentRect.width + rect.left;
            // If the division gives NaN, for example a zero-width own layout over a zero-width
            // parent layout, the previous render rectangle is kept.
            if (!double.IsNaN(width) && !double.IsNaN(height))
            {
                this._renderRect = DrawingFactory.buildRectangle(left, top, width, height);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_data._root() == null)
            {
                return;
            }
            // 当前Option对象隐藏或通过Option配置隐藏
            if (!_isVisible())
            {
                return;
            }

            // When the context is flagged as ignored, selected, hovered and floated nodes are not
            // drawn in this pass.
            if (context._ignored && (_isSelected() || _isHover() || _floated))
            {
                return;
            }

            render.beginTransform();
            // The pipeline is flushed inside its own transform scope.
            _displayablePipeLine._flush(render, context);
            render.restoreTransform();
        }

        protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
        {
            // Below depth 1, data without a key gets no child view; returning null tells the base
            // class there is none.
            if (dataModel._depth() > 1 && dataModel.key == null)
            {
                return null;
            }
            return new _TreeMapPointView(_owner, this, dataModel, null);
        }

        protected ITreeMapLabelView _createLabelView()
        {
            // Empty or missing text yields no label view, which also disables the header for this
            // node.
            string labelText = this._getLabelText();
            if (labelText != null && labelText != "")
            {
                return new _TreeMapLabelView(this, labelText);
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Copying the layout rectangle here discards any scaling from an earlier draw.
            this._renderRect = _layoutRect.clone();

            this._showHeaderCache = null;
            this._laidOutChildren = new List<ITreeMapPointView>();
            this._headerHeight = 0;
            this._headerVisible = false;
            // For a zero-size node or one whose parent is hidden, every child gets a zero
            // rectangle and still runs its layout, so the whole subtree is reset recursively.
            if (this._layoutRect.width <= 0 || this._layoutRect.height <= 0 || (_parentPointView != null && !_parentPointView._isVisible()))
            {
                foreach (ITreeMapPointView child in _children)
                {
                    child._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    child._layout(render, context);
                }
                return;
            }

            // Leaf nodes have nothing more to place.
            if (_children.Count <= 0)
            {
                return;
            }

            IRectangle accessibleRect = _layoutRect.clone();
            if (this._treeMapLabelView != null)
            {
                var rect = _layoutRect;
                var childTextSize = _treeMapLabelView._measureSize(render, rect.width);
                // The header takes 0.45 of the measured label height. Example: a label 40 high
                // gives an 18-high header; in a 15-high node the header is hidden, but the content
                // height becomes 15-18=-3, so the next check zeroes all children.
                this._headerHeight = childTextSize.height * (double)0.45;
                this._headerVisible = this._headerHeight <= rect.height;
                accessibleRect = DrawingFactory.buildRectangle(rect.left, rect.top + this._headerHeight, rect.width, rect.height - this._headerHeight);
            }

            // Written as not-greater-than-zero so that NaN heights also take this branch.
            if (!(accessibleRect.height > 0))
            {
                foreach (ITreeMapPointView child in _children)
                {
                    child._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                    child._layout(render, context);
                }
                return;
            }

            var layoutPolicy = this._owner._getPointViewLayoutPolicy();
            var pointVisibilityPolicy = this._owner._getPointVisibilityPolicy();
            double totalValue = 0;
            // Sorts a sliced list, so _children keeps its order; the comparator b minus a puts the
            // largest values first, which the squarified rows expect.
            var list = ArrayExtension.sort<IHierarchicalPointView>(ArrayExtension.slice<IHierarchicalPointView>(this._children), (ia, ib) => layoutPolicy._getLayoutVisualValue(ib) - layoutPolicy._getLayoutVisualValue(ia));
            foreach (IHierarchicalPointView item in list)
            {
                ITreeMapPointView pointView = item as ITreeMapPointView;
                // Children that are invisible or filtered out get a zero rectangle and are laid
                // out anyway, so their own subtrees collapse too.
                if (pointVisibilityPolicy._shouldVisible(pointView) && !layoutPolicy._shouldFilter(pointView))
                {
                    ArrayExtension.push(this._laidOutChildren, pointView);
                    totalValue += layoutPolicy._getLayoutVisualValue(pointView);
                    continue;
                }

                pointView._setLayoutRectangle(DrawingFactory.buildRectangle(0, 0, 0, 0));
                pointView._layout(render, context);
            }

            // With nothing to place, the header is dropped and _drawInternal treats a non-root
            // node as a leaf.
            if (this._laidOutChildren.Count <= 0)
            {
                _headerVisible = false;
                return;
            }

            // totalValue sums only the accepted children, so their areas fill the whole content
            // rectangle.
            this._layoutSquarified(render, context, accessibleRect, totalValue, this._laidOutChildren, layoutPolicy);
        }
        protected override List<IPoint> _createAdornerLocations()
        {
            return _adornerBuilderCallback._buildAdornerLocations(this);
        }

        #region 切割图片

        /// <summary>
        /// Builds one strip starting at startIndex, adding children while the first child's aspect
        /// ratio moves closer to 1, and returns the rectangles of the last accepted strip. Example:
        /// a 100x50 rect with areaPerValue 1 and values 3000 and 2000 gives first 60x50 (ratio
        /// 1.2), then 100x30 (about 3.33), so the strip stops at one rectangle (0,0,60,50).
        /// </summary>
        private List<IRectangle> _squarifyRow(IRectangle rect, double areaPerValue, int startIndex, List<ITreeMapPointView> pointViews, IHierarchicalPointViewLayoutPolicy layoutPolicy)
        {
            List<IRectangle> ret = new List<IRectangle>();
            double sum = 0; // 数值之和

            double width = 0; // 长度
            double height = 0; // 高度

            double rate = 0; //比例

            for (int i = startIndex; i < pointViews.Count; i += 1)
            {
                sum += layoutPolicy._getLayoutVisualValue(pointViews[i]);

                // 如果父节点的宽大于高，则按列排列
                bool vertical = rect.height < rect.width;
                // When the space is wider than tall, the strip is a column on the left edge with
                // its items stacked downward; otherwise it is a row along the top with items
                // placed left to right.
                if (vertical)
                {
                    width = (sum * areaPerValue) / rect.height;
                    height = (layoutPolicy._getLayoutVisualValue(pointViews[startIndex]) * areaPerValue) / width;
                }
                else
                {
                    height = (sum * areaPerValue) / rect.width;
                    width = (layoutPolicy._getLayoutVisualValue(pointViews[startIndex]) * areaPerValue) / height;
                }

                // The ratio is always at least 1, so comparing distance from 1 amounts to
                // comparing the ratios. The first pass (rate 0) is always accepted, so at least
                // one rectangle is returned while startIndex is in range.
                double newRate = height > width ? height / width : width / height;
                if (rate != 0 && !(GrapeCity.DataVisualization.TypeScript.Math.abs(newRate - 1) < GrapeCity.DataVisualization.TypeScript.Math.abs(rate - 1)))
                {
                    break;
                }
                rate = newRate;

                // The strip thickness changes with every added child, so the rectangles are
                // rebuilt from scratch for each accepted count.
                ArrayExtension.setLength(ret, 0);

                for (int j = startIndex; j <= i; j += 1)
                {
                    IRectangle rectangle;
                    if (j == startIndex)
                    {
                        rectangle = DrawingFactory.buildRectangle(rect.left, rect.top, width, height);
                    }
                    else if (vertical)
                    {
                        double itemHeight = (layoutPolicy._getLayoutVisualValue(pointViews[j]) * areaPerValue) / width;
                        // Each later item sits below the previous one; its height is its area
                        // divided by the column width.
                        rectangle = DrawingFactory.buildRectangle(ret[j - startIndex - 1].left, ret[j - startIndex - 1].bottom, width, itemHeight);
                    }
                    else
                    {
                        double itemWidth = (layoutPolicy._getLayoutVisualValue(pointViews[j]) * areaPerValue) / height;
                        rectangle = DrawingFactory.buildRectangle(ret[j - startIndex - 1].right, ret[j - startIndex - 1].top, itemWidth, height);
                    }
                    ArrayExtension.push(ret, rectangle);
                }
            }
            return ret;
        }

        private IRectangle _getHeaderRectangle(IRectangle rect)
        {
            var shape = rect.clone();
            // Scales the header height by the ratio of the drawn height to the layout height.
            // Example: header 18, layout height 100, drawn height 50 gives a 9-high header; a zero
            // layout height gives 0.
            shape.height = _layoutRect.height == 0 ? 0 : _headerHeight * shape.height / _layoutRect.height;
            return shape;
        }

        private void _layoutSquarified(IRender render, IRenderContext context, IRectangle rect, double totalValue, List<ITreeMapPointView> pointViews, IHierarchicalPointViewLayoutPolicy layoutPolicy)
        {
            IRectangle remainingRect = rect.clone();
            // Area per unit of value. Example: a 100x50 rectangle with a total of 5000 gives 1.
            double target = remainingRect.width * remainingRect.height / totalValue; // 单位数值对应的面积
            int childIndex = 0; // 对应当前布局的节点

            // 表示还有剩余矩形区域就继续循环
            while (childIndex < pointViews.Count && !_RectangleUtility._isEmpty(remainingRect))
            {
                // Each strip is placed and its children laid out right away, so the layout
                // recurses depth-first before the next strip is computed.
                var rowRects = this._squarifyRow(remainingRect, target, childIndex, pointViews, layoutPolicy);
                foreach (var item in rowRects)
                {
                    // Spacing is applied against the whole content rectangle, not the shrinking
                    // remainder.
                    pointViews[childIndex]._setLayoutRectangle(this._applyPointSpace(item, rect));
                    pointViews[childIndex]._layout(render, context);
                    childIndex += 1;
                }
                // The remainder is cut using the strip's rectangles before spacing is applied.
                remainingRect = this._getRemainingRectangle(_RectangleUtility._unionOfRectangles(rowRects.ToArray()), remainingRect); // 剩余的矩形区域
            }
        }

        private IRectangle _getRemainingRectangle(IRectangle usedRect, IRectangle availableRect)
        {
            // A strip that spans the available width (within 2.5) was a top row, so the rest lies
            // below it; otherwise it was a left column and the rest lies to its right. Example:
            // available (0,0,100,50) and used (0,0,60,50) give (60,0,40,50).
            if (GrapeCity.DataVisualization.TypeScript.Math.abs(usedRect.width - availableRect.width) <= 2.5)
            {
                return DrawingFactory.buildRectangle(usedRect.left, usedRect.bottom, usedRect.width, availableRect.bottom - usedRect.bottom);
            }
            return DrawingFactory.buildRectangle(usedRect.right, usedRect.top, availableRect.right - usedRect.right, usedRect.height);
        }

        private IRectangle _applyPointSpace(IRectangle rect, IRectangle containerRect)
        {
            // Without a point-space policy, rectangles are used without any gaps.
            var policy = (_getPlotView() as ITreeMapPlotView)._getPointSpacePolicy();
            if (policy != null)
            {
                return policy._calcTreeMapPointLayoutRectangleWithSpace(rect, containerRect);
            }
            return rect;
        }

        #endregion

        private string _getLabelText()
        {
            if (this._dataLabelText == null)
            {
                var content = this._createDataLabelContent();
                if (content != null)
                {
                    this._dataLabelText = content.text;
                }
                else
                {
                    this._dataLabelText = "";
                }
            }
            return this._dataLabelText;
        }

        private void _updateContext(IRenderContext context)
        {
            // The hovered flag is raised only for a hovered node that has a label and children,
            // meaning its header is in play.
            if (this._isHover())
            {
                if (this._treeMapLabelView != null && this._children.Count > 0)
                {
                    context._hovered = true;
                }
            }
            // Selection spreads downward: once a selected node sets the flag, nodes drawn while it
            // is still set also see it.
            if (context.hasSelectionInPlotArea && (this._isSelected() || context.selected))
            {
                context.selected = true;
            }
        }

        private void _restoreContext(IRenderContext context)
        {
            // The hovered flag is cleared for any node with a label and children, whether or not
            // it set the flag. The selected flag is cleared only by a selected node, so a flag
            // raised elsewhere is left alone.
            if (this._treeMapLabelView != null && this._children.Count > 0)
            {
                context._hovered = false;
            }
            if (this._isSelected())
            {
                context.selected = false;
            }
        }

        private IStyle _calculatePointStyle(IRenderContext context, bool applyExternalStyle = true)
        {
            var style = this._calculateStyle(context);
            if (applyExternalStyle)
            {
                // The external style is merged over the computed style only when the caller asks
                // for it.
                _StyleUtility._applyAllStyle(style, this._externalStyle);
            }
            return style;
        }

        #region implementation of interface ITreeMapPointView

        public ITreeMapPointView _getParentPointView()
        {
            return this._parentPointView;
        }
        public bool _isSelfOrParentSelected()
        {
            // Walks up the ancestors and returns true at the first selected one.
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
        public IRectangle _getLayoutRectangle()
        {
            return _layoutRect;
        }
        public void _setLayoutRectangle(IRectangle value)
        {
            _layoutRect = value;
            // Both rectangle setters notify through _afterShapeChanged so that dependent state can
            // refresh.
            this._afterShapeChanged();
        }

        public bool _showHeader()
        {
            return _headerVisible;
        }

        public IRectangle _calculateContentRectangle()
        {
            var rect = _layoutRect;
            var titleHeight = _headerHeight;
            // The layout rectangle minus the header strip; with a zero header height it is the
            // whole layout rectangle.
            return DrawingFactory.buildRectangle(rect.left, rect.top + titleHeight, rect.width, rect.height - titleHeight);
        }

        public IRectangle _getRectangle()
        {
            return _renderRect;
        }

        public void _setRectangle(IRectangle value)
        {
            _renderRect = value;
            this._afterShapeChanged();
        }

        #endregion

        public override void _afterApplyConditionFormattingRules()
        {
            // Rebuilt after conditional formatting, but the label text comes from the
            // _dataLabelText cache.
            this._treeMapLabelView = this._createLabelView();
        }

        public override bool _isVisible()
        {
            // Visibility is inherited: a hidden ancestor hides this node before the policy or the
            // base class is consulted.
            if (this._parentPointView != null && this._parentPointView._isVisible() == false)
            {
                return false;
            }

            if (!this._owner._getPointVisibilityPolicy()._shouldVisible(this))
            {
                return false;
            }

            return base._isVisible();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only nodes on the z-level being tested take part.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            if (!_displayablePipeLine.contains(point))
            {
                return null;
            }

            // All children are tried, including ones not laid out, and the first non-null result
            // wins, so the deepest matching node is reported ahead of its ancestors.
            foreach (IHierarchicalPointView item in this._children)
            {
                var ret = item._hitTest(point, currentZLevel, prediction);
                if (ret != null)
                {
                    return ret;
                }
            }

            var result = new HitTestResult(point, this, this, ElementType.DataPoint, null);
            // The prediction can reject this node, and a rejected node returns null instead of a
            // result.
            if (prediction != null && prediction.predicate(result)==false)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Null when the node has no label view.
        /// </summary>
        public override IDataLabelModel dataLabel => this._treeMapLabelView as IDataLabelModel;

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "__pipeline")
            {
                return this._displayablePipeLine;
            }
            return base.queryInterface(name);
        }
    }
}
