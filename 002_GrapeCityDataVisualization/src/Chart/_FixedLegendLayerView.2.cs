/*
 * Arranges legends along the four edges of a plot area and carves their space out of the given
 * rectangle. The constructor builds one list view per side, left, right, top and bottom. With the
 * default builders a side stays null when no legend has that position, and every method skips null
 * sides. _layout places each side and returns the rectangle left over, and render and hit test
 * rely on the positions it sets. Rendering and disposal go through the sides in construction
 * order, and hit testing goes in reverse.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FixedLegendLayerView : _BaseView<IPlotAreaView>, ILegendLayerView, IView, IQueryInterface, IDisposable
    {
        /// <summary>
        /// Null when this side has no legends; the other three side fields follow the same rule.
        /// </summary>
        private readonly ILegendListView _left2;
        private readonly ILegendListView _right;
        private readonly ILegendListView _top;
        private readonly ILegendListView _bottom;
        public _FixedLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews, ILegendListViewBuilder leftLegendListViewBuilder = null, ILegendListViewBuilder rightLegendListViewBuilder = null, ILegendListViewBuilder topLegendListViewBuilder = null, ILegendListViewBuilder bottomLegendListViewBuilder = null) : base(plotAreaView)
        {
            // A caller-supplied builder replaces the default one for that side; each builder
            // receives this view as the owning legend layer and the full, unfiltered legend list.
            _left2 = ((leftLegendListViewBuilder == null) ? new _FixedLegendListViewBuilder(LegendPosition.Left) : leftLegendListViewBuilder)._buildLegendListView(this, legendViews);
            _right = ((rightLegendListViewBuilder == null) ? new _FixedLegendListViewBuilder(LegendPosition.Right) : rightLegendListViewBuilder)._buildLegendListView(this, legendViews);
            _top = ((topLegendListViewBuilder == null) ? new _FixedLegendListViewBuilder(LegendPosition.Top) : topLegendListViewBuilder)._buildLegendListView(this, legendViews);
            _bottom = ((bottomLegendListViewBuilder == null) ? new _FixedLegendListViewBuilder(LegendPosition.Bottom) : bottomLegendListViewBuilder)._buildLegendListView(this, legendViews);
        }
        /// <summary>
        /// Concatenates the legends of each present side in the order left, right, top, bottom, so
        /// the result can differ from the order of the list given to the constructor.
        /// </summary>
        public virtual List<ILegendView> _getLegendViews()
        {
            var views = new List<ILegendView>();
            if (_left2 != null)
            {
                ArrayExtension.push(views, ArrayExtension.toArray(_left2._legendViews()));
            }
            if (_right != null)
            {
                ArrayExtension.push(views, ArrayExtension.toArray(_right._legendViews()));
            }
            if (_top != null)
            {
                ArrayExtension.push(views, ArrayExtension.toArray(_top._legendViews()));
            }
            if (_bottom != null)
            {
                ArrayExtension.push(views, ArrayExtension.toArray(_bottom._legendViews()));
            }
            return views;
        }
        public virtual IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            {
                // Works on a copy so the caller's rectangle is left untouched.
                var rect = rectangle.clone();
                var view = _left2;
                if (view != null)
                {
                    view._layout(render, rect, context);
                    // Left and right are laid out first and get the full height, and top and
                    // bottom then span only the width between them. For an 800x600 area at 0,0
                    // with a left list 100 wide, a right list 80 wide, a top list 50 high and a
                    // bottom list 40 high, the rectangle becomes left 100 width 700, then width
                    // 620, then top 50 height 550, then height 510.
                    rect.left += view._getRectangle().width;
                    rect.width -= view._getRectangle().width;
                }
                var right = _right;
                if (right != null)
                {
                    right._layout(render, rect, context);
                    // Only the width shrinks, because the right list places itself against the
                    // right edge of the rectangle it was given.
                    rect.width -= right._getRectangle().width;
                }
                var top = _top;
                if (top != null)
                {
                    top._layout(render, rect, context);
                    rect.top += top._getRectangle().height;
                    rect.height -= top._getRectangle().height;
                }
                var bottom = _bottom;
                if (bottom != null)
                {
                    bottom._layout(render, rect, context);
                    // As with the right side, the bottom list sits at the bottom edge, so only the
                    // height shrinks.
                    rect.height -= bottom._getRectangle().height;
                }
                // What remains is the space not taken by any legend.
                return rect;
            }
        }
        public override void _render(IRender render, IRenderContext context)
        {
            // Draws only in the pass whose z level matches this view; in every other pass the
            // legends stay undrawn.
            if ((_zLevel != context._currentZLevel))
            {
                return;
            }
            if (_left2 != null)
            {
                _left2._render(render, context);
            }
            if (_right != null)
            {
                _right._render(render, context);
            }
            if (_top != null)
            {
                _top._render(render, context);
            }
            if (_bottom != null)
            {
                _bottom._render(render, context);
            }
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Hit testing runs in the reverse of rendering order, so the side drawn last is tried
            // first and the first non-null result wins.
            if ((_zLevel != currentZLevel))
            {
                return null;
            }
            {
                IHitTestResult result = null;
                if (_bottom != null)
                {
                    result = _bottom._hitTest(point, currentZLevel, prediction);
                    if (null != result)
                    {
                        return result;
                    }
                }
            }
            {
                IHitTestResult result1 = null;
                if (_top != null)
                {
                    result1 = _top._hitTest(point, currentZLevel, prediction);
                    if (null != result1)
                    {
                        return result1;
                    }
                }
            }
            {
                IHitTestResult result2 = null;
                if (_right != null)
                {
                    result2 = _right._hitTest(point, currentZLevel, prediction);
                    if (null != result2)
                    {
                        return result2;
                    }
                }
            }
            {
                IHitTestResult result3 = null;
                if (_left2 != null)
                {
                    result3 = _left2._hitTest(point, currentZLevel, prediction);
                    if (null != result3)
                    {
                        return result3;
                    }
                }
            }
            return null;
        }
        public override IQueryInterface queryInterface(string name)
        {
            return ("" == name) ? this : null;
        }
        /// <summary>
        /// The owner passed to the base constructor is the plot area view.
        /// </summary>
        public IPlotAreaView _getPlotAreaView()
        {
            return _owner;
        }
        /// <summary>
        /// Releases each present side list view.
        /// </summary>
        public virtual void dispose()
        {
            if (_left2 != null)
            {
                _left2.dispose();
            }
            if (_right != null)
            {
                _right.dispose();
            }
            if (_top != null)
            {
                _top.dispose();
            }
            if (_bottom != null)
            {
                _bottom.dispose();
            }
        }
    }
}
