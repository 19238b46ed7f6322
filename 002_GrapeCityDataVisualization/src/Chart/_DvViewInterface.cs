/*
 * Exposes the view's parts and forwards traversal, data loading, queries and selection to the plot
 * areas. It also handles geometry: _layout stores the rectangle, builds the border shape and lays
 * out the content, and _render draws it inside a group carrying the view's transform. _hitTest
 * asks the children before the control itself: the plot areas from last to first, then the footer,
 * then the header.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    public partial class _DvView : IWithSelectedStyleOption, IWithUnselectedStyleOption
    {
        public IDvDefinition _getDefinition()
        {
            return _definition;
        }

        public IHeaderView _getHeaderView()
        {
            return _headerView;
        }

        public IFooterView _getFooterView()
        {
            return _footerView;
        }

        public IReadOnlyList<IPlotAreaView> _getPlotAreaViews()
        {
            return _plotAreaViews;
        }

        public void _traversePlotAreaView<TContext>(ITraverseCallbackWithContext<IPlotAreaView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IPlotAreaView, IPlotAreaView, TContext>(callback, _plotAreaViews, context);
        }

        /// <summary>
        /// Visits every plot view of every layout view in each plot area. When a non-null context
        /// has _cancel set, the return leaves only the delegate for the current plot area; whether
        /// later areas are visited depends on _traverseArrayWithTraverseContext.
        /// </summary>
        public void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _traversePlotAreaView<TContext>(delegate (IPlotAreaView plotAreaView, TContext context)
            {
                foreach (var layoutView in plotAreaView._getLayoutViews())
                {
                    foreach (var plotView in layoutView._findAllPlotViews())
                    {
                        if (context == null)
                        {
                            callback(plotView, context);
                        }
                        else
                        {
                            if (context._cancel)
                            {
                                return;
                            }

                            callback(plotView, context);
                        }
                    }
                }
            }, context);
        }

        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            foreach (var plotAreaView in _plotAreaViews)
            {
                plotAreaView._loadDataSources(dataSources);
            }
        }

        /// <summary>
        /// Gathers the matches of every plot view, in plot area order and then plot order; each
        /// concat result replaces the running list.
        /// </summary>
        public List<IPointView> _query(string condition)
        {
            var result = new List<IPointView>();

            foreach (var plotAreaView in this._plotAreaViews)
            {
                foreach (var plotView in plotAreaView._getPlotViews())
                {
                    result = result.concat(plotView._query(condition));
                }
            }

            return result;
        }

        /// <summary>
        /// A point is marked selected only when it appears in points, and every other point is
        /// unselected. additionalKind is set on all points. The legend selection state of each plot
        /// area is refreshed only after every point has been updated.
        /// </summary>
        public void _select(List<IPointModel> points, string additionalKind = null)
        {
            foreach (var plotArea in this.plotAreas)
            {
                foreach (var plotsPane in plotArea.plotsPanes)
                {
                    foreach (var plot in plotsPane.plots)
                    {
                        foreach (var point in plot.points)
                        {
                            point.selected = points.indexOf(point) < 0 ? false : true;
                            point.additionalKind = additionalKind;
                        }
                    }
                }
            }

            foreach (var plotArea in this.plotAreas)
            {
                _LegendUtility._updateLegendItemSelectedState(plotArea);
            }
        }

        public ISelectionStyleOption _getSelectedStyleOption()
        {
            return _definition._dvConfigOption.selectedStyle;
        }

        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            return _definition._dvConfigOption.unselectedStyle;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The clone is stored first because _drawView and _hitTest read it back through
            // _getRectangle.
            _setRectangle(rectangle);

            var style = _getBorderStyle();

            var borderWidth = style.strokeWidth;
            if (!_ColorUtility._isTransparent(style.fill) || (borderWidth != null && borderWidth > 0))
            {
                var width = (double)borderWidth;

                // The shape is inset by half the stroke width so the stroke, centred on its path,
                // stays inside the rectangle, e.g. width 2 on a 400x300 rectangle gives a shape at
                // 1,1 sized 398x298.
                _borderShape = new _RectangleGraphicsShape(
                    rectangle.left + width / 2, rectangle.top + width / 2,
                    rectangle.width - width, rectangle.height - width, style, null, null);
            }

            _layoutContent(render, rectangle, context);
        }

        public IRectangle _getRectangle()
        {
            return _zeroSizeAbsoluteRange;
        }

        public void _setRectangle(IRectangle rectangle)
        {
            _zeroSizeAbsoluteRange = rectangle.clone();
        }

        public void _render(IRender render, IRenderContext context)
        {
            var rect = _getRectangle();
            // An empty or inverted rectangle draws nothing, and neither does a hidden view;
            // otherwise _drawView runs inside a group that carries _transform.
            if (rect.width <= 0 || rect.height <= 0)
            {
                return;
            }

            if (!_isVisible())
            {
                return;
            }

            render.drawGroup(null, null, _transform, new CallbackGroupContentDraw(groupRender => this._drawView(groupRender, context)));
        }

        public IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            IHitTestResult? result = null;

            var rect = this._getRectangle();

            // A point outside the rectangle is rejected only at this view's own z level; at other
            // z levels the children are still searched.
            if (rect == null || (_zLevel == currentZLevel && !rect.contains(point)))
            {
                return null;
            }

            // Plot areas are tried from last to first, the reverse of their render order, so the
            // one drawn last wins.
            foreach (var plotAreaView in _plotAreaViews.concat().reverse())
            {
                result = plotAreaView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }
            var footerView = _footerView;
            {
                if (null != footerView)
                {
                    result = footerView._hitTest(point, currentZLevel, prediction);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            {
                var headerView = _headerView;
                if (null != headerView)
                {
                    result = headerView._hitTest(point, currentZLevel, prediction);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            // The control itself is the hit only at its own z level and only when no child
            // matched; a prediction that rejects the result turns it into null.
            if (_zLevel == currentZLevel)
            {
                result = new HitTestResult(point, this, this, ElementType.Control, null);

                if (prediction != null)
                {
                    if (!prediction.predicate(result))
                    {
                        return null;
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Creates the overlay layer on the first call and returns the same instance after that.
        /// </summary>
        public _WidgetLayer _widgetLayer()
        {
            if (_overlayLayer == null)
            {
                _overlayLayer = new _WidgetLayer();
            }
            return _overlayLayer;
        }
    }
}
