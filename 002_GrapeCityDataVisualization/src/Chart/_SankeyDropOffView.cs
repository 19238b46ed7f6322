/*
 * Draws a Sankey flow that has a source node but no target, as a short bar that leaves the start
 * point, bends through a quarter arc and ends in a pointed tip below its lower edge. It reuses the
 * start point and curve width that the base flow view holds. It adds a drop-off width that layout
 * derives from the source node's rectangle. Validity, drawing, adorners and hit testing all depend
 * on that width, so layout must run before the shape can be drawn or hit.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using ArrayExtension = GrapeCity.DataVisualization.TypeScript.ArrayExtension;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyDropOffView<TOwnerView> : _SankeyXyFlowView<TOwnerView>,
                                                  ISankeyXyDropOffFlowGraphicsShape
        where TOwnerView : class, IXySankeyPlotView, IWithDefinition<ISankeyXyPlotDefinition>
    {
        /// <summary>
        /// Horizontal extent of the drop-off shape. It stays null until _layoutContent runs, which
        /// keeps _isValid false until then.
        /// </summary>
        private double? _dropOffWidth;

        /// <summary>
        /// A null target is passed because this flow ends in a drop-off rather than at a node.
        /// </summary>
        public _SankeyDropOffView(TOwnerView plotView, ISankeyFlowData data, ISankeyXyNodeView source) : base(plotView, data, source, target: null) { }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _SankeyDropOffPointStyleBuilder<_SankeyDropOffView<TOwnerView>>();
        }

        public double? _getDropOffWidth()
        {
            return _dropOffWidth;
        }


        /// <summary>
        /// Unlike the base check, _end is not required, since the shape is built from the start
        /// point alone.
        /// </summary>
        protected override bool _isValid()
        {
            return _start != null && _curveWidth != null && _dropOffWidth != null;
        }

        public override IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        public override void _drawShape(IRender render, IRenderContext context)
        {
            if (!_isValid())
            {
                return;
            }

            render.beginTransform();
            {
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, _getStyle(context));

                render.drawPath(_createPath(_getStart(), (double)_getCurveWidth(), (double)_getDropOffWidth()), PathFillType.None, LineCap.Round, LineJoin.Round);
            }
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            if (!_isValid())
            {
                return [];
            }

            var start = _getStart();

            // The four points outline the rectangle from the start point to the start point plus
            // the drop-off width, spanning the curve width vertically; the pointed tip is not
            // included. For example, start (0,0), width 10 and drop-off 4 give (0,-5), (4,-5),
            // (4,5) and (0,5).
            var point0 = DrawingFactory.buildPoint(start.x, start.y - (double)_getCurveWidth() / 2);

            var point1 = DrawingFactory.buildPoint(start.x + (double)_getDropOffWidth(), start.y - (double)_getCurveWidth() / 2);

            var point2 = DrawingFactory.buildPoint(start.x + (double)_getDropOffWidth(), start.y + (double)_getCurveWidth() / 2);

            var point3 = DrawingFactory.buildPoint(start.x, start.y + (double)_getCurveWidth() / 2);

            return
            [
                point0,
                point1,
                point2,
                point3,
            ];
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            // Set after base layout from the source node's width, so a node 100 wide gives a
            // drop-off width of 4.
            _dropOffWidth = _source._getRectangle().width / 25;

        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
                return null;

            if (!_isValid())
            {
                return null;
            }

            var path = _createPath(_start, (double)_curveWidth, (double)_dropOffWidth);

            // A fresh render context is used only to read the stroke width, which widens the hit
            // area around the outline.
            var strokeWidth = _getStyle(new _RenderContext()).strokeWidth;

            if (_PathUtil._contain(path, point.x, point.y) || _PathUtil._containStroke(path, _ShapeUtil._getAppropriateHitestPaddingBy(strokeWidth), point.x, point.y))
            {
                IHitTestResult candidate = new HitTestResult(point, this, this, ElementType.Datum, null);
                if (prediction == null || prediction != null && prediction.predicate(candidate))
                {
                    return candidate;
                }
                return null;

            }
            // A miss returns null here without consulting the base hit test.
            return null;

        }

        /// <summary>
        /// Builds the closed outline from start point a, curve width b and drop-off width c. For
        /// example, with a (0,0), b 10 and c 4 it moves to (0,-5), arcs with radius 4 to (4,-1),
        /// draws lines to (4,5), to the tip (2,9) and to (0,5), then closes back to (0,-5).
        /// </summary>
        IPath _createPath(IPoint a, double b, double c)
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            pathCommands.push(pathCommandBuilder._buildMoveToPathCommand(a.x, a.y - b / 2));

            pathCommands.push(pathCommandBuilder._buildSvgArcToPathCommand(c, c, 0, 0, 1, a.x + c, a.y - b / 2 + c, false, 0, 0));

            pathCommands.push(pathCommandBuilder._buildLineToPathCommand(a.x + c, a.y + b / 2, false, 0, 0));

            pathCommands.push(pathCommandBuilder._buildLineToPathCommand(a.x + c / 2, a.y + b / 2 + c, false, 0, 0));

            pathCommands.push(pathCommandBuilder._buildLineToPathCommand(a.x, a.y + b / 2, false, 0, 0));

            pathCommands.push(pathCommandBuilder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }
    }
}
