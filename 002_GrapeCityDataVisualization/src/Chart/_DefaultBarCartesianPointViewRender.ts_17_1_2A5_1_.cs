/*
 * Draws the bar points of a cartesian chart, and also acts as its own builder by handing itself
 * out for "CS" bar plot views. _render first tries a rounded-rectangle path built from the bar
 * rectangle and border radius. When no path is built, it fills the bar rectangle and then draws
 * its borders. If all four edge styles give the same stroke, the rectangle is drawn once with that
 * stroke. Otherwise the fill is drawn without a stroke and each edge is drawn as its own line, and
 * which side each style lands on depends on swapped axes and whether the bar's reversed and
 * positive flags agree.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultBarCartesianPointViewRender : IViewRender, IQueryInterface, IViewRenderBuilder
    {
        /// <summary>
        /// Views that aren't bar xy cartesian point views are left undrawn.
        /// </summary>
        public void _render(IView view, IRender render, IRenderContext context)
        {
            if (view is IPointView)
            {
                if (view is IBarXyCartesianPointView)
                {
                    var barCartesianView = view as IBarXyCartesianPointView;

                    IRectangle rect = barCartesianView._getBarRectangle();

                    IPath path = _PathUtility._buildRectangleWithBorderRadius(rect.left,
                            rect.top,
                            rect.width,
                            rect.height,
                            barCartesianView._getBorderRadius());

                    // A built path ends the work here, so the quadrangle style and the per-edge
                    // borders below are used only when _buildRectangleWithBorderRadius returns
                    // null.
                    if (path != null)
                    {
                        render.drawPath(path);
                        return;
                    }

                    var style = barCartesianView._getQuadrangleStyle(context);

                    // With no quadrangle style, the rectangle is drawn with whatever style the
                    // render already carries, and no edge borders are drawn.
                    if (style == null)
                    {
                        render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                        return;
                    }
                    else
                    {
                        // The swap flag comes from the plot view, reached through the series and
                        // group views. Together with the reversed and positive flags it picks the
                        // edge mapping in _drawRectangle.
                        this._drawRectangle(render, context, barCartesianView, rect, style, barCartesianView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes(), barCartesianView._reversed(), barCartesianView._isPositive());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns this same instance, so one object both builds and renders, and only when type is
        /// "CS" and owner is a bar cartesian plot view. Any other pair gets null, so the collection
        /// can try the next builder.
        /// </summary>
        public IViewRender _buildViewRender(String type, IView owner, Options.IConfigPluginOption option)
        {
            if ("CS" == type)
            {
                if (owner is IPlotView)
                {
                    if ((owner as IPlotView) is IBarCartesianPlotView)
                    {
                        return this;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Answers for the two renderer interface names and returns null for every other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IViewRender" || name == "IViewRenderBuilder")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Border styles are fetched from the view per edge and then mapped onto rectangle sides.
        /// For example, with axes not swapped and reversed equal to positive (both false or both
        /// true), the top style is drawn on the bottom side and the left style on the right side.
        /// When the flags differ, each style goes on its own side.
        /// </summary>
        private void _drawRectangle(IRender render, IRenderContext renderContext, IBarXyCartesianPointView barCartesianView, IRectangle barRectangle, IStyle barStyle, Boolean isSwapedAxes, Boolean isBarReversed, Boolean isBarPositive)
        {
            // The working style starts as a copy of the render's current style with the bar style
            // laid over it, so the bar style is part of every candidate built in
            // _selectmaxStrokeStyle.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(render);

            _StyleUtility._applyStyle(style, barStyle);

            IStyle topBorderStyle = barCartesianView._getTopBorderStyle(renderContext);

            IStyle bottomBorderStyle = barCartesianView._getBottomBorderStyle(renderContext);

            IStyle leftBorderStyle = barCartesianView._getLeftBorderStyle(renderContext);

            IStyle rightBorderStyle = barCartesianView._getRightBorderStyle(renderContext);

            IStyle maxBorderStyle = this._selectmaxStrokeStyle(style, new List<IStyle>() { topBorderStyle, bottomBorderStyle, leftBorderStyle, rightBorderStyle });

            // A stroke shared by all four edges lets one drawRect paint fill and border together,
            // skipping the four separate lines.
            if (maxBorderStyle != null)
            {
                render.beginTransform();
                _StyleUtility._applyStyle(render, maxBorderStyle);
                // maxBorderStyle already carries the bar style plus the shared stroke, so applying
                // it alone to the render is enough.
                render.drawRect(barRectangle.left, barRectangle.top, barRectangle.width, barRectangle.height, null, null);
                render.restoreTransform();
                return;
            }

            _StyleUtility._applyStyle(render, barStyle);

            // Stroke width is forced to 0 so the fill rectangle gets no outline; the edges are
            // drawn afterwards as separate lines.
            render.strokeWidth = 0;
            render.beginTransform();
            render.drawRect(barRectangle.left, barRectangle.top, barRectangle.width, barRectangle.height, null, null);
            render.restoreTransform();

            // Each edge below is drawn between beginTransform and restoreTransform with its own
            // style applied. An edge is skipped when the resulting stroke width is null or not
            // above 0.
            if (isSwapedAxes)
            {
                // With swapped axes and matching flags, the top style goes on the left side,
                // bottom on the right side, left on the bottom side and right on the top side.
                if (isBarReversed == isBarPositive)
                {
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, topBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.left, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, bottomBorderStyle);
                    var strokeWidth = render.strokeWidth;
                    if (strokeWidth != null)
                    {
                        if (strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.right, barRectangle.top, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, leftBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.bottom, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, rightBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.right, barRectangle.top, null, null);
                        }
                    }
                    render.restoreTransform();
                    return;
                }
                else
                {
                    // With swapped axes and differing flags, the top style goes on the right side,
                    // bottom on the left side, left on the top side and right on the bottom side.
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, topBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.right, barRectangle.top, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, bottomBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.left, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, leftBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.right, barRectangle.top, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, rightBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.bottom, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();
                    return;
                }

            }
            else
            {
                // Without swapped axes, matching flags put the top and bottom styles on each
                // other's sides, and likewise left and right. Differing flags put each style on
                // the side it names.
                if (isBarReversed == isBarPositive)
                {
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, topBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.bottom, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, bottomBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.right, barRectangle.top, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, leftBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.right, barRectangle.top, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    render.beginTransform();
                    _StyleUtility._applyStyle(render, rightBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.left, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();
                    return;
                }
                else
                {
                    // top
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, topBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.right, barRectangle.top, null, null);
                        }
                    }
                    render.restoreTransform();

                    //bottom
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, bottomBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.bottom, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    // left
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, leftBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.left, barRectangle.top, barRectangle.left, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();

                    // right
                    render.beginTransform();
                    _StyleUtility._applyStyle(render, rightBorderStyle);
                    if (render.strokeWidth != null)
                    {
                        if (render.strokeWidth > 0)
                        {
                            render.drawLine(barRectangle.right, barRectangle.top, barRectangle.right, barRectangle.bottom, null, null);
                        }
                    }
                    render.restoreTransform();
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the one stroke style shared by all the given edge styles, or null as soon as any
        /// two differ. Each candidate is a fresh copy of target with one edge's stroke laid over
        /// it, and it is compared to the first candidate. For example, edges stroked 1, 1, 1, 2
        /// return null at the fourth, while four equal strokes return the first copy. An empty list
        /// also gives null.
        /// </summary>
        private IStyle _selectmaxStrokeStyle(IStyle target, List<IStyle> otherStyles)
        {
            IStyle max = null;
            foreach (var item in otherStyles)
            {
                var currentStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(target);

                _StyleUtility._applyStrokeStyle(currentStyle, item);
                if (max == null)
                {
                    max = currentStyle;
                    continue;
                }
                if (_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(max, currentStyle))
                {
                    continue;
                }

                return null;
            }
            return max;
        }
    }


}
