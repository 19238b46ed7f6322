// Copies kept out of the build, moved unchanged from _FixedLegendLayerView.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend layer holding one legend list per side of the plot area. Layout and drawing visit the
    /// sides in the order left, right, top, bottom.
    /// </summary>
    public class _FixedLegendLayerView : _BaseView<IPlotAreaView>, ILegendLayerView
    {
        private readonly ILegendListView _leftLegendListView;
        private readonly ILegendListView _rightLegendListView;
        private readonly ILegendListView _topLegendListView;
        private readonly ILegendListView _bottomLegendListView;

        /// <summary>
        /// A missing builder is replaced by a fixed builder for that side, and every builder
        /// receives the same full legend list. A builder may return null; the methods below skip
        /// null list views.
        /// </summary>
        public _FixedLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews, ILegendListViewBuilder leftLegendListViewBuilder = null, ILegendListViewBuilder rightLegendListViewBuilder = null, ILegendListViewBuilder topLegendListViewBuilder = null, ILegendListViewBuilder bottomLegendListViewBuilder = null) : base(plotAreaView)
        {
            leftLegendListViewBuilder = leftLegendListViewBuilder == null ? new _FixedLegendListViewBuilder(LegendPosition.Left) : leftLegendListViewBuilder;
            _leftLegendListView = leftLegendListViewBuilder._buildLegendListView(this, legendViews);

            rightLegendListViewBuilder = rightLegendListViewBuilder == null ? new _FixedLegendListViewBuilder(LegendPosition.Right) : rightLegendListViewBuilder;
            _rightLegendListView = rightLegendListViewBuilder._buildLegendListView(this, legendViews);

            topLegendListViewBuilder = topLegendListViewBuilder == null ? new _FixedLegendListViewBuilder(LegendPosition.Top) : topLegendListViewBuilder;
            _topLegendListView = topLegendListViewBuilder._buildLegendListView(this, legendViews);

            bottomLegendListViewBuilder = bottomLegendListViewBuilder == null ? new _FixedLegendListViewBuilder(LegendPosition.Bottom) : bottomLegendListViewBuilder;
            _bottomLegendListView = bottomLegendListViewBuilder._buildLegendListView(this, legendViews);
        }

        /// <summary>
        /// Collects the legends of the present lists in left, right, top, bottom order.
        /// </summary>
        public virtual List<ILegendView> _getLegendViews()
        {
            var legendViews = new List<ILegendView>();

            if (this._leftLegendListView != null)
            {
                legendViews.push(this._leftLegendListView._legendViews().toArray());
            }

            if (this._rightLegendListView != null)
            {
                legendViews.push(this._rightLegendListView._legendViews().toArray());
            }

            if (this._topLegendListView != null)
            {
                legendViews.push(this._topLegendListView._legendViews().toArray());
            }

            if (this._bottomLegendListView != null)
            {
                legendViews.push(this._bottomLegendListView._legendViews().toArray());
            }

            return legendViews;
        }

        /// <summary>
        /// Each side is laid out in what the earlier sides left, and the remainder is returned.
        /// Left moves the left edge in; right only narrows the width; top moves the top down;
        /// bottom only lowers the height. Left and right therefore take the full height, while top
        /// and bottom get only the width between them. Each list must set its rectangle in _layout,
        /// since it is read straight after. For example, a rectangle (0,0,400,300) with a left list
        /// 50 wide and a top list 30 high leaves (50,30,350,270).
        /// </summary>
        public virtual IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IRectangle restRect = rectangle.clone();

            var legendListView = this._leftLegendListView;
            if (legendListView != null)
            {
                legendListView._layout(render, restRect, context);
                restRect.left += legendListView._getRectangle().width;
                restRect.width -= legendListView._getRectangle().width;
            }

            legendListView = this._rightLegendListView;
            if (legendListView != null)
            {
                legendListView._layout(render, restRect, context);
                restRect.width -= legendListView._getRectangle().width;
            }

            legendListView = this._topLegendListView;
            if (legendListView != null)
            {
                legendListView._layout(render, restRect, context);
                restRect.top += legendListView._getRectangle().height;
                restRect.height -= legendListView._getRectangle().height;
            }

            legendListView = this._bottomLegendListView;
            if (legendListView != null)
            {
                legendListView._layout(render, restRect, context);
                restRect.height -= legendListView._getRectangle().height;
            }
            return restRect;
        }

        /// <summary>
        /// Draws nothing unless the layer's z level matches the current pass.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            if (this._zLevel != context._currentZLevel)
                return;

            var legendListView = this._leftLegendListView;
            if (legendListView != null)
            {
                legendListView._render(render, context);
            }

            legendListView = this._rightLegendListView;
            if (legendListView != null)
            {
                legendListView._render(render, context);
            }

            legendListView = this._topLegendListView;
            if (legendListView != null)
            {
                legendListView._render(render, context);
            }

            legendListView = this._bottomLegendListView;
            if (legendListView != null)
            {
                legendListView._render(render, context);
            }
        }

        /// <summary>
        /// Tries the sides in the reverse of drawing order (bottom, top, right, left) and returns
        /// the first hit. It returns null on another z level or when no list reports a hit.
        /// </summary>
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
                return null;

            IHitTestResult hitTestResult = null;

            var legendLayerView = this._bottomLegendListView;
            if (legendLayerView != null)
            {
                hitTestResult = legendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            legendLayerView = this._topLegendListView;
            if (legendLayerView != null)
            {
                hitTestResult = legendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            legendLayerView = this._rightLegendListView;
            if (legendLayerView != null)
            {
                hitTestResult = legendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            legendLayerView = this._leftLegendListView;
            if (legendLayerView != null)
            {
                hitTestResult = legendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            return null;
        }

        /// <summary>
        /// Only "legendLayerView" answers with this layer; any other name gives null without asking
        /// the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "legendLayerView")
                return this;
            return null;
        }

        /// <summary>
        /// The owner passed to the base constructor is the plot area view.
        /// </summary>
        public IPlotAreaView _getPlotAreaView()
        {
            return this._owner;
        }

        /// <summary>
        /// Disposes each present list view; the fields keep their references afterwards.
        /// </summary>
        public virtual void dispose()
        {
            if (this._leftLegendListView != null)
            {
                this._leftLegendListView.dispose();
            }

            if (this._rightLegendListView != null)
            {
                this._rightLegendListView.dispose();
            }

            if (this._topLegendListView != null)
            {
                this._topLegendListView.dispose();
            }

            if (this._bottomLegendListView != null)
            {
                this._bottomLegendListView.dispose();
            }
        }
    }
}
