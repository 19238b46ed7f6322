/*
 * Draws one Sankey flow as a ribbon of constant thickness between a start point and an end point,
 * joined by cubic curves. The start, end and curve width are not computed here; they arrive
 * through the setters, and until all three are present the view draws nothing, offers no adorners
 * and reports no hit. The outline built by _createPath serves both drawing and hit testing, so the
 * two agree on the shape. Subclasses change the shape by overriding _isValid, _drawShape,
 * _createAdornerLocations and _hitTest, as the drop-off view does for flows without a target.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using ArrayExtension = GrapeCity.DataVisualization.TypeScript.ArrayExtension;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyFlowView<TOwnerView> : _BaseSankeyFlowView<ISankeyXyPlotDefinition, TOwnerView, ISankeyFlowData>,
                                                 ISankeyXyFlowView,
                                                 ISankeyXyFlowGraphicsShape
        where TOwnerView : class, IXySankeyPlotView, IWithDefinition<ISankeyXyPlotDefinition>
    {
        /// <summary>
        /// Centre of the ribbon at the source end, with the thickness split equally above and below
        /// it.
        /// </summary>
        protected IPoint _start;
        protected IPoint _end;
        /// <summary>
        /// Ribbon thickness. It is nullable so that an unset width can be told apart from zero.
        /// </summary>
        protected double? _curveWidth;

        public _SankeyXyFlowView(TOwnerView plotView, ISankeyFlowData data, ISankeyXyNodeView source, ISankeyXyNodeView target) : base(plotView, data)
        {
            _source = source;
            _target = target;
        }

        public IXySankeyPlotView _sankeyPlotView()
        {
            return (IXySankeyPlotView)_owner;
        }

        public ISankeyXyNodeView _source { get; private set; }

        public ISankeyXyNodeView _target { get; private set; }

        /// <summary>
        /// Returns the view itself, so _drawView reaches whichever _drawShape override the runtime
        /// type supplies.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        public override ISankeyPlotView _getSankeyPlotView()
        {
            return _sankeyPlotView();
        }

        public override ISankeyNodeView _getSourceNodeView()
        {
            return _source;
        }

        public override ISankeyNodeView _getTargetNodeView()
        {
            return _target;
        }

        public IPoint _getStart()
        {
            return _start;
        }

        public IPoint _getEnd()
        {
            return _end;
        }

        public double? _getCurveWidth()
        {
            return _curveWidth;
        }

        public void _setStart(IPoint value)
        {
            _start = value;
        }

        public void _setEnd(IPoint value)
        {
            _end = value;
        }

        public void _setCurveWidth(double value)
        {
            _curveWidth = value;
        }

        protected virtual bool _isValid()
        {
            return _start != null && _end != null && _curveWidth != null;
        }

        /// <summary>
        /// The index is the flow's position in the owner's flow list, so it changes if that list is
        /// reordered.
        /// </summary>
        public override int _getIndex()
        {
            return _sankeyPlotView()._flowViews.indexOf(this);
        }

        public IStyle _getStyle(IRenderContext context)
        {
            return _calculateStyle(context);
        }

        public virtual IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        public virtual void _drawShape(IRender render, IRenderContext context)
        {
            if (!_isValid())
                return;

            render.beginTransform();
            {
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, _getStyle(context));
                render.drawPath(_createPath(_start, _end, (double)_curveWidth), PathFillType.None, LineCap.Round, LineJoin.Round);


            }
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            if (!_isValid())
            {
                return [];
            }

            // Adorners mark the top and bottom corners at each end of the ribbon. For example,
            // start (0,0), end (100,40) and width 10 give (0,-5), (0,5), (100,35) and (100,45).
            var start = _start;
            var end = _end;
            var width = (double)_curveWidth;

            var point1 = DrawingFactory.buildPoint(start.x, start.y - width / 2);
            var point2 = DrawingFactory.buildPoint(start.x, start.y + width / 2);
            var point3 = DrawingFactory.buildPoint(end.x, end.y - width / 2);
            var point4 = DrawingFactory.buildPoint(end.x, end.y + width / 2);

            return [
                point1,
                point2,
                point3,
                point4,
            ];
        }

        /// <summary>
        /// Layout computes no geometry here; it only signals that the shape changed.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            _afterShapeChanged();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
                return null;

            if (!_isValid())
            {
                return null;
            }

            var path = _createPath(_start, _end, (double)_curveWidth);

            // The stroke width, read with a fresh render context, widens the hit area beyond the
            // filled outline.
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
            // Only points outside both the outline and its stroke padding fall through to the base
            // hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IShape _shape()
        {
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers only for its own Sankey flow key and leaves every other interface name to
            // the base.
            if (name == ObjectModelPropertyKey.ISankeyXyFlowView)
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Builds the ribbon: the top edge curves from a to b with both control points at the
        /// horizontal midpoint, then the path goes down the b end, back along the bottom edge and
        /// closes. For example, with a (0,0), b (100,40) and c 10 it moves to (0,-5), curves via
        /// (50,-5) and (50,35) to (100,35), draws a line to (100,45), curves via (50,45) and (50,5)
        /// to (0,5), then closes. The midpoint control points make both ends leave horizontally.
        /// </summary>
        IPath _createPath(IPoint a, IPoint b, double c)
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            pathCommands.push(pathCommandBuilder._buildMoveToPathCommand(a.x, a.y - c / 2));
            pathCommands.push(pathCommandBuilder._buildCurveToPathCommand((a.x + b.x) / 2, a.y - c / 2, (a.x + b.x) / 2, b.y - c / 2, b.x, b.y - c / 2));
            pathCommands.push(pathCommandBuilder._buildLineToPathCommand(b.x, b.y + c / 2));
            pathCommands.push(pathCommandBuilder._buildCurveToPathCommand((b.x + a.x) / 2, b.y + c / 2, (b.x + a.x) / 2, a.y + c / 2, a.x, a.y + c / 2));
            pathCommands.push(pathCommandBuilder._buildClosePathCommand());
            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }
    }

}
