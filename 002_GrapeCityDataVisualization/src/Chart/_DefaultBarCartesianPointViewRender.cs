/*
 * Draws a bar's point view in a Cartesian bar plot as a rectangle, with rounded corners or
 * per-side borders when the view asks for them. _buildViewRender hands out this instance for the
 * default render type of bar plot views, and queryInterface exposes it by interface name. _render
 * chooses one of three ways to draw: a rounded path, a plain rectangle, or a filled rectangle with
 * borders from _applyBorderStyle. Borders are named relative to the bar, so each one is mapped to
 * a physical edge from axis swap, axis reversal and the sign of the value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultBarCartesianPointViewRender : IViewRender, IQueryInterface, IViewRenderBuilder
    {
        /// <summary>
        /// Views that are not IBarXyCartesianPointView draw nothing.
        /// </summary>
        public void _render(IView view, IRender render, IRenderContext context)
        {
            if (view is IPointView pointView)
            {
                if (view is IBarXyCartesianPointView barXyCartesianPointView)
                {
                    var pointDataRect = barXyCartesianPointView._getBarRectangle();
                    // The rounded path is tried first. When one is returned, the bar is drawn with
                    // it, and the quadrangle style and borders are not applied.
                    IPath path = _PathUtility._buildRectangleWithBorderRadius(pointDataRect.left, pointDataRect.top, pointDataRect.width, pointDataRect.height, barXyCartesianPointView._getBorderRadius());
                    if (path != null)
                    {
                        render.drawPath(path, default(PathFillType), default(LineCap), default(LineJoin));
                        return;
                    }

                    var quadrangleStyle = barXyCartesianPointView._getQuadrangleStyle(context);
                    // Without a quadrangle style the rectangle is drawn with the render's current
                    // settings.
                    if (quadrangleStyle == null)
                    {
                        render.drawRect(pointDataRect.left, pointDataRect.top, pointDataRect.width, pointDataRect.height);
                        return;
                    }
                    _applyBorderStyle(render, context, barXyCartesianPointView, pointDataRect, quadrangleStyle, barXyCartesianPointView._getSwapAxes(), barXyCartesianPointView._reversed(), barXyCartesianPointView._isPositive());
                }
            }
        }

        /// <summary>
        /// Matches only the empty type string with an owner that is an IBarCartesianPlotView. Every
        /// match returns this same instance, which keeps no fields.
        /// </summary>
        public IViewRender _buildViewRender(string type, IView owner, IConfigPluginOption option)
        {
            if (type == "" && owner is IPlotView plotView && plotView is IBarCartesianPlotView)
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Names are compared exactly; any other name, including "IQueryInterface", gives null.
        /// </summary>
        public IQueryInterface? queryInterface(string name)
        {
            if (name == "IViewRender" ||
                             name == "IViewRenderBuilder")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// The bar style s is laid over the _cloneOf result of the render, and each border's stroke
        /// is laid over that to test whether all four sides agree. If they do, one stroked
        /// rectangle is drawn. Otherwise the body is filled with no stroke and each side with a
        /// positive stroke width is drawn as its own line.
        /// </summary>
        private void _applyBorderStyle(IRender render, IRenderContext context, IBarXyCartesianPointView view, IRectangle rectangle, IStyle s, bool swapAxes, bool reversed, bool positive)
        {
            var fill = _StyleCloneMaker._styleCloneMaker._cloneOf(render);
            _StyleUtility._applyStyle(fill, s);

            var topBorder = view._getTopBorderStyle(context);
            var bottomBorder = view._getBottomBorderStyle(context);
            var leftBorder = view._getLeftBorderStyle(context);
            var rightBorder = view._getRightBorderStyle(context);
            var defaultLineStyle = _getEdgeStrokeStyle(fill, new System.Collections.Generic.List<IStyle>() { topBorder, bottomBorder, leftBorder, rightBorder });

            // Uniform borders: a single stroked rectangle covers the fill and all four sides.
            if (defaultLineStyle != null)
            {
                render.beginTransform();
                _StyleUtility._applyStyle(render, defaultLineStyle);
                render.drawRect(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
                render.restoreTransform();
                return;
            }

            // Mixed borders: the body is drawn with s and a zero stroke width, so only the fill
            // shows, and the sides follow as separate lines.
            _StyleUtility._applyStyle(render, s);
            render.beginTransform();
            render.strokeWidth = 0;
            render.drawRect(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
            render.restoreTransform();

            render.beginTransform();
            _StyleUtility._applyStyle(render, topBorder);
            // A border whose resolved stroke width is unset or not positive is not drawn.
            var lineWidth = render.strokeWidth;
            if (lineWidth.HasValue && lineWidth.Value > 0)
            {
                // Example for the top border: a vertical bar with a positive value on an
                // unreversed axis has reversed != positive, so the border lands on rectangle.top.
                // A negative value moves it to rectangle.bottom. With swapped axes the same two
                // cases give rectangle.right and rectangle.left.
                if (swapAxes)
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom);
                    }
                    else
                    {
                        render.drawLine(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom);
                    }
                }
                else
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom);

                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.right, rectangle.top);
                    }
                }
            }
            render.restoreTransform();

            render.beginTransform();
            // For the same flags, the bottom border always takes the edge opposite the top border.
            _StyleUtility._applyStyle(render, bottomBorder);
            lineWidth = render.strokeWidth;
            if (lineWidth.HasValue && lineWidth.Value > 0)
            {
                if (swapAxes)
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom);
                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom);
                    }
                }
                else
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.right, rectangle.top);

                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom);
                    }
                }
            }
            render.restoreTransform();

            render.beginTransform();
            // The left border goes on a side edge: right or left for vertical bars, bottom or top
            // when axes are swapped. It is always opposite the right border.
            _StyleUtility._applyStyle(render, leftBorder);
            lineWidth = render.strokeWidth;
            if (lineWidth.HasValue && lineWidth.Value > 0)
            {
                if (swapAxes)
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom);
                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.right, rectangle.top);
                    }
                }
                else
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom);

                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom);
                    }
                }
            }
            render.restoreTransform();

            render.beginTransform();
            _StyleUtility._applyStyle(render, rightBorder);
            lineWidth = render.strokeWidth;
            if (lineWidth.HasValue && lineWidth.Value > 0)
            {
                if (swapAxes)
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.right, rectangle.top);
                    }
                    else
                    {
                        render.drawLine(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom);
                    }
                }
                else
                {
                    if (reversed == positive)
                    {
                        render.drawLine(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom);
                    }
                    else
                    {
                        render.drawLine(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom);
                    }
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Each border's stroke settings are laid over a _cloneOf result of fill and compared with
        /// the first such result using the stroke equality comparer, and the first mismatch returns
        /// null. When all agree, the first result is returned, holding both the fill and the shared
        /// stroke. An empty list returns null.
        /// </summary>
        private IStyle? _getEdgeStrokeStyle(IStyle fill, System.Collections.Generic.List<IStyle> borderStyleList)
        {
            IStyle? edgeStyle = null;
            foreach (var borderStyle in borderStyleList)
            {
                var localEdgeStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(fill);
                _StyleUtility._applyStrokeStyle(localEdgeStyle, borderStyle);

                if (edgeStyle != null)
                {
                    if (!_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(edgeStyle, localEdgeStyle))
                    {
                        return null;
                    }
                }
                else
                {
                    edgeStyle = localEdgeStyle;
                }

            }
            return edgeStyle;
        }
    }
}
