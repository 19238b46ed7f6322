/*
 * Draws a flow that leaves a source node without reaching a target, as a small closed tab beside
 * the flow's start point. Layout sets the tab width from the source node's rectangle width.
 * Drawing, adorner placement and hit testing each rebuild the same path from the start point, the
 * curve width and that tab width. Until all three values exist, drawing does nothing, adorners are
 * empty and hit tests return null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyDropOffView<TOwnerView> : _SankeyXyFlowView<TOwnerView>, ISankeyXyDropOffFlowGraphicsShape where TOwnerView : class, IXySankeyPlotView, IWithDefinition<ISankeyXyPlotDefinition>
    {
        private double? _dropOffWidth;
        /// <summary>
        /// The target is passed to the base flow view as null, and the tab width stays null until
        /// layout runs.
        /// </summary>
        public _SankeyDropOffView(TOwnerView plotView, ISankeyFlowData data, ISankeyXyNodeView source) : base(plotView, data, source, null)
        {
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _SankeyDropOffPointStyleBuilder<_SankeyDropOffView<TOwnerView>>();
        }

        public double? _getDropOffWidth()
        {
            return this._dropOffWidth;
        }

        protected override bool _isValid()
        {
            // All three values must be set. _dropOffWidth in particular is null before the first
            // layout, so drawing is skipped, adorners are empty and hit tests miss.
            return (this._start != null && this._curveWidth != null && this._dropOffWidth != null);
        }

        public override IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public override void _drawShape(IRender render, IRenderContext context)
        {
            if (!this._isValid())
            {
                return;
            }
            render.beginTransform();
            {
                // Clearing first means only the style computed for this context is in effect when
                // the path is drawn.
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, this._getStyle(context));
                render.drawPath(this._createFlowPath(this._getStart(), this._getCurveWidth().Value, this._getDropOffWidth().Value));
            }
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            if (!this._isValid())
            {
                return new List<IPoint>();
            }
            var start = this._getStart();
            var curveWidth = this._getCurveWidth().Value;
            var dropOffWidth = this._getDropOffWidth().Value;

            var points = new List<IPoint>();
            // These are the corners of a box from start.x to start.x + width, reaching
            // curveWidth/24 above and below start.y. For example, start (100,50), curveWidth 48
            // and width 2 give (100,48), (102,48), (102,52) and (100,52).
            points.push(DrawingFactory.buildPoint(start.x, start.y - curveWidth / 24));
            points.push(DrawingFactory.buildPoint(start.x + dropOffWidth, start.y - curveWidth / 24));
            points.push(DrawingFactory.buildPoint(start.x + dropOffWidth, start.y + curveWidth / 24));
            points.push(DrawingFactory.buildPoint(start.x, start.y + curveWidth / 24));
            return points;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            // The tab width is one thirty-second of the source node's rectangle width; for
            // example, a 64-wide node gives 2.
            this._dropOffWidth = this._source._getRectangle().width / 32;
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

            var path = this._createFlowPath(this._start, this._curveWidth.Value, this._dropOffWidth.Value);

            // The style is taken with a fresh render context, so the stroke width does not depend
            // on a caller's context. That stroke width sets the padding used for the stroke test.
            var style = this._getStyle(new _RenderContext());
            var lineWidth = style.strokeWidth;
            // A point counts as a hit if it lies inside the filled path or within the padded
            // stroke.
            if (!_PathUtil._contain(path, point.x, point.y) && !_PathUtil._containStroke(path, _ShapeUtil._getAppropriateHitestPaddingBy(lineWidth), point.x, point.y))
            {
                return null;
            }

            var result = new HitTestResult(point, this, this, ElementType.flow, null);
            // A supplied predicate can still reject the hit.
            if (prediction != null)
            {
                if (!(prediction == null || prediction.predicate(result)))
                {
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// With the same example values (start (100,50), curveWidth 48, width 2), the path moves to
        /// (100,48), draws a small SVG arc of radius 2 with sweep flag 1 to (102,50), lines to
        /// (102,52), then to about (100.083,54), then to (100,52), and closes.
        /// </summary>
        private IPath _createFlowPath(IPoint start, double curveWidth, double dropOffWidth)
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            // MoveTo
            pathCommands.push(
                pathCommandBuilder._buildMoveToPathCommand(
                    start.x,
                    start.y - curveWidth / 24,
                    false, 0, 0)
                );


            // Arc
            pathCommands.push(
                pathCommandBuilder._buildSvgArcToPathCommand(
                    dropOffWidth,
                    dropOffWidth,
                    0, 0, 1,
                    start.x + dropOffWidth,
                    start.y - curveWidth / 24 + dropOffWidth,
                    false, 0, 0)
                );


            // LineTo
            pathCommands.push(
                pathCommandBuilder._buildLineToPathCommand(
                    start.x + dropOffWidth,
                    start.y + curveWidth / 24,
                    false, 0, 0)
                );


            // LineTo
            pathCommands.push(
                pathCommandBuilder._buildLineToPathCommand(
                    start.x + dropOffWidth / 24,
                    start.y + curveWidth / 24 + dropOffWidth,
                    false, 0, 0)
                );


            // LineTo
            pathCommands.push(
                pathCommandBuilder._buildLineToPathCommand(
                    start.x,
                    start.y + curveWidth / 24,
                    false, 0, 0)
                );

            // ClosePath
            pathCommands.push(
                pathCommandBuilder._buildClosePathCommand()
                );

            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }
    }
}
