/*
 * Turns each polygonal vertical axis into a filled, ring-shaped polygon and draws those polygons.
 * Layout builds the view's style once and adds one shape per polygonal axis to the inherited shape
 * list. Rendering later draws only the polygon shapes from that list, and skips the label pass.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Serialization;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    
    
    public class _PolygonalCartesianCoordinateSystemView<TOwnerView> : _RadialCartesianCoordinateSystemView<TOwnerView> where TOwnerView : class, ILayoutView
    {
        public _PolygonalCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : 
                base(ownerView, coordinateSystemDefinition)
        {
        }
        
        protected override void _layoutGraphicsShapes()
        {
            IStyle style = this._buildStyle();
            // Nothing would be visible when the fill is transparent and the stroke width is
            // missing or not positive, so no shapes are built at all.
            if ((_ColorUtility._isTransparent(style.fill) && ((style.strokeWidth == null) 
                            || (style.strokeWidth <= 0))))
            {
                return;
            }
            
            foreach (IAxisView axisView in this._getVerticalAxisViews())
            {
                if ((axisView is IPolygonalAxisView))
                {
                    IPolygonalAxisView axisView1 = (axisView as IPolygonalAxisView);
                    List<double> xs = new List<double>();
                    List<double> ys = new List<double>();
                    double cx = axisView1._cx;
                    double cy = axisView1._cy;
                    double radius = axisView1._radius;
                    double innerRadius = axisView1._innerRadius;
                    List<double> angles = axisView1.__angles(axisView1);
                    // At least three angles are needed for a closed outline; with fewer, both
                    // coordinate lists stay empty.
                    if ((angles.Count > 2))
                    {
                        for (int i = 0; (i < angles.Count); i = (i + 1))
                        {
                            double angle = angles.@get(i);
                            xs.push((GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * radius + cx));
                            ys.push((GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * radius + cy));
                        }
                        
                        // Walking the inner ring backwards joins it to the outer ring without
                        // crossing, which gives a band. For example, take angles 0, π/2, π and
                        // 3π/2, radius 100, inner radius 40 and centre (0,0). The outer points are
                        // (100,0), (0,100), (-100,0) and (0,-100), followed by the inner points
                        // (0,-40), (-40,0), (0,40) and (40,0), eight in all. An inner radius of 0
                        // collapses all inner points onto the centre.
                        for (int i = (angles.Count - 1); (i >= 0); i = (i - 1))
                        {
                            double angle = angles.@get(i);
                            xs.push((GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * innerRadius + cx));
                            ys.push((GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * innerRadius + cy));
                        }
                    }
                    
                    this._graphicsShapes.push(new _PolygonGraphicsShape(xs, ys, style));
                }
            }
        }
        
        public override void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            // Shapes are drawn only in the pass that is not for labels, and only the polygon
            // shapes among them.
            if (!context._renderLabel)
            {
                foreach (IGraphicsShape shape in this._graphicsShapes)
                {
                    if ((shape is IPolygonGraphicsShape))
                    {
                        shape._draw(render);
                    }
                }
            }
        }
    }
}
