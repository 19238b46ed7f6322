/*
 * Draws one straight grid line between two points at a given tick. The line shape is built once in
 * the constructor with the base class style and is reused for hiding, outlines, drawing and hit
 * testing. Drawing wraps the shape in a render group named for major or minor lines.
 * _unvisualizeGridline hides the line when its position coincides with a line of another axis.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineGridLineView : _BaseGridLineView
    {
        private ILineGraphicsShape _graphicsShape_;
        public _LineGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint startPoint, IPoint endPoint) :
            base(axisView, tick, isMajor)
        {
            _graphicsShape_ = new _LineGraphicsShape(startPoint.x, startPoint.y, endPoint.x, endPoint.y, _buildStyle(), null, null);
        }

        public override void _unvisualizeGridline(List<double> otherAxisLinePositions)
        {
            // A horizontal orientation compares the start x, otherwise the start y. For example,
            // with positions [0, 100], a line whose compared coordinate is 100 is hidden. Only an
            // exact match hides it.
            var currentV = orientation == Orientation.horizontal ? _graphicsShape_._getX0() : _graphicsShape_._getY0();
            if (otherAxisLinePositions.indexOf(currentV) != -1)
            {
                _visible = false;
            }
        }
        protected override IShape _shape()
        {
            // The outline is a two-point polyline using the base _width.
            return new _PolylineShape(new List<IPoint>
                                          {
                                              DrawingFactory.buildPoint(_graphicsShape_._getX0(), _graphicsShape_._getY0()),
                                              DrawingFactory.buildPoint(_graphicsShape_._getX1(), _graphicsShape_._getY1())
                                          }, _width);
        }

        protected override _BaseShape _hitTestShape()
        {
            // No separate hit-test shape is given, and _hitTest below tests the line shape
            // directly.
            return null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.drawGroup(isMajor ? "grid major" : "grid minor", null, null, delegate (IRender a)
            {
                _graphicsShape_._draw(a);
            });
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only a view on the current z-level can be hit, so other levels return null before
            // any geometry check.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (_graphicsShape_ != null)
            {
                if (_graphicsShape_._contains(point.x, point.y))
                {
                    var result = new HitTestResult(point, this, this, ElementType.GridLineView, null);
                    // A prediction that rejects the hit turns it into null, and without a
                    // prediction every contained point counts as a hit.
                    if (prediction != null)
                    {
                        if (prediction == null || !prediction.predicate(result))
                        {
                            return null;
                        }
                    }

                    return result;
                }
            }

            // Points outside the line shape fall back to the base hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
