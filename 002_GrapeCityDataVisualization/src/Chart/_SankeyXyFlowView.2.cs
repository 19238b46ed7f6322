/*
 * Draws one Sankey flow as a band of fixed thickness from a start point to an end point, linking a
 * source node view to a target node view. The start, end and thickness are not computed here;
 * callers supply them through the setters, and until all three are set, drawing, adorner placement
 * and hit testing do nothing. The same outline path is built for drawing and for hit testing.
 * Drawing goes through _getGraphicsShape, which returns the view itself, so subclasses change the
 * drawn shape by overriding _drawShape and _isValid.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyFlowView : _SankeyFlowView, ISankeyXyFlowView, ISankeyXyFlowGraphicsShape
    {
        /// <summary>
        /// Null until set through the setters; _isValid gates every geometric operation on them.
        /// </summary>
        protected IPoint _start;
        protected IPoint _end;
        /// <summary>
        /// Full thickness of the band; the upper and lower edges lie width / 2 on either side of
        /// the start and end points.
        /// </summary>
        protected double? _curveWidth;

        /// <summary>
        /// Source and target are assigned only in the constructor because their setters are
        /// private; a drop-off flow passes null as the target.
        /// </summary>
        private ISankeyXyNodeView _sourceNode;
        public ISankeyXyNodeView _source
        {
            get
            {
                return _sourceNode;
            }
            private set
            {
                _sourceNode = value;
            }
        }

        private ISankeyXyNodeView _targetNode;
        public ISankeyXyNodeView _target
        {
            get
            {
                return _targetNode;
            }
            private set
            {
                _targetNode = value;
            }
        }

        public _SankeyXyFlowView(ISankeyXyPlotView plotView, ISankeyFlowData data, ISankeyXyNodeView source, ISankeyXyNodeView target, IPointStyleBuilder pointStyleBuilder)
            :base(plotView, data, pointStyleBuilder)
        {
            _source = source;
            _target = target;
        }

        public ISankeyXyPlotView _sankeyPlotView()
        {
            // Yields null when the owner is not an ISankeyXyPlotView.
            return _owner as ISankeyXyPlotView;
        }

        public virtual IRegion _getClippingRegion()
        {
            return _getClipping();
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

        public override int _getIndex()
        {
            // The index is this view's position in the owning plot's flow view list.
            return _sankeyPlotView()._flowViews.indexOf(this);
        }

        public override IShape _shape()
        {
            // No separate shape object exists; the view acts as its own graphics shape.
            return null;
        }

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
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
            // All three must be set; subclasses override this to change which parts are required.
            return _start != null && _end != null && _curveWidth != null;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            return _calculateStyle(context);
        }
        
        public virtual void _drawShape(IRender render, IRenderContext context)
        {
            if (!_isValid())
            {
                return;
            }
            render.beginTransform();
            _StyleUtility._applyStyle(render, _getStyle(context));
            render.drawPath(this.paths(_start, _end, _curveWidth.Value),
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

            var start = _start;
            var end = _end;
            double width = _curveWidth.Value;

            // The top and bottom of the band at each end; start (0, 10) with width 20 gives (0, 0)
            // and (0, 20).
            return new List<IPoint>
            {
                DrawingFactory.buildPoint(start.x, start.y - width / 2),
                DrawingFactory.buildPoint(start.x, start.y + width / 2),
                DrawingFactory.buildPoint(end.x, end.y - width / 2),
                DrawingFactory.buildPoint(end.x, end.y + width / 2)
            };
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // No geometry is computed during layout; it only signals the shape change, since the
            // geometry arrives through the setters.
            _afterShapeChanged();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Dispatching through _getGraphicsShape lets a subclass's _drawShape override take
            // effect.
            this._getGraphicsShape()._drawShape(render, context);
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
            // The path is rebuilt here rather than cached, so it always matches the current start,
            // end and width.
            var path = this.paths(this._start, this._end, this._curveWidth.Value);
            var padding = this._getStyle(new _RenderContext()).strokeWidth;
            // A point counts as a hit if it lies inside the filled band or within a padding
            // derived from the stroke width of its outline.
            if(_PathUtil._contain(path, point.x, point.y) || _PathUtil._containStroke(path, _ShapeUtil._getAppropriateHitestPaddingBy(padding), point.x, point.y))
            {
                IHitTestResult result = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Flow);
                // With no prediction, any hit is accepted; otherwise the predicate can reject it,
                // and the result is then null.
                if (prediction == null || (prediction != null && prediction.predicate(result)))
                {
                    return result;
                }
                
                return null;
            }
            // When the band is missed, the base class gets the chance to report a hit.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers its own interface name and passes all other names to the base.
            if (name == "ISankeyXyFlowView")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Builds the band outline; with a = (0, 10), b = (100, 40) and width 20, it moves to (0,
        /// 0), curves to (100, 30) via controls (50, 0) and (50, 30), goes down to (100, 50),
        /// curves back to (0, 20) via (50, 50) and (50, 20), then closes.
        /// </summary>
        private IPath paths(IPoint a, IPoint b, double width)
        {
            var commands = new List<IPathCommand>();
            IPathCommandBuilder commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            commands.push(commandBuilder._buildMoveToPathCommand(a.x,
                                                                 a.y - width / 2,
                                                                 false,
                                                                 0,
                                                                 0));

            // top line
            commands.push(commandBuilder._buildCurveToPathCommand((a.x + b.x) / 2, a.y - width / 2,
                                                    (a.x + b.x) / 2, b.y - width / 2,
                                                    b.x, b.y - width / 2,
                                                    false,
                                                    0,
                                                    0));

            // bottom line                                                    
            commands.push(commandBuilder._buildLineToPathCommand(b.x,
                                                                 b.y + width / 2,
                                                                 false,
                                                                 0,
                                                                 0));
            // Mirrors the top curve, with both control points at the horizontal midpoint, so the
            // lower edge runs parallel to the upper edge and the band keeps a vertical thickness
            // equal to width.
            commands.push(commandBuilder._buildCurveToPathCommand((b.x + a.x) / 2, b.y + width / 2,
                                                    (b.x + a.x) / 2, a.y + width / 2,
                                                    a.x, a.y + width / 2,
                                                    false,
                                                    0,
                                                    0));

            // Closing joins (a.x, a.y + width / 2) back up to the starting point, forming the
            // band's left edge.
            commands.push(commandBuilder._buildClosePathCommand());
            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

    }
}
