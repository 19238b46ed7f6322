/*
 * Holds the layout state of a radial Sankey flow between a source node and a target node, and
 * exposes it to drawing, hit testing and adorners. During _layoutContent, the layouter built in
 * the constructor supplies the start and end polar positions and the angular curve width. These
 * three values are shared by every corner getter and by _createPath. Until all three are set, the
 * corner getters return null, the layout shape is a zero rectangle, adorners are empty, and hit
 * tests miss.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SankeyRadialFlowView<TOwnerView> : _BaseSankeyFlowView<ISankeyRadialPlotDefinition, TOwnerView, ISankeyFlowData>, ISankeyRadialFlowView
        where TOwnerView : class, IRadialSankeyPlotView, IWithDefinition<ISankeyRadialPlotDefinition>
    { 
        /// <summary>
        /// Computes start, end and width from the two node views it was given at construction.
        /// </summary>
        private readonly ISankeyRadialFlowViewLayouter _layouter;
        private IPolarCoordinateValue _start;
        private IPolarCoordinateValue _end;
        /// <summary>
        /// Angular width of the flow in radians, applied as ± half around both start and end.
        /// </summary>
        private Double? _curveWidthInRadian;
        private ISankeyRadialNodeView ___SOURCE___SOURCE;
        private ISankeyRadialNodeView ___TARGET___TARGET;

        public _SankeyRadialFlowView(TOwnerView plotView, ISankeyFlowData data, ISankeyRadialNodeView source, ISankeyRadialNodeView target) : base(plotView, data)
        {
            this._source = source;
            this._target = target;
            // The layouter is tied to these source and target nodes; the _source and _target
            // setters are private, so they stay fixed for this view.
            this._layouter = new _SankeyRadialFlowViewLayouter(source, target);
        }
        public IRadialSankeyPlotView _sankeyPlotView()
        {
            return (IRadialSankeyPlotView)this._owner;
        }
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }
        public IPolarCoordinateValue _getStart() {
            return this._start;
        }
        public IPolarCoordinateValue _getEnd()
        {
            return this._end;
        }
        public double? _getCurveWidthInRadian()
        {
            return this._curveWidthInRadian;
        }

        /// <summary>
        /// Each corner keeps its end's radius and offsets the angle by half the width. For example,
        /// start radian 1.0 with width 0.2 gives source start 0.9 and source end 1.1.
        /// </summary>
        private IPolarCoordinateValue _getSourceStartCoordinateValue() {
            if (!(this.__isCoordinateValuesValid())) {
                return null;
            }
            return new _PolarCoordinateValue(this._start._radius, this._start._radian - this._curveWidthInRadian.Value / 2);
        }
        private IPolarCoordinateValue _getSourceEndCoordinateValue()
        {
            if (!(this.__isCoordinateValuesValid()))
            {
                return null;
            }
            return new _PolarCoordinateValue(this._start._radius, this._start._radian + this._curveWidthInRadian.Value / 2);
        }
        private IPolarCoordinateValue _getTargetStartCoordinateValue()
        {
            if (!(this.__isCoordinateValuesValid()))
            {
                return null;
            }
            return new _PolarCoordinateValue(this._end._radius, this._end._radian - this._curveWidthInRadian.Value / 2);
        }
        private IPolarCoordinateValue _getTargetEndCoordinateValue()
        {
            if (!(this.__isCoordinateValuesValid()))
            {
                return null;
            }
            return new _PolarCoordinateValue(this._end._radius, this._end._radian + this._curveWidthInRadian.Value / 2);
        }
        /// <summary>
        /// All three layout values must be present; every corner getter, drawing, hit testing and
        /// bounds depend on this check.
        /// </summary>
        private Boolean __isCoordinateValuesValid() {
            return (this._start != null) && (this._end != null) && (this._curveWidthInRadian != null);
        }

        public IStyle _getStyle(IRenderContext context)
        {
            return this._calculateStyle(context);
        }
        public IRegion _getClippingRegion() {
            return this._getClipping();
        }
        public ISankeyRadialNodeView _source {
            get {
                return this.___SOURCE___SOURCE;
            }
            private set {
                this.___SOURCE___SOURCE = value;
            }
        }
        public ISankeyRadialNodeView _target {
            get {
                return this.___TARGET___TARGET;
            }
            private set {
                this.___TARGET___TARGET = value;
            }
        }
        /// <summary>
        /// The bounding box of the same path used for drawing, expressed by its center, width and
        /// height.
        /// </summary>
        public _RectangleShape _getLayoutShape()
        {
            if (!(this.__isCoordinateValuesValid()))
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
            IRadialSankeyPlotView plotView = this._sankeyPlotView();
            IPath path = this._createPath(plotView, this._getSourceStartCoordinateValue(), this._getSourceEndCoordinateValue(), this._getTargetStartCoordinateValue(), this._getTargetEndCoordinateValue());
            IRectangle bounds = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
            return new _RectangleShape(bounds.center.x, bounds.center.y, bounds.width, bounds.height, 0);
        }
        public override ISankeyPlotView _getSankeyPlotView()
        {
            return this._sankeyPlotView();
        }
        public override ISankeyNodeView _getSourceNodeView()
        {
            return this._source;
        }
        public override ISankeyNodeView _getTargetNodeView() {
            return this._target;
        }
        /// <summary>
        /// Adorner points are the four band corners, in the order source start, source end, target
        /// start, target end.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            List<IPoint> locations = new List<IPoint>();
            if (!(this.__isCoordinateValuesValid()))
            {
                return new List<IPoint>();
            }
            ISankeyRadialCoordinateSystemView coordinateSystem = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            IPoint point1 = coordinateSystem._toPoint(this._getSourceStartCoordinateValue());
            IPoint point2 = coordinateSystem._toPoint(this._getSourceEndCoordinateValue());
            IPoint point3 = coordinateSystem._toPoint(this._getTargetStartCoordinateValue());
            IPoint point4 = coordinateSystem._toPoint(this._getTargetEndCoordinateValue());

            locations.Add(point1);
            locations.Add(point2);
            locations.Add(point3);
            locations.Add(point4);

            return locations;
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            // If the plot center or either node location is missing, the values from any earlier
            // layout are kept unchanged.
            if (this._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getCenter() == null || this._source._getLocation() == null || this._target._getLocation() == null)
            {
                return;
            }
            this._start = this._layouter._getStartCoordinateValue(this);
            this._end = this._layouter._getEndCoordinateValue(this);
            this._curveWidthInRadian = this._layouter._getCurveWidthInRadian(this);
            // Called only after all three values are updated, so listeners see a consistent shape.
            this._afterShapeChanged();
        }
        /// <summary>
        /// Hits only at the current z-level and only when the point falls inside the band. An
        /// optional prediction can still reject the result.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, Int32 currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._contains(point.x, point.y))
            {
                HitTestResult result = new HitTestResult(point, this, this, ElementType.DataPoint, null);
                if (prediction != null && !prediction.predicate(result))
                {
                    return null;
                }
                return result;
            }
            return null;
        }
        /// <summary>
        /// Position of this view in the owner plot's flow view list.
        /// </summary>
        public override Int32 _getIndex()
        {
            return this._sankeyPlotView()._flowViews.IndexOf(this);
        }
        public override IShape _shape()
        {
            return null;
        }
        /// <summary>
        /// Answers the radial flow interface name with itself, and defers every other name to the
        /// base class.
        /// </summary>
        public override IQueryInterface queryInterface(String name)
        {
            if (name == "ISankeyRadialFlowView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
