/*
 * Draws a Sankey drop-off: a flow that leaves its source node with no target, shown as a small
 * closed tab at the flow's start point rather than a band to an end point. It reuses the base flow
 * view's start point, curve width, style and hit-test plumbing, and adds a drop-off width that
 * layout derives from the source node's rectangle. Drawing, adorner placement and hit testing need
 * the start, curve width and drop-off width all set; until then each returns nothing.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyDropOffView : _SankeyXyFlowView, ISankeyXyDropOffFlowGraphicsShape, ISankeyXyFlowGraphicsShape
    {
        /// <summary>
        /// Passes null as the target node to the base, so this flow has a source node only.
        /// </summary>
        public _SankeyDropOffView(ISankeyXyPlotView plotView, ISankeyFlowData data, ISankeyXyNodeView source, IPointStyleBuilder pointStyleBuilder) 
            :base(plotView, data, source, null, pointStyleBuilder)
        {
        }

        /// <summary>
        /// Null until _layoutContent runs; it sets both the tab's horizontal extent and the radius
        /// of its arc.
        /// </summary>
        private double? _dropOffWidth;

        public double? _getDropOffWidth()
        {
            return _dropOffWidth;
        }

        /// <summary>
        /// Replaces the base check on the end point, which a drop-off never sets, with a check on
        /// the drop-off width.
        /// </summary>
        protected override bool _isValid()
        {
            return _start != null && _curveWidth != null && _dropOffWidth != null;
        }

        public override void _drawShape(IRender render, IRenderContext context)
        {
            if (!_isValid())
            {
                return;
            }
            render.beginTransform();
            _StyleUtility._applyStyle(render, _getStyle(context));
            // The tab outline is rebuilt on every draw from the current start, curve width and
            // drop-off width, with the same fill, cap and join settings as the base flow.
            render.drawPath(this.__getSankeyDropOffPath(_getStart(), _getCurveWidth().Value, _getDropOffWidth().Value),
                GrapeCity.DataVisualization.Options.PathFillType.Evenodd,
                GrapeCity.DataVisualization.Options.LineCap.Butt,
                GrapeCity.DataVisualization.Options.LineJoin.Miter, null, null);
            _StyleUtility._clearStyle(render);
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            if (!_isValid())
            {
                return new List<IPoint>();
            }
            var start = _getStart();
            double width = _getCurveWidth().Value;
            double dropoffWidth = _getDropOffWidth().Value;

            var res = new List<IPoint>();
            // The four points are the corners of a rectangle from start.x to start.x +
            // dropoffWidth, spanning width / 4 above and below start.y; the arc's bulge and the
            // tab's lower point lie outside it.
            res.push(DrawingFactory.buildPoint(start.x, start.y - width / 4));
            res.push(DrawingFactory.buildPoint(start.x + dropoffWidth, start.y - width / 4));
            res.push(DrawingFactory.buildPoint(start.x + dropoffWidth, start.y + width / 4));
            res.push(DrawingFactory.buildPoint(start.x, start.y + width / 4));

            return res;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Base layout runs first; the drop-off width is then set from the source node.
            base._layoutContent(render, context);
            // A source rectangle 40 wide gives a drop-off width of 5.
            _dropOffWidth = _source._getRectangle().width / 8;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (!this._isValid())
            {
                return null;
            }
            // Tests the tab path the same way the base tests its band, but a miss returns null
            // instead of deferring to the base hit test.
            var path = this.__getSankeyDropOffPath(this._start, this._curveWidth.Value, this._dropOffWidth.Value);
            // The stroke width comes from the style computed with a fresh render context, not the
            // one used for drawing.
            var padding = this._getStyle(new _RenderContext()).strokeWidth;            
            if(_PathUtil._contain(path, point.x, point.y) || _PathUtil._containStroke(path, _ShapeUtil._getAppropriateHitestPaddingBy(padding), point.x, point.y))
            {
                IHitTestResult result = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Flow);
                if (prediction == null || (prediction != null && prediction.predicate(result)))
                {
                    return result;
                }
                return null;
            }
            return null;
        }


        /// <summary>
        /// Builds the closed tab outline; with start (100, 50), width 20 and dropoffWidth 5 it runs
        /// (100, 45), arc to (105, 50), line to (105, 55), line to (101.25, 60), line to (100, 55),
        /// then closes.
        /// </summary>
        private IPath __getSankeyDropOffPath(IPoint a, double width, double dropoffWidth)
        {
            var commands = new List<IPathCommand>();
            IPathCommandBuilder commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            commands.push(commandBuilder._buildMoveToPathCommand(a.x,
                                                                 a.y - width / 4,
                                                                 false,
                                                                 0,
                                                                 0));

            // Both radii equal dropoffWidth and the end lies dropoffWidth to the right of and
            // below the start, so the arc is a quarter circle bulging up and to the right.
            commands.push(commandBuilder._buildSvgArcToPathCommand(dropoffWidth,
                                                                   dropoffWidth,
                                                                   0,
                                                                   0,
                                                                   1,
                                                                   a.x + dropoffWidth,
                                                                   a.y - width / 4 + dropoffWidth,
                                                                   false,
                                                                   0,
                                                                   0));
            commands.push(commandBuilder._buildLineToPathCommand(a.x + dropoffWidth,
                                                                 a.y + width / 4,
                                                                 false,
                                                                 0,
                                                                 0));
            // This point sits dropoffWidth below the band's lower edge, a quarter of the way
            // across, forming the tab's lower point before the outline returns to start.x.
            commands.push(commandBuilder._buildLineToPathCommand(a.x + dropoffWidth / 4,
                                                                 a.y + width / 4 + dropoffWidth,
                                                                 false,
                                                                 0,
                                                                 0));
            commands.push(commandBuilder._buildLineToPathCommand(a.x,
                                                                 a.y + width / 4,
                                                                 false,
                                                                 0,
                                                                 0));

            commands.push(commandBuilder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }
    }
}
