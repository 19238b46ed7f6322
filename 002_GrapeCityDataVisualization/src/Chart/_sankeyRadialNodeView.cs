/*
 * A radial Sankey node is drawn as a ring sector on the outer edge of the polar coordinate system.
 * The sector is centred on the node's polar location, spans _widthInRadian of angle and reaches
 * _heightInRadius inward from the outer radius. The location, width and height setters each call
 * _afterShapeChanged. _layout must run after a location is set, because it builds the graphics
 * shape that _drawView paints. Hit testing checks the point against the ring radii and the
 * normalized end angles. The node's weight sums its finite income and outcome flow weights, and
 * its tooltip comes from a configured template or a default one built from the flow indexes.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    // SankeyRadial相关
    public class _SankeyRadialNodeView : _SankeyNodeView, ISankeyRadialNodeView
    {
        /// <summary>
        /// Polar position of the sector's centre, null until _setLocation is called; _layout
        /// returns early while it is null, while _getLayoutShape, _shape and
        /// _createAdornerLocations read its _radian without a check.
        /// </summary>
        private IPolarCoordinateValue _location;

        /// <summary>
        /// Both flow lists start empty, so the weight sums and the default tooltip loops work on a
        /// node with no flows; the setters are private, so other code can only fill the lists
        /// through the getters, never replace them.
        /// </summary>
        public _SankeyRadialNodeView(ISankeyRadialPlotView ownerView, GrapeCity.DataVisualization.Options.DataValueType value, ISankeyNodeStyleBuilder nodeStyleBuilder = null): 
            base(ownerView, value, nodeStyleBuilder)
        {
            this._incomes = new System.Collections.Generic.List<ISankeyRadialFlowView>();
            this._outcomes = new System.Collections.Generic.List<ISankeyRadialFlowView>();
        }

        /// <summary>
        /// Builds _graphicsShape from the current geometry and does nothing while the location or
        /// the coordinate centre is missing. Example: outer radius 100, height 20, adjusted radian
        /// 1.0 and width 0.4 give inner radius 80, start angle 0.8 and sweep 0.4, so the sector
        /// covers 0.8 to 1.2 radians.
        /// </summary>
        public  void _layout(IRender render, IRenderContext context)
        {
            if (this._location == null)
            {
                return;
            }
            ISankeyRadialCoordinateSystemView lo = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            IPoint center = lo._getCenter();
            if (center == null)
            {
                return;
            }
            // The start angle is taken from the location after the coordinate system's radian
            // adjustment, not from the raw stored radian.
            var locationInRadian = lo._adjustPolarCoordinateRadian(this._location);

            double outerRadius = lo._getRadius();
            double innerRadius = outerRadius - this._heightInRadius;
            double startAngleInRadian = locationInRadian._radian - this._widthInRadian / 2;
            double sweepAngleInRadian = this._widthInRadian;

            GrapeCity.DataVisualization.Options.ISankeyNodeOption nodeOption = null;
            nodeOption = this._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
            // With no node option in the plot config, the border radius stays null and is passed
            // on as null.
            GrapeCity.DataVisualization.Options.IBorderRadiusOption borderRadiusOption = (nodeOption != null) ? nodeOption.borderRadius : null;

            // The rounded-corner path is preferred; when the utility returns null, the plain donut
            // shape below is used with the same centre, radii and angles.
            var resultPath = _PathUtility._buildDonutSegmentWithBorderRadius(
                center.x, center.y, outerRadius, innerRadius, startAngleInRadian, sweepAngleInRadian, borderRadiusOption);

            if (resultPath != null)
            {
                // Fills with the nonzero rule, butt caps and miter joins; the style is rebuilt on
                // every layout, so style changes show up at the next layout.
                this._graphicsShape = new _PathGraphicsShape
                (
                    resultPath,
                    GrapeCity.DataVisualization.Options.PathFillType.Nonzero,
                    GrapeCity.DataVisualization.Options.LineCap.Butt,
                    GrapeCity.DataVisualization.Options.LineJoin.Miter,
                    this._buildStyle(),
                    null, 
                    null
                );
            }
            else
            {
                this._graphicsShape = new _DonutGraphicsShape
                (
                    center.x,
                    center.y,
                    outerRadius,
                    innerRadius,
                    startAngleInRadian,
                    sweepAngleInRadian,
                    this._buildStyle(),
                    null, 
                    null
                );
            }
        }

        /// <summary>
        /// Draws nothing until _layout has produced a shape; the shape's style is applied to the
        /// context before drawing so the render uses it.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._graphicsShape == null)
            {
                return;
            }
            this._applyStyle(this._graphicsShape._getStyle(), context);
            this._graphicsShape._draw(render);
        }

        /// <summary>
        /// Angular span of the sector in radians, split evenly on both sides of the location's
        /// radian.
        /// </summary>
        private double _widthInRadian;

        /// <summary>
        /// Radial thickness, subtracted from the outer radius to get the inner radius.
        /// </summary>
        private double _heightInRadius;

        private System.Collections.Generic.List<ISankeyRadialFlowView> _incomesList;

        private System.Collections.Generic.List<ISankeyRadialFlowView> _outcomesList;

        public System.Collections.Generic.List<ISankeyRadialFlowView> _incomes
        {
            get { return this._incomesList; }
            private set { this._incomesList = value; }
        }

        public System.Collections.Generic.List<ISankeyRadialFlowView> _outcomes
        {
            get { return this._outcomesList; }
            private set { this._outcomesList = value; }
        }

        public IPolarCoordinateValue _getLocation()
        {
            return this._location;
        }

        public void _setLocation(IPolarCoordinateValue value)
        {
            this._location = value;
            this._afterShapeChanged();
        }

        public double _getWidthInRadian()
        {
            return this._widthInRadian;
        }

        public void _setWidthInRadian(double value)
        {
            this._widthInRadian = value;
            this._afterShapeChanged();
        }

        public double _getHeightInRadius()
        {
            return this._heightInRadius;
        }

        public void _setHeightInRadius(double value)
        {
            this._heightInRadius = value;
            this._afterShapeChanged();
        }

        /// <summary>
        /// Callers dereference this result without a check, so the owner must be a radial Sankey
        /// plot view.
        /// </summary>
        public ISankeyRadialPlotView _sankeyPlotView()
        {
            return this._owner as ISankeyRadialPlotView;
        }

        /// <summary>
        /// Returns the axis-aligned box around the sector's four corner points: the outer and inner
        /// radius at both end angles. The centre is the midpoint of the min and max values and the
        /// size is their span. Example: corner x values 10, 30, 12, 25 and y values 5, 40, 8, 33
        /// give centre (20, 22.5), width 20 and height 35.
        /// </summary>
        public _RectangleShape _getLayoutShape()
        {
            ISankeyRadialCoordinateSystemView lo = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            _PolarCoordinateValue a1 = null, a2 = null, b1 = null, b2 = null;
            System.Collections.Generic.List<IPoint> points = null;

            double outerRadius = lo._getRadius();
            a1 = new _PolarCoordinateValue(outerRadius, this._location._radian - this._widthInRadian / 2);
            a2 = new _PolarCoordinateValue(outerRadius, this._location._radian + this._widthInRadian / 2);
            b1 = new _PolarCoordinateValue(outerRadius - this._heightInRadius, this._location._radian - this._widthInRadian / 2);
            b2 = new _PolarCoordinateValue(outerRadius - this._heightInRadius, this._location._radian + this._widthInRadian / 2);

            // The corners are pushed in the order outer-start, outer-end, inner-end, inner-start,
            // which walks around the sector.
            points = new System.Collections.Generic.List<IPoint>();
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(a1));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(a2));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(b2));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(b1));

            double? minX = null;
            double? minY = null;
            double? maxX = null;
            double? maxY = null;

            // The bounds start unset, so the first point sets all four and later points only widen
            // them.
            foreach (var point in points)
            {
                // 求最小x坐标
                if (minX.HasValue == false || point.x < minX.Value)
                {
                    minX = point.x;
                }

                // 求最小y坐标
                if (minY.HasValue == false || point.y < minY.Value)
                {
                    minY = point.y;
                }

                // 求最大x坐标
                if (maxX.HasValue == false || point.x > maxX.Value)
                {
                    maxX = point.x;
                }

                // 求最大y坐标
                if (maxY.HasValue == false || point.y > maxY.Value)
                {
                    maxY = point.y;
                }
            }

            // Four points are always pushed, so every bound has a value by this cast; the final 0
            // is passed for the last rectangle argument.
            return new _RectangleShape(((double)minX + (double)maxX) / 2, ((double)minY + (double)maxY) / 2, (double)maxX - (double)minX, (double)maxY - (double)minY, 0);
        }

        /// <summary>
        /// The node's weight counts both directions, for example incomes 3 + 2 and outcome 4 give
        /// 9.
        /// </summary>
        public override double _weight()
        {
            return this._getIncomesWeight() + this._getOutcomesWeight();
        }

        /// <summary>
        /// The position is looked up in the owning plot view's _nodeViews list, matched against
        /// this instance.
        /// </summary>
        public override int _getIndex()
        {
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(this._sankeyPlotView()._nodeViews, this);
        }

        /// <summary>
        /// Answers with this node for one interface name and defers every other name to the base
        /// class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == dq.j("", 63592))
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Builds a donut shape with the same geometry as the fallback in _layout; the value held
        /// in radius is the sweep angle in radians.
        /// </summary>
        protected override IShape _shape()
        {
            ISankeyRadialCoordinateSystemView lo = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            IPoint center = lo._getCenter();
            double outerRadius = lo._getRadius();
            double innerRadius = outerRadius - this._heightInRadius;
            double startAngle = lo._adjustPolarCoordinateRadian(this._location)._radian - this._widthInRadian / 2;
            double radius = this._widthInRadian;

            return new _DonutShape(center, outerRadius, innerRadius, startAngle, radius);
        }

        /// <summary>
        /// Only a node on the queried z-level can be hit; a hit yields a Node result, and a miss
        /// falls through to the base hit test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (currentZLevel != this._zLevel)
            {
                return null;
            }

            // 鼠标位置是否命中
            if (this._isPointInNode(this, point))
            {
                IHitTestResult result = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Node, null);
                // A hit rejected by the prediction returns null instead of falling back to the
                // base hit test.
                if (prediction != null)
                {
                    if (prediction == null || prediction.predicate(result) == false)
                    {
                        return null;
                    }
                }
                return result;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Squared distances are compared with squared radii, so no square root is needed, and both
        /// ring bounds are inclusive. The end angles are normalized, and when the end is below the
        /// start the sector wraps past zero. Example: start 6.0 and sweep 0.6 give end 6.6 minus
        /// 2π, about 0.317, so a point at 0.1 radians passes because it is at most 0.317.
        /// </summary>
        private bool _isPointInNode(ISankeyRadialNodeView nodeView, IPoint point)
        {
            ISankeyRadialCoordinateSystemView lo = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            var centerPoint = lo._getCenter();
            double outerRadius = lo._getRadius();
            double innerRadius = outerRadius - nodeView._getHeightInRadius();
            double startAngleInRadian = nodeView._getLocation()._radian - nodeView._getWidthInRadian() / 2;
            double sweepAngleInRadian = nodeView._getWidthInRadian();

            double deltaX = point.x - centerPoint.x;
            double deltaY = point.y - centerPoint.y;
            double distance2 = deltaX * deltaX + deltaY * deltaY;

            double innerDistance2 = innerRadius * innerRadius;
            double outerDistance2 = outerRadius * outerRadius;

            double endAngle1 = this._normalizeRadian(startAngleInRadian);
            double endAngle2 = this._normalizeRadian(startAngleInRadian + sweepAngleInRadian);
            // The point's angle comes from the coordinate system's polar conversion and is
            // normalized the same way as the end angles, so the comparisons share one range.
            double point_radian = this._normalizeRadian(lo._toPolar(point)._radian);

            if (distance2 >= innerDistance2 && distance2 <= outerDistance2)
            {
                if (endAngle1 < endAngle2)
                {
                    if (point_radian >= endAngle1 && point_radian <= endAngle2)
                    {
                        return true;
                    }
                }
                else
                {
                    if (point_radian <= endAngle2 || point_radian >= endAngle1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// C# remainder keeps the sign of the dividend, so a negative result is shifted up by 2π.
        /// Example: -0.5 becomes about 5.783, and 7.0 becomes about 0.717.
        /// </summary>
        private double _normalizeRadian(double radian)
        {
            // 对End角度范围处理，限制在[0, 2π]。
            radian = radian % _Utility._PI2;
            if (radian < 0)
            {
                radian += _Utility._PI2;
            }
            return radian;
        }

        /// <summary>
        /// Adds the income flows' weights, skipping null and NaN weights, so an empty list or
        /// all-missing weights give 0.
        /// </summary>
        private double _getIncomesWeight()
        {
            double sum = 0;
            foreach (var flow in _incomes)
            {
                double? weight = flow._weight;
                if (weight != null)
                {
                    if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(weight) == false)
                    {
                        sum += (double)weight;
                    }
                }
            }
            return sum;
        }

        /// <summary>
        /// Adds the outcome flows' weights with the same rules: null and NaN weights are skipped,
        /// and an empty list gives 0.
        /// </summary>
        private double _getOutcomesWeight()
        {
            double sum = 0;
            foreach (var flow in _outcomes)
            {
                double? weight = flow._weight;
                if (weight != null)
                {
                    if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(weight) == false)
                    {
                        sum += (double)weight;
                    }
                }
            }
            return sum;
        }

        /// <summary>
        /// Returns the same four corners in the same order as _getLayoutShape, taken from the raw
        /// location radian.
        /// </summary>
        protected override System.Collections.Generic.List<IPoint> _createAdornerLocations()
        {
            ISankeyRadialCoordinateSystemView lo = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            _PolarCoordinateValue a1 = null, a2 = null, b1 = null, b2 = null;
            System.Collections.Generic.List<IPoint> points = null;

            double outerRadius = lo._getRadius();
            a1 = new _PolarCoordinateValue(outerRadius, this._location._radian - this._widthInRadian / 2);
            a2 = new _PolarCoordinateValue(outerRadius, this._location._radian + this._widthInRadian / 2);
            b1 = new _PolarCoordinateValue(outerRadius - this._heightInRadius, this._location._radian - this._widthInRadian / 2);
            b2 = new _PolarCoordinateValue(outerRadius - this._heightInRadius, this._location._radian + this._widthInRadian / 2);

            points = new System.Collections.Generic.List<IPoint>();
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(a1));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(a2));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(b2));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(points, lo._toPoint(b1));

            return points;
        }

        /// <summary>
        /// Returns null when there is no template. Otherwise the template is parsed and evaluated
        /// against a text proxy for this node, using the plot definition's plugin options and
        /// plugin collection.
        /// </summary>
        protected override string _createTooltipHtmlContent(GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption tooltipOption)
        {
            string template = this._getTooltipTemplate(tooltipOption);
            if (template == null)
            {
                return null;
            }
            _TemplateSyntaxEngine syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            ITemplateSyntaxExpression parseResult = syntaxEngine.parse(template);
            _SankeyRadialNodeTooltipTextProxy dataPointTextProxy = new _SankeyRadialNodeTooltipTextProxy(this, null);
            System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> configPluginOptions = this._sankeyPlotView()._getPlotDefinition()._plotConfigOption.plugins;
            PluginCollection pluginCollection = this._sankeyPlotView()._getPlotDefinition()._pluginCollection;
            return syntaxEngine.evaluate(parseResult, dataPointTextProxy, configPluginOptions, pluginCollection);
        }

        /// <summary>
        /// A configured template wins, and an option without a template gets the default one; with
        /// no tooltip option at all, the result is null and no tooltip content is made.
        /// </summary>
        private string _getTooltipTemplate(GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption tooltipOption)
        {
            if (tooltipOption != null)
            {
                if (tooltipOption.template != null)
                {
                    return tooltipOption.template;
                }
                return this._buildDefaultTooltipTemplate(this._incomes, this._outcomes);
            }

            return null;
        }

        /// <summary>
        /// Builds the default template from two leading entries, one entry per income flow index, a
        /// middle entry and one entry per outcome flow index, then joins them. Each flow entry
        /// joins two parts that both embed the flow's index, so the template grows with the number
        /// of flows.
        /// </summary>
        private string _buildDefaultTooltipTemplate(System.Collections.Generic.List<ISankeyRadialFlowView> incomes, System.Collections.Generic.List<ISankeyRadialFlowView> outcomes)
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dq.j("", 61115));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dq.j("", 61117));

            for (int i = 0; i < incomes.Count; i++)
            {
                string firstPart = dq.j("", 60693) + GrapeCity.DataVisualization.TypeScript.Extensions.toString((object)i) + dq.j("", 60713);
                string secondPart = dq.j("", 60693) + GrapeCity.DataVisualization.TypeScript.Extensions.toString((object)i) + dq.j("", 63102);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dq.j("", 57882) + firstPart + dq.j("", 60468) + secondPart);
            }

            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dq.j("", 61922));

            for (int i = 0; i < outcomes.Count; i++)
            {
                string firstPart = dq.j("", 61969) + GrapeCity.DataVisualization.TypeScript.Extensions.toString((object)i) + dq.j("", 60713);
                string secondPart = dq.j("", 61969) + GrapeCity.DataVisualization.TypeScript.Extensions.toString((object)i) + dq.j("", 63102);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dq.j("", 57882) + firstPart + dq.j("", 60468) + secondPart);
            }

            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.join(result, dq.j("", 57375));
        }
    }
}
