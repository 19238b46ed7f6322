/*
 * Represents a straight grid line between two points. It keeps one line shape, styled at
 * construction, that serves drawing, hit testing and the outline shape. Before drawing,
 * `_unvisualizeGridline` can hide the line when its position equals one of the other axis's line
 * positions. Hit testing only answers at the view's own z level.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineGridLineView : _BaseGridLineView
    {
        private ILineGraphicsShape lineShape;
        public _LineGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint startPoint, IPoint endPoint) : base(axisView, tick, isMajor)
        {
            this.lineShape = new _LineGraphicsShape(startPoint.x, startPoint.y, endPoint.x, endPoint.y, this._buildStyle());
        }

        public override void _unvisualizeGridline(List<double> otherAxisLinePositions)
        {
            // A horizontal orientation uses the start x, otherwise the start y. The match must be
            // exactly equal, so a coordinate that differs even slightly does not hide the line.
            double pos = this.orientation == Orientation.Horizontal ? this.lineShape._getX0() : this.lineShape._getY0();
            if (otherAxisLinePositions.indexOf(pos) != -1)
            {
                this._visible = false;
            }
        }

        protected override IShape _shape()
        {

            // The outline is a two-point polyline from start to end, given the view's width.
            return new _PolylineShape(new List<IPoint>() { DrawingFactory.buildPoint(this.lineShape._getX0(), this.lineShape._getY0()), DrawingFactory.buildPoint(this.lineShape._getX1(), this.lineShape._getY1()) }, this._width);
        }

        protected override _BaseShape _hitTestShape()
        {
            return null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Major and minor lines are grouped under separate names, and the stored shape is
            // drawn inside that group.
            render.drawGroup(this.isMajor ? "MajorLine" : "MinorLine", null, null, args => this.lineShape._draw(args));
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views at another z level never match.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this.lineShape != null)
            {
                if (this.lineShape._contains(point))
                {
                    var _default = new HitTestResult(point, this, this, Options.ElementType.GridLine);
                    // A prediction that rejects the grid line result discards it instead of
                    // falling back to the base test.
                    if (prediction != null && !prediction.predicate(_default))
                    {
                        return null;
                    }
                    return _default;
                }
            }
            // Reached when the point is outside the line, which defers to the base view's hit
            // test.
            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
