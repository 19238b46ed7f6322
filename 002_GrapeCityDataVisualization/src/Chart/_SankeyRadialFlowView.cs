/*
 * Draws one flow of a radial Sankey chart as a closed band between a source node and a target
 * node, and answers hit tests and adorner queries for it. During layout, the flow asks a layouter
 * built from its two nodes for a polar start value, a polar end value and an angular width, and
 * caches all three. Each end is then widened into two polar points half that width either side of
 * its angle. _buildPath joins the four points with two arcs and two cubic curves whose control
 * points are pulled toward the center in proportion to angular span over plot sweep. Drawing, the
 * layout box, adorner points and _contains all rebuild that same path, and each backs off (no
 * drawing, empty list, zero box, false) until _layoutContent has filled the cached values.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
	/*
	数据点所对应的“端点”和“控制点”都以“坐标”的方式给出。
	首先 _layoutContent 中获取数据点的“端点”。
	然后渲染器决策，在此示例中希望桑基图以“径向”的方式渲染。
	因此在锚点布局后，使用对应的“布局器”执行布局，得到该图形对应的“端点”和“控制点”的径向坐标值。
	该径向坐标值用于计算渲染问的四个坐标点，以及后续的 _adornerLocations、_contains 等。
	*/
	/// <remarks>
	/// usage:径向桑基图流关系
	/// </remarks>
	/// <typeparam name="TOwnerView">
	/// 图标项
	/// </typeparam>
	#region 流 绘制
	public class _SankeyRadialFlowView<TOwnerView> : _BaseSankeyFlowView<ISankeyRadialPlotDefinition, TOwnerView, ISankeyFlowData>, ISankeyRadialFlowView, ISankeyFlowView, IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IScalableView, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithContains, IWithUnselectedStyleOption, IGraphicsShapeView, ISankeyRadialFlowGraphicsShape, IGraphicsShape1, IWithStyle, IWithClipping where TOwnerView: class, IRadialSankeyPlotView, IWithDefinition<ISankeyRadialPlotDefinition>
	{
		/// <summary>
		/// Created once from the same source and target nodes; it supplies the start value, end
		/// value and curve width read in _layoutContent.
		/// </summary>
		readonly ISankeyRadialFlowViewLayouter _viewLayouter;
		/// <summary>
		/// Start, end and width stay null until a layout pass finds the center and both node
		/// locations; every geometry method checks all three through _hasCoordinateValues.
		/// </summary>
		IPolarCoordinateValue _start;
		IPolarCoordinateValue _end;
		double? _curveWidthInRadian;

		public _SankeyRadialFlowView(TOwnerView plotView, ISankeyFlowData data, ISankeyRadialNodeView source, ISankeyRadialNodeView target):base(plotView, data)
		{
			this._source = source;
			this._target = target;

			this._viewLayouter = new _SankeyRadialFlowViewLayouter(source, target);
		}

		/// <summary>
		/// The view is its own graphics shape, so _drawView goes through this accessor to reach
		/// _drawShape.
		/// </summary>
		public IGraphicsShape1 _getGraphicsShape()
		{ 
			return this;
		}

		public IPolarCoordinateValue _getStart()
		{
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
		/// End edge on the decreasing-angle side, at the end radius. With end radian 1.0 and width
		/// 0.2, this gives 0.9 and the outside variant gives 1.1. .Value is reached only after the
		/// guard has confirmed the width is set.
		/// </summary>
		IPolarCoordinateValue _getEndControlInternal()
		{
			if ((!this._hasCoordinateValues()))
			{
				return null;
			}
			var end = this._getEnd();

			var widthInRadian = this._getCurveWidthInRadian().Value;
			var deltaRad = widthInRadian / 2;

			return new _PolarCoordinateValue(end._radius, end._radian - deltaRad);
		}

		IPolarCoordinateValue _getEndControlOutside()
		{
			if ((!this._hasCoordinateValues()))
			{
				return null;
			}
			var end = this._getEnd();

			var widthInRadian = this._getCurveWidthInRadian().Value;
			var deltaRad = widthInRadian / 2;

			return new _PolarCoordinateValue(end._radius, end._radian + deltaRad);
		}

		/// <summary>
		/// Start edges mirror the end edges: internal subtracts half the width from the start angle
		/// and outside adds it, both keeping the start radius.
		/// </summary>
		IPolarCoordinateValue _getStartControlInternal()
		{
			if ((!this._hasCoordinateValues()))
			{
				return null;
			}
			var start = this._getStart();

			var widthInRadian = this._getCurveWidthInRadian().Value;
			var deltaRad = widthInRadian / 2;
			return new _PolarCoordinateValue(start._radius, start._radian - deltaRad);
		}

		IPolarCoordinateValue _getStartControlOutside()
		{
			if ((!this._hasCoordinateValues()))
			{
				return null;
			}
			var start = this._getStart();

			var widthInRadian = this._getCurveWidthInRadian().Value;
			var deltaRad = widthInRadian / 2;

			return new _PolarCoordinateValue(start._radius, start._radian + deltaRad);
		}

		bool _hasCoordinateValues()
		{
			// All three cached values must be present, since the control-point getters dereference
			// the polar values and unwrap the width.
			return this._start != null && this._end != null && this._curveWidthInRadian != null;
		}

		public IStyle _getStyle(IRenderContext context)
		{
			return this._calculateStyle(context);
		}

		public IRegion _getClippingRegion() {
			return this._getClipping();
		}

		/// <summary>
		/// Style is cleared and reapplied between beginTransform and restoreTransform, so the fill
		/// and stroke settings are set up inside that transform scope.
		/// </summary>
		public void _drawShape(IRender render, IRenderContext context) {
			if (!this._hasCoordinateValues()){ return;}

			render.beginTransform();

			_StyleUtility._clearStyle(render);

			var style = this._getStyle(context);

			_StyleUtility._applyStyle(render, style);

			var startControlOutsidePoint = this._getStartControlOutside();
			var startControlInternalPoint = this._getStartControlInternal();
			var endControlOutsidePoint = this._getEndControlOutside();
			var endControlInternalPoint = this._getEndControlInternal();

			// When both pairs of edge points coincide, the start and end sit on the same spot;
			// that case is filled with even-odd, every other flow with non-zero.
			var shouldFillEndControlPoint = startControlInternalPoint.equalsWith(endControlInternalPoint) && startControlOutsidePoint.equalsWith(endControlOutsidePoint);
			render.drawPath(this._buildPath(this._sankeyPlotView(), startControlInternalPoint, startControlOutsidePoint, endControlInternalPoint, endControlOutsidePoint), shouldFillEndControlPoint? PathFillType.evenOdd: PathFillType.nonZero);

			render.restoreTransform();
		}

		/// <summary>
		/// Adorner points are returned in a fixed order (start inside, start outside, end inside,
		/// end outside), each converted from polar to Cartesian by the plot's coordinate system
		/// view.
		/// </summary>
		protected override List<IPoint> _createAdornerLocations()
		{
			if ((!this._hasCoordinateValues())){ return new List<IPoint>();}
			var polarCoordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
			var startControlInternalPoint = polarCoordinateSystemView._toPoint(this._getStartControlInternal());
			var startControlOutsidePoint = polarCoordinateSystemView._toPoint(this._getStartControlOutside());
			var endControlInternalPoint = polarCoordinateSystemView._toPoint(this._getEndControlInternal());
			var endControlOutsidePoint = polarCoordinateSystemView._toPoint(this._getEndControlOutside());

			var _adornerLocations = new List<IPoint>();
			_adornerLocations.Add(startControlInternalPoint);
			_adornerLocations.Add(startControlOutsidePoint);
			_adornerLocations.Add(endControlInternalPoint);
			_adornerLocations.Add(endControlOutsidePoint);
			return _adornerLocations;
		}

		/// <summary>
		/// The base layout runs first; if the center or either node location is missing, the method
		/// returns without touching the cached values, so values from an earlier pass remain.
		/// </summary>
		protected override void _layoutContent(IRender render, IRenderContext context) {
			base._layoutContent(render, context);

			if(this._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getCenter() == null
				|| this._source._getLocation() == null
				|| this._target._getLocation() == null)
			{
				return;
			}

			// _afterShapeChanged is called only after all three values are refreshed together.
			this._start = this._viewLayouter._getStartCoordinateValue(this);
			this._end = this._viewLayouter._getEndCoordinateValue(this);
			this._curveWidthInRadian = this._viewLayouter._getCurveWidthInRadian(this);

			this._afterShapeChanged();
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			this._getGraphicsShape()._drawShape(render, context);
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// Only the view on the z-level being probed can be hit; a supplied prediction can
			// still reject a geometric hit.
			if (this._zLevel != currentZLevel) { return null; }
			if (this._contains(point.x, point.y))
			{
				var result = new HitTestResult(point, this, this, ElementType.SankeyFlow, null);
				if (prediction != null && !(prediction.predicate(result)))
				{
					return null;
				}
				return result;
			}
			return null;
		}

		double normalize_(double angle)
		{
			// C# % keeps the sign of the dividend, so negative remainders are shifted up to land
			// in [0, 2π); for example -0.5 becomes about 5.78.
			angle = angle % _Utility._PI2;

			if(angle < 0){
				angle += _Utility._PI2;
			}
			return angle;
		}

		//与x轴的交点-集合
		List<double> interceptsWithXAxis_(IPoint center, double radius, double y)
		{
			// Solves (x - cx)² + (y - cy)² = r² for x at the given y. A negative value means the
			// horizontal line misses the circle and gives an empty list; a tangent gives two equal
			// values.
			var v = radius * radius - (y - center.y) * (y - center.y);
			if (v < 0) {
				return new List<double>();
			}
			var sqrt = System.Math.Sqrt(v);
			var x1 = center.x + sqrt;
			var x2 = center.x - sqrt;

			return new List<double> { x1, x2 };
		}

		bool isPointInArcAngleRange_(IPolarCoordinateSystemView polarCoordinateSystemView, IPoint point, double radian, double widthInRadian)
		{
			// Strict test of whether the point's angle lies inside an arc centered on radian with
			// the given width. With radian 0.05 and width 0.2, start normalizes to about 6.23 and
			// end to 0.15, so the second, wrap-around branch accepts an angle of 6.25. Exact
			// boundaries, and a width that makes start equal end, return false.
			var polar = polarCoordinateSystemView._toPolar(point);
			var angle = this.normalize_(polar._radian);
			var startAngle = this.normalize_(radian - widthInRadian / 2);
			var endAngle = this.normalize_(radian + widthInRadian / 2);

			if (startAngle < endAngle && startAngle < angle && angle < endAngle) return true;
			if (startAngle > endAngle && (startAngle < angle || angle < endAngle)) return true;

			return false;
		}

		/// <summary>
		/// Even-odd ray test: counts how often a ray from (x, y) toward +x crosses the start arc,
		/// the end arc and the two cubic sides of the band, and reports inside when the count is
		/// odd.
		/// </summary>
		public override bool _contains(double x, double y) {
			if (!this._hasCoordinateValues()) { return false; }

			var startPolarValue = this._getStart();
			var center = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getCenter();

			var widthInRadian = this._getCurveWidthInRadian().Value;
			if (center == null)
			{
				return false;
			}
				
			//右边曲线集
			var intercepts = this.interceptsWithXAxis_(center, startPolarValue._radius, y);
			if (intercepts.Count == 0)
			{
				return false;
			}

			var testRadian = _Utility._toNonNullNumber(widthInRadian, 0);
			var crossCountRight = 0;
			//点右边，内片
			foreach (var item in intercepts) {
				if(item > x) {
					if(this.isPointInArcAngleRange_(this._sankeyPlotView()._getSankeyRadialCoordinateSystemView(),DrawingFactory.buildPoint(item,y), startPolarValue._radian, testRadian))
					{
						crossCountRight++;
					}
				}
			}

			//右边端点集
			intercepts = this.interceptsWithXAxis_(center, this._getEnd()._radius, y);
			if (intercepts.Count == 0)
			{
				return false;
			}
			//点右边，内片
			foreach (var item in intercepts) {
				if(item > x) {
					if(this.isPointInArcAngleRange_(this._sankeyPlotView()._getSankeyRadialCoordinateSystemView(),DrawingFactory.buildPoint(item,y), this._getEnd()._radian, testRadian))
					{
						crossCountRight++;
					}
				}
			}

			// Relies on the command order from _buildPath: 0 move, 1 start arc, 2 curve to end, 3
			// end arc, 4 curve back, 5 close. Each curve begins where the preceding arc ends, so
			// reordering _buildPath breaks this test.
			var commands = this._buildPath(this._sankeyPlotView(), this._getStartControlInternal(), this._getStartControlOutside(), this._getEndControlInternal(), this._getEndControlOutside()).commands;
			var smallArcPathCommand = commands[1] as ISvgArcPathCommand;
			var lineToCommand = commands[2] as ICurveToPathCommand;
			var bigArcPathCommand = commands[3] as ISvgArcPathCommand;
			var hyperbolaLineToCommand = commands[4] as ICurveToPathCommand;

			crossCountRight += this.getLineRoots_(smallArcPathCommand.x, smallArcPathCommand.y, lineToCommand.cpx1, lineToCommand.cpy1, lineToCommand.cpx2, lineToCommand.cpy2, lineToCommand.x, lineToCommand.y, x, y);
			crossCountRight += this.getLineRoots_(bigArcPathCommand.x, bigArcPathCommand.y, hyperbolaLineToCommand.cpx1, hyperbolaLineToCommand.cpy1, hyperbolaLineToCommand.cpx2, hyperbolaLineToCommand.cpy2, hyperbolaLineToCommand.x, hyperbolaLineToCommand.y, x, y);

			// When start equals end, both circle checks count the same arc, so the total is halved
			// with integer division before the parity check.
			if (startPolarValue.equalsWith(this._getEnd())) {
				crossCountRight /= 2;
			}
			return crossCountRight % 2 == 1;
		}

		//交点计算
		int getLineRoots_(double v1, double v2, double v3, double v4, double v5, double v6, double v7, double v8, double testX, double testY) {
			//testX, testY 测试点位置x, y， 已知
			var roots = new List<double>();
			// Arguments alternate x and y of four cubic Bézier control points. Solutions of y(t) =
			// testY come from _cubicRootAt, then x(t) is evaluated at each, and those right of
			// testX are counted as ray crossings.
			_CurveUtility._cubicRootAt(v2, v4, v6, v8, testY, roots);

			return roots.Select(value => _CurveUtility._cubicAt(v1, v3, v5, v7, value)).Where(value => value > testX).Count();
		}

		/// <summary>
		/// No IShape is exposed; the geometry is available through _getLayoutShape and _contains.
		/// </summary>
		public override IShape _shape() { return null; }

		public _RectangleShape _getLayoutShape()
		{
			// Before layout the box is a zero rectangle; afterwards it is built from the center,
			// width and height of the path's bounding box.
			if (!this._hasCoordinateValues())
			{
				return new _RectangleShape(0, 0, 0, 0, 0);
			}
			
			var polarCoordinateSystemView = this._sankeyPlotView();
			var path = this._buildPath(polarCoordinateSystemView, this._getStartControlInternal(), this._getStartControlOutside(), this._getEndControlInternal(), this._getEndControlOutside());
			var box = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
			return new _RectangleShape(box.center.x, box.center.y, box.width, box.height, 0);
		}

		public ISankeyRadialNodeView _source { get; private set; }
		public ISankeyRadialNodeView _target { get; private set; }

		public IRadialSankeyPlotView _sankeyPlotView()
		{
			return (IRadialSankeyPlotView)this._owner;
		}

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

		public override int _getIndex()
		{
			// The index is this view's position in the owning plot's _flowViews, found by
			// searching that collection.
			return this._sankeyPlotView()._flowViews.IndexOf(this);
		}

		public override IQueryInterface queryInterface(string name)
		{
			// Only the name "ISankeyRadialFlowView" is answered here; every other name goes to the
			// base class.
			if (name == "ISankeyRadialFlowView") {
				return this;
			}
			return base.queryInterface(name);
		}

		IPath _buildPath(IRadialSankeyPlotView plotView, IPolarCoordinateValue startControlInside, IPolarCoordinateValue startControlOutside, IPolarCoordinateValue endControlInside, IPolarCoordinateValue endControlOutside)
		{
			var commands = new List<IPathCommand>();
			var pathBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

			// Sweep is configured in degrees and converted to radians, so it shares units with the
			// spans below.
			var sweep = _Utility._degreeToRadian(plotView._getSankeyRadialPlotDefinition()._plotConfigOption.sweep);

			var plotviewPolarCoordinateSystemView = plotView._getSankeyRadialCoordinateSystemView();
			var startControlInternalPoint = plotviewPolarCoordinateSystemView._toPoint(startControlInside);
			var startControlExternalPoint = plotviewPolarCoordinateSystemView._toPoint(startControlOutside);
			var endControlInternalPoint = plotviewPolarCoordinateSystemView._toPoint(endControlInside);
			var endControlExternalPoint = plotviewPolarCoordinateSystemView._toPoint(endControlOutside);

			// Absolute angular spans between the two diagonal pairs of edge points: start outside
			// to end inside, and start inside to end outside.
			var outsideToInsideRadian = endControlInside._radian >= startControlOutside._radian ? endControlInside._radian - startControlOutside._radian : startControlOutside._radian - endControlInside._radian;
			var insideToOutsideRadian =
				endControlOutside._radian >= startControlInside._radian
					? endControlOutside._radian - startControlInside._radian
					: startControlInside._radian - endControlOutside._radian;
			// Each span is folded into [0, π] and divided by the sweep to get the fraction of
			// radius to remove. With a 360° sweep (2π), a span of π gives 0.5 and the control
			// points sit at half radius; a span of π/2 gives 0.25. A zero sweep gives 0, which
			// keeps the control points on the rim.
			var outsideToInsideOffset = sweep == 0 ? 0 : this.normalizeSpan_(outsideToInsideRadian) / sweep;
			var insideToOutsideOffset =
				sweep == 0
					? 0
					: this.normalizeSpan_(insideToOutsideRadian) / sweep;
			var startInsideRadialValue = this.updatePolarCoordinateValueRadius_(startControlInside, insideToOutsideOffset);
			var startOutsideRadialValue = this.updatePolarCoordinateValueRadius_(startControlOutside, outsideToInsideOffset);
			var endInsideRadialValue = this.updatePolarCoordinateValueRadius_(endControlInside, outsideToInsideOffset);
			var endOutsideRadialValue = this.updatePolarCoordinateValueRadius_(endControlOutside, insideToOutsideOffset);

			var startInsideControlPoint = plotviewPolarCoordinateSystemView._toPoint(startInsideRadialValue);
			var startOutsideControlPoint = plotviewPolarCoordinateSystemView._toPoint(startOutsideRadialValue);
			var endInsideControlPoint = plotviewPolarCoordinateSystemView._toPoint(endInsideRadialValue);
			var endOutsideControlPoint = plotviewPolarCoordinateSystemView._toPoint(endOutsideRadialValue);
			// Outline: move to start inside, arc to start outside, curve to end inside, arc to end
			// outside, curve back to start inside, close. Each curve's two control points use the
			// same offset, because they belong to the same diagonal pair.
			commands.Add(pathBuilder._buildMoveToPathCommand(startControlInternalPoint.x, startControlInternalPoint.y, false, 0, 0));
			commands.Add(
				pathBuilder._buildSvgArcToPathCommand(startControlInside._radius, startControlOutside._radius, 0, 0, 1, 
					startControlExternalPoint.x, startControlExternalPoint.y, false, 0, 0)
			);
			commands.Add(
				pathBuilder._buildCurveToPathCommand(startOutsideControlPoint.x, startOutsideControlPoint.y, endInsideControlPoint.x, endInsideControlPoint.y, endControlInternalPoint.x, endControlInternalPoint.y, false, 0, 0)
			);
			commands.Add(
				pathBuilder._buildSvgArcToPathCommand(endControlInside._radius, endControlOutside._radius, 0, 0, 1, endControlExternalPoint.x, endControlExternalPoint.y, false, 0, 0)
			);
			commands.Add(
				pathBuilder._buildCurveToPathCommand(endOutsideControlPoint.x, endOutsideControlPoint.y, startInsideControlPoint.x, startInsideControlPoint.y, startControlInternalPoint.x, startControlInternalPoint.y, false, 0, 0)
			);
			commands.Add(
				pathBuilder._buildClosePathCommand()
			);

			return _PathBuilder._defaultPathBuilder._buildPath(commands);
		}

		IPolarCoordinateValue updatePolarCoordinateValueRadius_(IPolarCoordinateValue polarCoordinateValue, double offset) {
			// Works on a clone so the caller's polar value is not modified; the new radius is
			// radius × (1 − offset), and an offset of 1 puts the point at the center.
			var result = polarCoordinateValue.clone();
			result._radius -= result._radius * offset;
			return result;
		}

		double normalizeSpan_(double angle) {
			// Recursively shifts the angle into [0, 2π), then replaces spans over π with their
			// complement, so the result is the shorter way round in [0, π]; for example 3π/2
			// becomes π/2.
			if (angle >= _Utility._PI2) {
				return this.normalizeSpan_(angle - _Utility._PI2);
			}
			if (angle < 0) {
				return this.normalizeSpan_(angle + _Utility._PI2);
			}
			if (angle > System.Math.PI) {
				return _Utility._PI2 - angle;
			}
			return angle;
		}
	}
	#endregion
}
