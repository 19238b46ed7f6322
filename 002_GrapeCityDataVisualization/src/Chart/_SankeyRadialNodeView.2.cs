/*
 * Draws and hit-tests one Sankey node shown as a ring segment in a radial coordinate system. The
 * node's geometry is kept as a polar location, an angular width and a radial height, and each
 * setter notifies the base view after storing its value. _layout turns that geometry into a
 * graphics shape using the owner's coordinate system centre and outer radius, and _drawView paints
 * that shape. The exact shape, the bounding box, the adorner points and the hit test each compute
 * the same segment again on their own. The node's weight is the total of its incoming and outgoing
 * flow weights, and its tooltip is evaluated from a configured template or from a default one
 * built from those flows.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

using dt = dq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialNodeView : _SankeyNodeView, ISankeyRadialNodeView
    {
        public _SankeyRadialNodeView(ISankeyRadialPlotView ownerView, DataValueType value, ISankeyNodeStyleBuilder nodeStyleBuilder = null)
        : base(ownerView, value, nodeStyleBuilder)
        {
            // Both flow lists start empty, so _weight returns 0 and the default tooltip has no
            // flow lines until the lists hold flows.
            this._incomes = new List<ISankeyRadialFlowView>();
            this._outcomes = new List<ISankeyRadialFlowView>();
        }

        /// <summary>
        /// Polar position of the node's centre. While it is null, _layout does nothing and leaves
        /// _graphicsShape unchanged.
        /// </summary>
        private IPolarCoordinateValue location;

        /// <summary>
        /// Angular span of the segment, centred on location's angle, so the segment covers angle ±
        /// widthInRadian/2.
        /// </summary>
        private double widthInRadian;
        /// <summary>
        /// Radial thickness measured inward from the outer radius, so the inner radius is radius -
        /// heightInRadius.
        /// </summary>
        private double heightInRadius;
   
        /// <summary>
        /// Builds _graphicsShape from the stored geometry. It must run before _drawView, which
        /// draws nothing while no shape exists.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            if (this.location == null)
            {
                return;
            }

            var coordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            IPoint center = coordinateSystemView._getCenter();
            // Without a centre the segment cannot be placed, so layout stops and keeps any shape
            // built earlier.
            if (center == null)
            {
                return;
            }

            double outerRadius = 0;
            double innerRadius = 0;
            double startAngle = 0;
            double endAngle = 0;
            ISankeyNodeOption sankeyNodeOption = null;

            // The location angle is passed through the coordinate system's adjustment before the
            // start angle is taken, just as _shape does.
            var polarCoordinate = coordinateSystemView._adjustPolarCoordinateRadian(this.location);

            outerRadius = coordinateSystemView._getRadius();
            innerRadius = outerRadius - this.heightInRadius;
            startAngle = polarCoordinate._radian - (this.widthInRadian / 2);
            // The angular width, not an absolute end angle, is what goes to both shape builders in
            // this position.
            endAngle = this.widthInRadian;
            sankeyNodeOption = this._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;

            // With no node option configured, a null border radius is passed to the path builder.
            var borderRadius =
                sankeyNodeOption != null ?
                    sankeyNodeOption.borderRadius :
                    null;

            var pathShape = _PathUtility._buildDonutSegmentWithBorderRadius(
                center.x, center.y,
                outerRadius, innerRadius, startAngle, endAngle, borderRadius);
            // A path shape from the rounded-corner builder is preferred. When that builder returns
            // null, a plain donut shape with the same centre, radii and angles is used.
            if ((pathShape) != null)
            {
                this._graphicsShape = new _PathGraphicsShape(
                    pathShape,
                    PathFillType.WINDING,
                    LineCap.LINECAP_BUTT,
                    LineJoin.LINEJOIN_MITER,
                    this._buildStyle());
            }
            else
            {
                this._graphicsShape = new _DonutGraphicsShape(
                    center.x, center.y,
                    outerRadius, innerRadius, startAngle, endAngle, this._buildStyle());
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._graphicsShape == null)
            {
                return;
            }

            // The shape's style is applied to the render context before drawing, so the draw call
            // picks up its fill and stroke.
            this._applyStyle(this._graphicsShape._getStyle(), context);

            this._graphicsShape._draw(render);
        }

        public List<ISankeyRadialFlowView> _incomes { get; private set; }
        public List<ISankeyRadialFlowView> _outcomes { get; private set; }

        public IPolarCoordinateValue _getLocation()
        {
            return this.location;
        }
        /// <summary>
        /// Each geometry setter stores the value and then calls _afterShapeChanged, so the base
        /// view learns that the node's geometry has changed.
        /// </summary>
        public void _setLocation(IPolarCoordinateValue value)
        {
            this.location = value;
            this._afterShapeChanged();
        }

        public double _getWidthInRadian()
        {
            return this.widthInRadian;
        }

        public void _setWidthInRadian(double value)
        {
            this.widthInRadian = value;
            this._afterShapeChanged();
        }

        public double _getHeightInRadius()
        {
            return this.heightInRadius;
        }

        public void _setHeightInRadius(double value)
        {
            this.heightInRadius = value;
            this._afterShapeChanged();
        }

        /// <summary>
        /// Yields null when the owner is not a radial Sankey plot view, so the callers below depend
        /// on the owner having that type.
        /// </summary>
        public ISankeyRadialPlotView _sankeyPlotView()
        {
            return this._owner as ISankeyRadialPlotView;
        }

        /// <summary>
        /// Returns the axis-aligned box around the segment's four corner points. Example: corners
        /// at x 10, 20, 30, 25 give minX 10 and maxX 30, so the centre x is 20 and the width is 20.
        /// Arc bulges between the corners are not included.
        /// </summary>
        public _RectangleShape _getLayoutShape()
        {
            var coordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            _PolarCoordinateValue outerLeft, outerRight, innerLeft, innerRight;

            double maxRadius = coordinateSystemView._getRadius();

            // Unlike _layout and _shape, this uses the raw location angle, without the coordinate
            // system's adjustment.
            outerLeft = new _PolarCoordinateValue(maxRadius, this.location._radian - (widthInRadian / 2));
            outerRight = new _PolarCoordinateValue(maxRadius, this.location._radian + (widthInRadian / 2));
            innerLeft = new _PolarCoordinateValue(maxRadius - heightInRadius, this.location._radian - (widthInRadian / 2));
            innerRight = new _PolarCoordinateValue(maxRadius - heightInRadius, this.location._radian + (widthInRadian / 2));

       

            var points = new List<IPoint>();
            points.push(coordinateSystemView._toPoint(innerLeft));
            points.push(coordinateSystemView._toPoint(outerLeft));
            points.push(coordinateSystemView._toPoint(outerRight));
            points.push(coordinateSystemView._toPoint(innerRight));

            double? minX = null;
            double? minY = null;
            double? maxX = null;
            double? maxY = null;

            // The nullable minima and maxima start unset, so the first point seeds all four
            // values.
            for (var i = 0; i < points.Count; ++i)
            {
                var p = points[i];
                if (minX == null || p.x < minX)
                {
                    minX = p.x;
                }
                if (minY == null || p.y < minY)
                {
                    minY = p.y;
                }
                if (maxX == null || p.x > maxX)
                {
                    maxX = p.x;
                }
                if (maxY == null || p.y > maxY)
                {
                    maxY = p.y;
                }
            }
            return new _RectangleShape(
                ((double)minX + (double)maxX) / 2,
                ((double)minY + (double)maxY) / 2,
                (double)maxX - (double)minX,
                (double)maxY - (double)minY);

        }

        /// <summary>
        /// Null and NaN flow weights are skipped by _sum, so they add nothing to the total.
        /// </summary>
        public override double _weight()
        {
           return _sum(this._incomes)  + this._sum(this._outcomes);
        }

        public override int _getIndex()
        {
            // The index is this node's position in the owning plot's node list.
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(this._sankeyPlotView()._nodeViews, this);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Returns this node when the name matches its own interface key. Every other name is
            // passed to the base class.
            if (name == dt.j("구개축핵볎)쇾숊", 61699))
            {
                return this;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Gives the exact ring segment: centre, outer radius, inner radius = outer - height, an
        /// adjusted start angle and the angular width.
        /// </summary>
        protected override IShape _shape()
        {
            var coordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            IPoint center = coordinateSystemView._getCenter();

            double outerRadius = coordinateSystemView._getRadius();

            double innerRadius = outerRadius - heightInRadius;

            double _startAngle = coordinateSystemView._adjustPolarCoordinateRadian(this.location)._radian - (widthInRadian / 2);

            double _angle = widthInRadian;

            return new _DonutShape(center,
                outerRadius,
                innerRadius,
                _startAngle,
                _angle);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only nodes on the z-level being tested can match. Other levels return null without
            // falling through to the base test.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._isPolarDonut(this, point))
            {
                var result = new HitTestResult(point, this, this, ElementType.SANKEY_NODE);

                // A supplied prediction can reject a geometric hit, and then the result is null.
                if (prediction != null)
                {
                    if (prediction == null || !prediction.predicate(result))
                    {
                        return null;
                    }
                }
                return result;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Tests the distance first, with squared values to avoid a square root, and then the
        /// angle. Example: start normalizes from -0.2 to about 6.083, and with width 0.4 the end
        /// normalizes to about 0.2. Since start &gt; end the range wraps past 0, so a point at
        /// angle 0.1 passes through a &lt;= end.
        /// </summary>
        private bool _isPolarDonut(ISankeyRadialNodeView node, IPoint position)
        {
            var coordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            IPoint center = coordinateSystemView._getCenter();
            {
                double maxRadius = coordinateSystemView._getRadius();
                double minRadius = maxRadius - node._getHeightInRadius();
                // Despite its name, this variable holds the normalized start angle of the segment.
                double type = this.normalize(node._getLocation()._radian - (node._getWidthInRadian() / 2));
                double angle = node._getWidthInRadian();
                double x = position.x - center.x;
                double y = position.y - center.y;
                double dist2 = x * x + y * y;
                double innerDist2 = minRadius * minRadius;
                double outerDist2 = maxRadius * maxRadius;
                if (dist2 < innerDist2)
                {
                    return false;
                }
                if (dist2 > outerDist2)
                {
                    return false;
                }
                double end = normalize(type + angle);
                double a = normalize(coordinateSystemView._toPolar(position)._radian);
                if (type <= end)
                {
                    return a >= type && a <= end;
                }
                else
                {
                    return a >= type || a <= end;
                }

            }
        }

        /// <summary>
        /// Maps any angle into [0, 2π). C# % keeps the sign of the dividend, so negative remainders
        /// get 2π added. Example: -1 becomes 2π - 1 ≈ 5.283.
        /// </summary>
        private double normalize(double a)
        {
            a %= _Utility._PI2;
            if (a < 0)
            {
                a += _Utility._PI2;
            }
            return a;
        }

        /// <summary>
        /// Adds up the flow weights, skipping null and NaN. Example: weights 2, NaN, null and 3
        /// give 5. An empty list gives 0.
        /// </summary>
        private double _sum(List<ISankeyRadialFlowView> flow)
        {
            double count = 0;
            foreach (var item in flow)
            {
                var weight = item._weight;
                if (weight != null && !double.IsNaN((double)weight))
                {
                    count += (double)weight;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the corner points in the order outer-left, outer-right, inner-left, inner-right,
        /// using the unadjusted location angle like _getLayoutShape.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var coordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            _PolarCoordinateValue outerLeft, outerRight, innerLeft, innerRight;

            double maxRadius = coordinateSystemView._getRadius();

            outerLeft = new _PolarCoordinateValue(maxRadius, this.location._radian - (widthInRadian / 2));
            outerRight = new _PolarCoordinateValue(maxRadius, this.location._radian + (widthInRadian / 2));
            innerLeft = new _PolarCoordinateValue(maxRadius - heightInRadius, this.location._radian - (widthInRadian / 2));
            innerRight = new _PolarCoordinateValue(maxRadius - heightInRadius, this.location._radian + (widthInRadian / 2));

      

            var points = new List<IPoint>();
            points.push(coordinateSystemView._toPoint(outerLeft));
            points.push(coordinateSystemView._toPoint(outerRight));
            points.push(coordinateSystemView._toPoint(innerLeft));
            points.push(coordinateSystemView._toPoint(innerRight));

            return points;
        }

        protected override string _createTooltipHtmlContent(IPlotConfigTooltipOption tooltipOption)
        {
            //1. build tooltip content

            string content = this._getTooltipTemplate(tooltipOption);
            // With no template and no tooltip option there is no content, so no tooltip HTML is
            // produced.
            if (content == null)
            {
                return null;
            }

            //2. build template syntax tree

            _TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();

            var exp = engine.parse(content);

            //3. build proxies

            var nodeTextProxy = new _SankeyRadialNodeTooltipTextProxy(this);

            var plotView = this._sankeyPlotView();
            var pluginOptions = plotView._getDefinition()._plotConfigOption.plugins;
            var pluginCollection = plotView._getDefinition()._pluginCollection;

            //4. evaluate

            return engine.evaluate(exp, nodeTextProxy, pluginOptions, pluginCollection);

        }

        /// <summary>
        /// A configured template always wins. Without one, the default is built from the current
        /// flows. A null option means no tooltip at all.
        /// </summary>
        private string _getTooltipTemplate(IPlotConfigTooltipOption option)
        {
            if (option != null )
            {
                if (option.template != null) {
              
                    return option.template;
                }
                return this._getDefaultTooltip(this._incomes, this._outcomes);
            }
            return null;
        }

        /// <summary>
        /// Builds one template line per flow and joins them with a fixed separator. The lines are
        /// two fixed header entries, one line per incoming flow, a fixed middle entry, and then one
        /// line per outgoing flow. Example: 2 incomes and 1 outcome give 6 entries.
        /// </summary>
        private string _getDefaultTooltip(List<ISankeyRadialFlowView> incomes, List<ISankeyRadialFlowView> outcomes)
        {
            var arr = new List<string>();

            arr.push((_Helper.__c<dt, ds>(60820)));
            arr.push((_Helper.__c<dt, ds>(61784)));
            for (int i = 0; i < incomes.Count; i++)
            {
                // Each line is built from fixed fragments around the flow's index i, one for its
                // formatted value and one for its raw value. Incoming and outgoing lines use
                // different prefixes.
                var RightFormateValue = (_Helper.__c<dt, ds>(59778)) + (i).toString() + (_Helper.__c<dt, ds>(63154));
      
                    var value = (_Helper.__c<dt, ds>(59778)) + (i).toString() + (_Helper.__c<dt, ds>(63436));
                    arr.push((_Helper.__c<dt, ds>(59640)) + RightFormateValue + (_Helper.__c<dt, ds>(62507)) + value);
                    continue;
                
            }
            arr.push((_Helper.__c<dt, ds>(62126)));
            for (int i = 0; i < outcomes.Count; i++)
            {
              
                var RightFormateValue = (_Helper.__c<dt, ds>(63614)) + (i).toString() + (_Helper.__c<dt, ds>(63154));
       
                    var value = (_Helper.__c<dt, ds>(63614)) + (i).toString() + (_Helper.__c<dt, ds>(63436));
                    arr.push((_Helper.__c<dt, ds>(59640)) + RightFormateValue + (_Helper.__c<dt, ds>(62507)) + value);
                    continue;           
            }

            return arr.join((_Helper.__c<dt, ds>(57429)));
        }

    }
}
