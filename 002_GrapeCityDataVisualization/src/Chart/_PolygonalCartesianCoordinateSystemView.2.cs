/*
 * Builds and draws the filled outline of a polygonal radial coordinate system. During layout, each
 * vertical axis that is polygonal is turned into one polygon shape: an outer ring of vertices at
 * the axis radius, followed by an inner ring at the inner radius in reverse order, so the outline
 * forms a band around the center. Rendering then draws only those polygon shapes, and only outside
 * the label pass.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalCartesianCoordinateSystemView<TOwnerView> : _RadialCartesianCoordinateSystemView<TOwnerView> where TOwnerView : class, ILayoutView
    {
        public _PolygonalCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }
        protected override void _layoutGraphicsShapes()
        {
            var style = _buildStyle();
            // Layout is skipped entirely when nothing would show, meaning a transparent fill and
            // no positive stroke width.
            if (!_ColorUtility._isTransparent(style.fill) || (style.strokeWidth != null && style.strokeWidth > 0))
            {
                foreach (var axisView in _getVerticalAxisViews())
                {
                    if (axisView is IPolygonalAxisView)
                    {
                        var polygonalAxisView = axisView as IPolygonalAxisView;
                        var xs = new List<double>();
                        var ys = new List<double>();
                        var cx = polygonalAxisView._cx;
                        var cy = polygonalAxisView._cy;
                        var radius = polygonalAxisView._radius;
                        var innerRadius = polygonalAxisView._innerRadius;
                        // Each angle yields one vertex on the outer ring and one on the inner
                        // ring.
                        var angles = polygonalAxisView.__angles(polygonalAxisView);
                        // With two or fewer angles no vertices are added, and the shape below gets
                        // empty coordinate lists.
                        if (angles.Count > 2)
                        {
                            int i;
                            for (i = 0; i < angles.Count; i++)
                            {
                                var angle = ArrayExtension.get(angles, i);
                                ArrayExtension.push(xs, GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * radius + cx);
                                ArrayExtension.push(ys, GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * radius + cy);
                            }
                            // Walking the inner ring backwards keeps the band's edges from
                            // crossing. Example: angles 0, 2π/3 and 4π/3, a radius of 10, an inner
                            // radius of 4 and center (0,0) give (10,0), (-5,8.66), (-5,-8.66),
                            // then (-2,-3.46), (-2,3.46), (4,0).
                            for (i = angles.Count - 1; i >= 0; i--)
                            {
                                var angle = ArrayExtension.get(angles, i);
                                ArrayExtension.push(xs, GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * innerRadius + cx);
                                ArrayExtension.push(ys, GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * innerRadius + cy);
                            }
                        }
                        ArrayExtension.push(_graphicsShapes, new _PolygonGraphicsShape(xs, ys, style, null, null));
                    }
                }
            }
        }
        public override void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            // Returns without drawing during the label pass.
            if (!context._renderLabel)
            {
                foreach (var graphicsShape in _graphicsShapes)
                {
                    // Only polygon shapes are drawn, and any other shape in the list is skipped.
                    if (graphicsShape is IPolygonGraphicsShape)
                    {
                        graphicsShape._draw(render);
                    }
                }
            }
        }

    }
}
