/*
 * Base view for a parallel coordinate system. It keeps an ordered list of per-category axis views,
 * lays the system out with optional scrolling, and draws the inner plot area. `_resetData` empties
 * the list and `_attachAxisView` inserts views into it. `_layoutData` then builds each axis scale
 * and wraps the list in one shared axes view. `_layoutContent` sizes the plot area and rebuilds
 * the scroll container owner. `_drawView` renders into a scrollable group whose offsets `_redraw`
 * can later update without a new layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Subclasses supply the layout policy and the concrete axis view type through the two abstract
    /// factory methods.
    /// </summary>
    public abstract class _BaseParallelCoordinateSystemView<TAxisView>
        : _ScrollableCoordinateSystemView<ILayoutView, IParallelCoordinateSystemDefinition, IPlotListView>,
          IParallelCoordinateSystemView
        where TAxisView : IParallelAxisView
    {
        /// <summary>
        /// Rebuilt on every `_layoutContent` while scrolling is possible, and disposed there and in
        /// `dispose` so at most one is alive.
        /// </summary>
        private IScrollableContainerOwner _containerOwner;
        /// <summary>
        /// Stays null until `_initScroll` runs during `_layoutData`; layout and hit testing check
        /// for null before using it.
        /// </summary>
        public IParallelAxesView __axesView { get; set; }
        /// <summary>
        /// Set by `_drawView` only when scrolling is possible, otherwise null, so `_redraw` does
        /// nothing for a non-scrolling view.
        /// </summary>
        private IReferenceGroupRenderEngineElement _scrollRenderElement;
        /// <summary>
        /// Created in `_layoutContent` only when the inner plot area has a visible fill or stroke;
        /// `_drawShape` skips drawing while it is null.
        /// </summary>
        private IRectangleGraphicsShape _shape;
        /// <summary>
        /// Ordered by category index: after each insertion in `_attachAxisView`, the views that
        /// follow are renumbered to match their positions.
        /// </summary>
        protected readonly List<TAxisView> _valueAxisViews;
        /// <summary>
        /// These flags are passed to the scrollable container owner when it is created.
        /// </summary>
        protected bool _horizontalScrollbarVisible;
        protected bool _verticalScrollbarVisible;
        /// <summary>
        /// Reset to zero at each layout, then used as the group offsets in `_drawView` and
        /// `_redraw`.
        /// </summary>
        public double __scrollX { get; set; }
        public double __scrollY { get; set; }

        protected abstract ICoordinateSystemViewLayoutPolicy _getLayoutPolicy();

        protected abstract TAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);

        public _BaseParallelCoordinateSystemView(ILayoutView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition)
            : base(ownerView, coordinateSystemDefinition)
        {
            this._valueAxisViews = new List<TAxisView>() { };
            this.__axesView = null;
            this._scrollRenderElement = null;
            this.__scrollX = 0;
            this.__scrollY = 0;
            this._horizontalScrollbarVisible = true;
            this._verticalScrollbarVisible = true;

        }

        protected virtual void _initScroll()
        {
            this.__axesView = this._createAxesView(this._valueAxisViews);
        }

        /// <summary>
        /// Returns false only when both view sizes equal 1; for example, a horizontal size of 1 and
        /// a vertical size of 2 gives true.
        /// </summary>
        public bool _canScroll()
        {
            double horizontalViewSize = this._getHorizontalViewSize();
            double verticalViewSize = this._getVerticalViewSize();
            if (horizontalViewSize == 1)
            {
                return verticalViewSize != 1;
            }
            return true;
        }

        protected _ParallelAxesView _createAxesView(List<TAxisView> axisViews)
        {
            // Casts each view to the interface type, because `_ParallelAxesView` takes a list of
            // `IParallelAxisView`.
            List<IParallelAxisView> list1 = axisViews.map((TAxisView a) => (IParallelAxisView)a);
            return new _ParallelAxesView(this, list1);
        }

        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _ParallelCoordinateSystemScrollableContainerOwner<IParallelCoordinateSystemView>(this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
        }

        /// <summary>
        /// Returns null for a null option. Otherwise it keeps only the definitions whose option is
        /// that same option object. A single match is accepted if its plots list names this plot or
        /// its orientation matches. With several matches, the one `_Utility._find` returns by
        /// orientation is used.
        /// </summary>
        protected IAxisDefinition _findAxisDefintion(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, Options.IAxisOption axisOption)
        {
            if (axisOption == null)
            {
                return null;
            }
            bool isSwap = plotDefinition._plotConfigOption.swapAxes;
            string plotOptionName = plotDefinition._plotOption.name;
            // Unswapped, an X-type axis is vertical and other types horizontal; `swapAxes`
            // reverses both.
            Orientation orientation = !isSwap ? (axisOption.type == AxisType.X ? Orientation.Vertical : Orientation.Horizontal) : (axisOption.type == AxisType.X ? Orientation.Horizontal : Orientation.Vertical);

            axisDefinitions = axisDefinitions.filter(delegate (IAxisDefinition a) {
                return a._option == axisOption;
            });

            if (axisDefinitions.Count == 0)
            {
                return null;
            }

            if (axisDefinitions.Count == 1)
            {
                IAxisDefinition firstAxisDefinition = axisDefinitions[0];
                List<string> plotNames = firstAxisDefinition._option.plots;
                if (plotNames != null && plotNames.indexOf(plotOptionName) >= 0)
                {
                    return firstAxisDefinition;
                }
                if (firstAxisDefinition._orientation == orientation)
                {
                    return firstAxisDefinition;
                }
                return null;
            }

            return _Utility._find<IAxisDefinition>(axisDefinitions, delegate (IAxisDefinition a) {
                return a._orientation == orientation;
            });
        }

        /// <summary>
        /// An existing view is reused only when the definition's option is not the shared parallel
        /// axis option and lists plots. It must also have the same orientation and the same option
        /// object; otherwise the default (null) is returned.
        /// </summary>
        protected TAxisView _getAttachedAxisView(IAxisDefinition axisDefinition, IParallelCategoryValueModel categoryValue)
        {
            TAxisView result = default(TAxisView);
            var axisOptionParallel = axisDefinition._option;
            var axisOption = this._definition._getParallelAxisOption();
            if (axisOptionParallel != axisOption && axisOptionParallel.plots != null && axisOptionParallel.plots.Count != 0){

                foreach (var axisView in this._valueAxisViews)
                {
                    IAxisDefinition definition = axisView._getDefinition();
                    if (axisDefinition._orientation != definition._orientation)
                    {
                        continue;
                    }
                    if (axisOptionParallel != definition._option)
                    {
                        continue;
                    }
                    result = axisView;
                    break;
                }
            }
            return result;
        }

        protected IAxisDefinition _createAxisDefinition(IParallelCoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, Options.IAxisOption axisOption)
        {
            // Delegates to the default built-in builder collection and passes along the option's
            // plugins.
            var axisDefinition =
              _BuildInAxisDefinitionBuilderCollection
                ._defaultBuildInAxisDefinitionBuilders()
                ._axisDefinition(
                  coordinateSystemDefinition,
                  plotDefinition, axisOption,
                  axisOption.plugins
                );
            return axisDefinition;
        }

        protected override IPlotListView _createPlotListView()
        {
            return new _PlotListView<IParallelCoordinateSystemView>(this);
        }

        public override void _resetData()
        {
            // Truncates the list in place, so the field keeps referring to the same list instance.
            ArrayExtension.setLength(this._valueAxisViews, 0);
        }

        public override void _layoutData()
        {
            // The base layout runs first, then every axis view builds its scale, and only then is
            // the axes view created from the current list.
            base._layoutData();

            // 初始化 axis scale， 刷新
            this._valueAxisViews.forEach(delegate(TAxisView a) {
                a._createAxisScale();
            });
            this._initScroll();
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {               
            // Each layout starts unscrolled, so offsets from an earlier layout do not carry over.
            this.__scrollX = 0;
            this.__scrollY = 0;
            IRectangle clipRect = null;

            ICoordinateSystemViewLayoutPolicy layoutPolicy = this._getLayoutPolicy();
            if (this._canScroll())
            {
                IRectangle rect;
                        
                rect = rectangle.clone();
                
                // Divides each side by its view size when that size is not 1. For example, a width
                // of 600 with a horizontal view size of 0.5 becomes 1200.
                if(this._getHorizontalViewSize() != 1)
                        rect.width = rect.width/this._getHorizontalViewSize();
                
                if(this._getVerticalViewSize() != 1)
                        rect.height = rect.height/this._getVerticalViewSize();

                // The plot logic rectangle from the policy becomes the bounds of the inner plot
                // area shape.
                clipRect = layoutPolicy._layoutCoordinateSystem(render, rect, context, this)._plotLogicRect;
            }
            else
            {
                clipRect = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this)._plotLogicRect;
            }
            if (clipRect != null)
            {
                var fillAndStroke = _InnerPlotAreaFillStyle();

                // A shape is only built when there is something visible to draw: a non-transparent
                // fill or a positive stroke width.
                if (!_ColorUtility._isTransparent(fillAndStroke.fill) || fillAndStroke.strokeWidth > 0)
                {
                    _shape = new _RectangleGraphicsShape(
                        clipRect.left, clipRect.top, clipRect.width, clipRect.height,
                        fillAndStroke,
                        null, null
                    );
                }
            }
            if (this.__axesView != null)
            {
                // The axes view is laid out against the full rectangle, not the divided one used
                // for the coordinate system.
                this.__axesView._layout(render, rectangle, context);
            }
            base._layoutContent(render, rectangle, context);

            // The previous owner is disposed before any replacement, so a layout that can no
            // longer scroll leaves none.
            if (this._containerOwner != null)
            {
                this._containerOwner.dispose();
                this._containerOwner = null;
            }
            if (this._canScroll())
            {
                this._containerOwner = _createScrollableContainerOwner();
            }
        }

        /// <summary>
        /// Starts with no fill and the default border stroke, then lets the plot area option's
        /// `innerPlotAreaStyle` override them.
        /// </summary>
        IStyle _InnerPlotAreaFillStyle()
        {
            var fillAndStroke = _StyleUtility._buildStyle();
            _StyleUtility._applyFill(fillAndStroke, _CssColor._none());
            _StyleUtility._applyStrokeStyle(fillAndStroke, _ViewUtility._defaultBorderStyle());

            _OptionUtility._applyStyleOption(fillAndStroke, this._definition._getPlotAreaOption().innerPlotAreaStyle);

            return fillAndStroke;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn during a label pass.
            if (!context._renderLabel)
            {
                if (this._canScroll())
                {
                    var rectangle = this._rectangle();
                    // The group's content size uses the same division by view size as
                    // `_layoutContent`, and its offsets come from the current scroll values. The
                    // shape is drawn through the callback, inside the group.
                    this._scrollRenderElement = render.createGroup("", null,
                        this._transform,
                        rectangle,
                        rectangle.width / this._getHorizontalViewSize(),
                        rectangle.height / this._getVerticalViewSize(),
                        this.__scrollX,
                        this.__scrollY,
                        delegate(IRender a) {
                            this._drawShape(a, context);
                        }
                    );
                }
                else
                {
                    this._scrollRenderElement = null;
                    this._drawShape(render, context);
                }
            }
        }

        /// <summary>
        /// Pushes the current scroll offsets onto the existing group and flushes it, without any
        /// new layout or redraw of the view.
        /// </summary>
        public void _redraw()
        {

            if (this._scrollRenderElement != null)
            {
                this._scrollRenderElement.offsetY = this.__scrollY;
                this._scrollRenderElement.offsetX = this.__scrollX;

                this._scrollRenderElement.flush();
            }
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            // Axes are rendered before the base children.
            this.__axesView._render(render, context);
            base._renderChildren(render, context);
        }

        private void _drawShape(IRender render, IRenderContext context)
        {
            if (this._shape == null)
            {
                return;
            }
            this._shape._draw(render);
        }

        /// <summary>
        /// Only answers at this view's own z-level. A hit from the base view takes precedence over
        /// one from the axes view.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            var hitTestResult = base._hitTest(point, currentZLevel, prediction);
            if (hitTestResult != null)
            {
                return hitTestResult;
            }
            hitTestResult = ((this.__axesView != null) ? this.__axesView._hitTest(point, currentZLevel, prediction) : null);
            if (hitTestResult != null)
            {
                return hitTestResult;
            }
           
            return null;
        }

        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IAxisView, TAxisView, TContext>(callback, this._valueAxisViews, context, false);
        }

        /// <summary>
        /// Accepts only a null or X-type option and throws `InvalidAxisType` for any other type. If
        /// no definition matches, the given option (merged with the shared parallel axis option),
        /// the shared option itself, or a new empty X axis is used to build one. A found definition
        /// instead has the shared option merged into its own.
        /// </summary>
        public IParallelAxisView _attachAxisView(Options.IAxisOption axisOption, IPlotDefinition plotDefinition, IParallelCategoryValueModel categoryValue)
        {
            if ((axisOption != null) && (axisOption.type != AxisType.X))
            {
                throw new RuntimeError(ErrorCode.InvalidAxisType);
            }

            var parallelAxisOption = this._definition._getParallelAxisOption();
            var axisDefinition = this._findAxisDefintion(this._definition._axisDefinitions, plotDefinition, axisOption);
            if (axisDefinition == null)
            {
                Options.IAxisOption _axisOption;
                if (axisOption != null)
                {
                    if (parallelAxisOption != null)
                    {
                        _ParallelAxisOptionExtension._mergeFromParallelAxisOption(axisOption, parallelAxisOption);
                    } 
                    _axisOption = axisOption;
                }
                else if (parallelAxisOption != null)
                { 
                    _axisOption = parallelAxisOption;
                }
                else  _axisOption = _AxisUtility._buildEmptyAxis(AxisType.X);

                axisDefinition = this._createAxisDefinition(this._definition, plotDefinition, _axisOption);
            }
            else if (parallelAxisOption != null)
            {
                _ParallelAxisOptionExtension._mergeFromParallelAxisOption(axisDefinition._option, parallelAxisOption);
            }
            var attachedAxisView = this._getAttachedAxisView(axisDefinition, categoryValue);
            if (attachedAxisView != null)
            {
                // A reused view keeps its position, and the incoming category takes that view's
                // index.
                categoryValue._updateIndex(attachedAxisView._getCategoryValue()._getIndex());
                return attachedAxisView;
            }
            TAxisView axisView = this._createAxisView(this, axisDefinition);
            if (axisView != null)
            {
                var valueAxisViews = this._valueAxisViews;
                int valueAxisCount = valueAxisViews.Count;
                int index = valueAxisCount;
                // Scans from the end for a view with the same category index and inserts after it.
                // For example, with indices [0,1,2] and a new category index of 1, the view goes
                // in at 2 and the old index-2 view becomes 3. With no match, the view is appended.
                for (int i = valueAxisCount - 1; i >= 0; i--)
                {
                    IParallelCategoryValueModel cat = categoryValue;
                    TAxisView va = valueAxisViews[i];
                    if (cat._getIndex() == va._getCategoryValue()._getIndex())
                    {
                        index = i + 1;
                        break;
                    }

                }
                axisView._setCategoryValue(categoryValue);
                categoryValue._updateIndex(index);
                valueAxisViews.splice(index, 0, axisView);

                // Renumbers every view after the insertion point so each category index equals its
                // list position.
                for (int i = index + 1; i < valueAxisViews.Count; i++)
                {
                    var valueAxisView = valueAxisViews[i];
                    valueAxisView._getCategoryValue()._updateIndex(i);
                }
            }
            return axisView;

        }

        /// <summary>
        /// Disposes the base view first, then the scroll container owner.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            if (_containerOwner != null)
            {
                _containerOwner.dispose();
                _containerOwner = null;
            }
        }
    }
}
