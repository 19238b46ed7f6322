/*
 * A flow band in an XY Sankey chart, joining a source node view to a target node view and drawn as
 * a closed ribbon bounded by two cubic Bézier curves. Start point, end point and curve width are
 * pushed in through the setters; until all three are set, drawing, adorner placement and hit
 * testing do nothing. The ribbon path is rebuilt from those three values on every draw and hit
 * test rather than stored. Layout only signals a shape change, and drawing goes through the
 * graphics-shape interface, which is this object itself.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.Infra.Graphics;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.Chart.IXyElementView;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// xySankeyFlowView.
    /// </summary>
    public class _SankeyXyFlowView<TOwnerView> : _BaseSankeyFlowView<ISankeyXyPlotDefinition,TOwnerView,ISankeyFlowData>, ISankeyXyFlowView
    where TOwnerView:class,IXySankeyPlotView,IWithDefinition<ISankeyXyPlotDefinition>
    {
        /// <summary>
        /// Start and end are the vertical centres of the band's two ends; the ribbon spans half the
        /// curve width above and half below each of them.
        /// </summary>
        protected IPoint _start { get; set; }
        protected IPoint _end { get; set; }
        /// <summary>
        /// Nullable so that _isValid can tell a width that was never set from a real one.
        /// </summary>
        protected double? _curveWidth { get; set; }

        public _SankeyXyFlowView(TOwnerView plotView,ISankeyFlowData data, ISankeyXyNodeView source, ISankeyXyNodeView target) : base(plotView,data)
        {
            this._source = source;
            this._target = target;
        }

        public IXySankeyPlotView _sankeyPlotView()
        {
            return (IXySankeyPlotView)this._owner;
        }
        
        public IGraphicsShape _getGraphicsShape()
        {
            return this;
        }
        public IPoint _getStart()
        {
            return this._start;
        }
        public IPoint _getEnd()
        {
            return this._end;
        }
        public double? _getCurveWidth()
        {
            return this._curveWidth;
        }
        public void _setStart(IPoint value)
        {
            this._start = value;
        }
        public void _setEnd(IPoint value)
        {
            this._end = value;
        }
        /// <summary>
        /// Takes a non-null value, so once set the width cannot be cleared back to null through
        /// this method.
        /// </summary>
        public void _setCurveWidth(double value)
        {
            this._curveWidth = value;
        }
        /// <summary>
        /// Every caller that later reads _curveWidth.Value checks this first, so the Value access
        /// cannot throw.
        /// </summary>
        protected virtual bool _isValid()
        {
            return this._start != null && this._end != null && this._curveWidth != null;
        }
        public IStyle _getStyle(IRenderContext context)
        {
            return this._calculateStyle(context);
        }
        public virtual IRegion _getClippingRegion()
        {
            return this._getClipping(
);
        }
        public virtual void _drawShape(IRender render, IRenderContext context)
        {            
            if (!this._isValid())
                return;
            render.beginTransform();
            {
                // The previous render style is cleared before the computed style is applied, so
                // earlier settings do not carry into this path.
                _StyleUtility._clearStyle(render);
                var style = this._getStyle(context);
                _StyleUtility._applyStyle(render,style);                
                render.drawPath(
                    this._createPath(this._start, this._end, this._curveWidth.Value), 
                    PathFillType.Nonzero, 
                    LineCap.Butt, 
                    LineJoin.Miter, 
                    null,
                    null);
                render.restoreTransform();                
            }
            
        }
        protected override List<IPoint> _createAdornerLocations()
        {
            if (!this._isValid())
                return new List<IPoint>();
            var start = this._start;
            var end = this._end;
            var curveWidth = this._curveWidth.Value;
            // Four handles, the top and bottom corners of the start edge and then of the end edge;
            // for start (10,50) and width 20 the first two are (10,40) and (10,60).
            return new List<IPoint>(){
                DrawingFactory.buildPoint(start.x,start.y-curveWidth/2),
                DrawingFactory.buildPoint(start.x,start.y+curveWidth/2),
                DrawingFactory.buildPoint(end.x,end.y-curveWidth/2),
                DrawingFactory.buildPoint(end.x,end.y+curveWidth/2),
            };
        }

        protected override void _layoutContent(IRender render,IRenderContext context)
        {
            this._afterShapeChanged();
        }

        protected override void _drawView(IRender render,IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render,context);
        }
        /// <summary>
        /// A point hits the flow only on its own z-level and when it falls inside the filled ribbon
        /// or within the padded stroke; otherwise the base class decides.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point,int currentZLevel,IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
                return null;
            if (!this._isValid() )
            {
                return null;
            }
            var path = this._createPath(this._start, this._end, this._curveWidth.Value);
            // No render context exists during hit testing, so the style is computed with a fresh
            // one just to obtain the stroke width used for padding.
            var style = this._getStyle(new _RenderContext());
            var strokeWidth = style.strokeWidth;
            if (!_PathUtil._contain(path,point.x,point.y)&&!_PathUtil._containStroke(path,_ShapeUtil._getAppropriateHitestPaddingBy(strokeWidth),point.x,point.y))
            {
                return base._hitTest(point,currentZLevel,prediction);
            }
            else
            {
                var result = new HitTestResult(point,this,this,ElementType.Path,null);
                // A match is still dropped when the supplied prediction rejects it, and then no
                // base lookup is made.
                if(prediction == null || prediction.predicate(result))
                    return result;
                return null;
            } 
        }
        /// <summary>
        /// Both curves put their control points at the horizontal midpoint, giving horizontal
        /// tangents at each end; for start (0,50), end (100,80), width 20 the path goes (0,40),
        /// curves through (50,40),(50,70) to (100,70), lines to (100,90), curves through
        /// (50,90),(50,60) to (0,60) and closes.
        /// </summary>
        private IPath _createPath(IPoint start, IPoint end, double width)
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            pathCommands.push(
                pathCommandBuilder._buildMoveToPathCommand(start.x,start.y - width/2),
                pathCommandBuilder._buildCurveToPathCommand((start.x +  end.x)/2,start.y - width/2,(start.x +  end.x)/2,end.y - width/2,end.x,end.y - width/2),
                pathCommandBuilder._buildLineToPathCommand(end.x,end.y + width/2),
                pathCommandBuilder._buildCurveToPathCommand((end.x +  start.x)/2,end.y + width/2,(end.x +  start.x)/2,start.y + width/2,start.x,start.y + width/2),
                pathCommandBuilder._buildClosePathCommand()
                );
            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }
        public ISankeyXyNodeView _source { get; private set; }
        public ISankeyXyNodeView _target { get; private set; } 
         
        public override ISankeyPlotView _getSankeyPlotView()
        {
            return this._sankeyPlotView();
        }

        public override ISankeyNodeView _getSourceNodeView()
        {
            return this._source;
        }

        public override ISankeyNodeView _getTargetNodeView()
        {
            return this._target;
        }

        /// <summary>
        /// The index is this view's position in the owning plot's list of flow views.
        /// </summary>
        public override int _getIndex()
        {
            return this._sankeyPlotView()._flowViews.indexOf(this);
        }

        public override IShape _shape()
        {
            return null;
        }

        /// <summary>
        /// Answers the name "SankeyXyFlowView" with this object and passes every other name to the
        /// base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "SankeyXyFlowView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
