/*
 * Applies a fixed gap between neighbouring chart points by insetting treemap rectangles along
 * interior edges and by building donut or pie slices whose radial edges are pushed inward by half
 * the gap. All slice calculations use one distance, space / 2 / sin(sweep / 2). This is how far
 * the apex of the shifted edges moves along the slice bisector, and _calculateCoordRotate turns it
 * into an angular inset at a given radius. When no gap applies, the slice builders return null, so
 * _buildDonutSegmentWithSpaceAndBorderRadius can fall back to border-radius or plain segments. The
 * before/after shape helpers convert between unspaced and spaced geometry in opposite directions.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public class _BELROVANPointSpacePolicy : IPointSpacePolicy
	{
		/// <summary>
		/// Total gap between adjacent points, in the same units as the geometry; each shape gives
		/// up half of it on a shared edge. When it is zero, the donut methods return null or the
		/// input shape unchanged.
		/// </summary>
		private readonly double _space;

		public _BELROVANPointSpacePolicy(IPointSpacePolicyPluginArgumentsOption option)
		{
			// A missing option means no gap.
			if (option != null)
			{
				this._space = option.space;
			}
			else
			{
				this._space = 0;
			}
		}

		public double _getSpace()
		{
			return this._space;
		}

		/// <summary>  
		/// Calculates the treemap point rectangle when SpacePolicy is used.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="parentRect"></param>
		/// <returns></returns>
		public IRectangle _calcTreeMapPointLayoutRectangleWithSpace(IRectangle rect, IRectangle parentRect)
		{
			// Without a parent there is no reference for outer edges, so the same rectangle
			// instance is returned untouched.
			if (parentRect != null)
			{
				var treeMapRect = rect.clone();

				// Each neighbour gives up half the gap, so two adjacent rectangles together leave
				// the full space between them.
				var space = this._space / 2;
				var parentLeft = parentRect.left;
				var parentTop = parentRect.top;
				var parentRight = parentRect.right;
				var parentBottom = parentRect.bottom;

				// Tolerance for treating an edge as lying on the parent's edge despite
				// floating-point drift.
				var isZero = 0.0001;
				// Only edges not touching the parent are inset, so children stay flush with the
				// parent's border. Example: space 4, rect left 10, parent left 0 gives left 12 and
				// width reduced by 2.
				if (!this._equal(rect.left, parentLeft, isZero))
				{
					treeMapRect.width = treeMapRect.width - space;
					treeMapRect.left = treeMapRect.left + space;
				}

				if (!this._equal(treeMapRect.top, parentTop, isZero))
				{
					treeMapRect.height = treeMapRect.height - space;
					treeMapRect.top = treeMapRect.top + space;
				}

				// On the right and bottom sides only the size shrinks; the origin stays where it
				// is.
				if (!this._equal(treeMapRect.right, parentRight, isZero))
				{
					treeMapRect.width = treeMapRect.width - space;
				}

				if (!this._equal(treeMapRect.bottom, parentBottom, isZero))
				{
					treeMapRect.height = treeMapRect.height - space;
				}

				return treeMapRect;
			}

			return rect;
		}

		/// <summary>
		/// 根据PointSpace计算饼图切片路径
		/// </summary>
		/// <param name="cx"></param>
		/// <param name="cy"></param>
		/// <param name="radius"></param>
		/// <param name="innerRadius"></param>
		/// <param name="startAngle"></param>
		/// <param name="sweep"></param>
		/// <param name="borderRadius"></param>
		/// <returns></returns>
		public IPath _buildDonutSegmentWithSpace(double cx, double cy, double radius, double innerRadius, double startAngle, double sweep,
		  IBorderRadiusOption borderRadius)
		{
			// Null means "no gap geometry here" and lets the caller fall back to ordinary segment
			// builders. A full circle has no radial edges to separate.
			if (this._space == 0 || sweep >= _Utility._PI2)
			{
				return null;
			}

			// The rounded variant is used only when at least one of the horizontal or vertical
			// radius sets holds a value.
			if (borderRadius != null &&
				(!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) ||
				 !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)))
			{
				return this._buildDonetSegmentPathWithSpaceAndBorderRadius(cx, cy, radius, innerRadius, startAngle, sweep, borderRadius);
			}
			else
			{
				return this._buildDonetSegmentPathWithSpace(cx, cy, radius, innerRadius, startAngle, sweep);
			}
		}

		/// <summary>
		/// 根据PointSpace计算矩形环路径
		/// </summary>
		/// <param name="cx"></param>
		/// <param name="cy"></param>
		/// <param name="insideRadius"></param>
		/// <param name="insideInnerRadius"></param>
		/// <param name="outsideRadius"></param>
		/// <param name="outsideInnerRadius"></param>
		/// <param name="startAngle"></param>
		/// <param name="sweep"></param>
		/// <param name="borderRadius"></param>
		/// <returns></returns>
		public IPath _buildDonutSegmentRingWithSpace(double cx, double cy,
		  double insideRadius, double insideInnerRadius,
		  double outsideRadius, double outsideInnerRadius,
		  double startAngle, double sweep,
		  IBorderRadiusOption borderRadius)
		{
			// Each ring goes through the fallback chain, so a gap of zero still yields a normal
			// segment for it.
			var insidePath = this._buildDonutSegmentWithSpaceAndBorderRadius(cx, cy, insideRadius, insideInnerRadius, startAngle, sweep, borderRadius);

			var outsidePath = this._buildDonutSegmentWithSpaceAndBorderRadius(cx, cy, outsideRadius, outsideInnerRadius, startAngle, sweep, borderRadius);

			var insideExpression = _PathCommandUtility._getPathExpression(insidePath, false);
			var outsideExpression = _PathCommandUtility._getPathExpression(outsidePath, false);
			// Joining the two expressions produces one path that holds both closed subpaths.
			var finalExpression = insideExpression + outsideExpression;
			var path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(finalExpression);
			return path;
		}

		/// <summary>
		/// 根据PointSpace和指标推数据获得直径以及起始角度
		/// </summary>
		/// <param name="shapeCenterX"></param>
		/// <param name="shapeCenterY"></param>
		/// <param name="shapeRadius"></param>
		/// <param name="shapeInnerRadius"></param>
		/// <param name="shapeStartAngle"></param>
		/// <param name="shapeSweepAngle"></param>
		/// <returns></returns>
		public IDonutShape _calculateDonutShapeInfoBeforeSpace(double shapeCenterX,
		  double shapeCenterY, double shapeRadius, double shapeInnerRadius,
		  double shapeStartAngle, double shapeSweepAngle)
		{
			// With no gap, an empty slice or a full circle, the shape is returned as given.
			if (this._space == 0 || shapeSweepAngle == 0 || shapeSweepAngle >= _Utility._PI2)
			{
				return new _DonutShape(DrawingFactory.buildPoint(shapeCenterX, shapeCenterY),
				  shapeRadius, shapeInnerRadius, shapeStartAngle, shapeSweepAngle);
			}

			// Example: space 4 and sweep π/3 give sin(π/6) = 0.5, so divided = 4.
			var divided = this._space / 2 / Math.sin(shapeSweepAngle / 2);
			var radius = shapeRadius + divided;
			var innerRadius = shapeInnerRadius == 0 ? 0 : shapeInnerRadius + divided;
			var start = shapeStartAngle;
			var sweep = shapeSweepAngle;

			// Moves the centre backwards along the bisector (angle + π) and grows the radii by the
			// same amount. Applying _calculateDonutShapeInfoAfterSpace to the result restores the
			// original centre and radii.
			var cx = shapeCenterX + divided * Math.cos(shapeStartAngle + shapeSweepAngle / 2 + Math.PI);
			var cy = shapeCenterY + divided * Math.sin(shapeStartAngle + shapeSweepAngle / 2 + Math.PI);

			return new _DonutShape(DrawingFactory.buildPoint(cx, cy),
			  radius, innerRadius, start, sweep);
		}

		/// <summary>
		/// 根据PointSpace和矩形环数据获得直径以及起始角度
		/// </summary>
		/// <param name="viewCenterX"></param>
		/// <param name="viewCenterY"></param>
		/// <param name="viewRadius"></param>
		/// <param name="viewInnerRadius"></param>
		/// <param name="viewStartAngle"></param>
		/// <param name="viewSweepAngle"></param>
		/// <returns></returns>
		public IDonutShape _calculateDonutShapeInfoAfterSpace(double viewCenterX,
		  double viewCenterY, double viewRadius, double viewInnerRadius,
		  double viewStartAngle, double viewSweepAngle)
		{
			if (this._space == 0 || viewSweepAngle == 0 || viewSweepAngle >= _Utility._PI2)
			{
				return new _DonutShape(DrawingFactory.buildPoint(viewCenterX, viewCenterY),
				  viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
			}

			// Example: space 2 and sweep π give divided = 1, so radius 50 becomes 49 and the
			// centre moves 1 unit along the bisector at start + π/2.
			var divided = this._space / 2 / Math.sin(viewSweepAngle / 2);
			var radius = viewRadius - divided;
			var innerRadius = viewInnerRadius == 0 ? 0 : viewInnerRadius - divided;
			var start = viewStartAngle;
			var sweep = viewSweepAngle;

			// Moves the centre forward along the slice bisector, the direction the spaced slice is
			// displaced.
			var cx = viewCenterX + divided * Math.cos(viewStartAngle + viewSweepAngle / 2);
			var cy = viewCenterY + divided * Math.sin(viewStartAngle + viewSweepAngle / 2);

			return new _DonutShape(DrawingFactory.buildPoint(cx, cy),
			  radius, innerRadius, start, sweep);
		}

		/// <summary>
		/// Maps a point, given by angle and radius on the unspaced slice, onto the spaced slice so
		/// it stays inside the gapped shape. Returns null whenever no spacing applies or the slice
		/// is too small to hold the gap.
		/// </summary>
		public IPoint _getPointCoordOnDonutShapeWithSpace(double pointAngle, double pointRadius,
		  double cx, double cy,
		  double radius, double innerRadius, double startAngle, double sweep)
		{
			if (this._space == 0 ||
				!this._validateConditions(cx, cy, radius, innerRadius, startAngle, sweep) ||
				sweep >= _Utility._PI2)
			{
				return null;
			}

			var divided = this._space / 2 / Math.sin(sweep / 2);

			// If the outer radius does not reach past the shifted apex, the slice disappears
			// entirely.
			if (!(radius > divided))
			{
				return null;
			}

			var r = pointRadius;
			// Relative position of the point between the inner and outer radius; for example,
			// inner 0, radius 100 and pointRadius 50 give 0.5.
			var ratio = (pointRadius - innerRadius) / (radius - innerRadius);

			// When the inner circle lies beyond the apex, this mapping gives back pointRadius
			// itself. Otherwise the usable band starts at the apex distance: with divided 4, the
			// example above gives r = 4 + 96 * 0.5 = 52.
			if (innerRadius > divided)
			{
				r = innerRadius + (radius - innerRadius) * ratio;
			}
			else
			{
				r = divided + (radius - divided) * ratio;
			}

			var rotate = this._calculateCoordRotate(divided, r, sweep);

			var angle = 0.0;

			// Exact equality means only points lying exactly on a slice edge are rotated inward by
			// the inset at radius r. Points between the edges keep their angle.
			if (pointAngle == startAngle)
			{
				angle = startAngle + rotate;
			}
			else if (pointAngle == (startAngle + sweep))
			{
				angle = startAngle + sweep - rotate;
			}
			else
			{
				angle = pointAngle;
			}

			// The position is taken around the original centre, not around the shifted apex.
			var x = cx + r * Math.cos(angle);
			var y = cy + r * Math.sin(angle);
			var point = DrawingFactory.buildPoint(x, y);
			return point;
		}

		/// <summary>
		/// Rejects NaN in any argument, a non-positive radius, a negative inner radius and a zero
		/// sweep. The argument order is centre x, centre y, radius, inner radius, start angle,
		/// sweep.
		/// </summary>
		private bool _validateConditions(double a, double b, double c, double d, double e, double f)
		{
			if (Functions.isNaN(a) || Functions.isNaN(b) || Functions.isNaN(c) || Functions.isNaN(d) || Functions.isNaN(e) ||
				Functions.isNaN(f))
			{
				return false;
			}
			else if (c <= 0 || d < 0)
			{
				return false;
			}
			else if(f == 0)
			{
				return false;
			}

			return true;
		}

		private bool _equal(double a, double b, double c)
		{
			if (Math.abs(a - b) < c)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Law of sines on the triangle formed by the original centre, the shifted apex (distance a
		/// along the bisector) and the point where the shifted edge meets the circle of radius b.
		/// It returns the angle between the original radial edge and that point. Because sin(π -
		/// c/2) = sin(c/2) and a is space / 2 / sin(c/2), the result equals asin(space / 2 / b);
		/// for example space 4 and b 100 give about 0.02 rad. The argument of asin exceeds 1 when b
		/// is smaller than a * sin(c / 2).
		/// </summary>
		private double _calculateCoordRotate(double a, double b, double c)
		{
			var d = a;
			var e = b;
			var f = Math.PI - c / 2;
			var result = Math.asin(d * Math.sin(f) / e);

			return result;
		}

		/// <summary>
		/// Builds the square-cornered spaced slice. Arguments are centre x, centre y, radius, inner
		/// radius, start angle and sweep, in the order used by _buildDonutSegmentWithSpace.
		/// </summary>
		private IPath _buildDonetSegmentPathWithSpace(double a, double b, double c, double d, double e, double f)
		{
			var commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
			var pathCommands = new List<IPathCommand>();

			if (!this._validateConditions(a, b, c, d, e, f))
			{
				// Invalid input yields an empty path rather than null, so the caller's fallback
				// chain is not triggered.
				return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
			}

			var divided = this._space / 2 / Math.sin(f / 2);

			// A radius at or inside the apex distance leaves the command list empty, which gives
			// an empty path.
			if (c > divided)
			{
				// An inner arc exists only if the inner circle reaches past the shifted apex;
				// otherwise the slice narrows to a point at the apex.
				var innerArcEnable = d > 0 && d > divided;

				var startOuterAngleCaldivided = this._calculateCoordRotate(divided, c, f);
				var startInnerAngleCaldivided = innerArcEnable ? this._calculateCoordRotate(divided, d, f) : 0;

				var startOuterAngle = e + startOuterAngleCaldivided;
				var startInnerAngle = e + startInnerAngleCaldivided;
				// The arc loses the inset angle at both ends, so each sweep shrinks by twice its
				// rotation.
				var outerSweep = f - startOuterAngleCaldivided * 2;
				var innerSweep = f - startInnerAngleCaldivided * 2;

				// Shifted apex, used as the inner end of both edges when there is no inner arc.
				var centerX = a + divided * Math.cos(e + f / 2);
				var centerY = b + divided * Math.sin(e + f / 2);

				//start
				var startX = a + c * Math.cos(startOuterAngle);
				var startY = b + c * Math.sin(startOuterAngle);

				//end inner arc
				var endInnerArcX = innerArcEnable ? a + d * Math.cos(startInnerAngle + innerSweep) : centerX;
				var endInnerArcY = innerArcEnable ? b + d * Math.sin(startInnerAngle + innerSweep) : centerY;

				var startPathCommand = commandBuilder._buildMoveToPathCommand(startX, startY);
				pathCommands.push(startPathCommand);

				//outer arc
				var outerArcCommand = commandBuilder._buildCanvasArcToPathCommand(c, c, 0, a, b, startOuterAngle, outerSweep, outerSweep < 0 ? 1 : 0);
				pathCommands.push(outerArcCommand);

				var endInnerArcToPathCommand = commandBuilder._buildLineToPathCommand(endInnerArcX, endInnerArcY);
				pathCommands.push(endInnerArcToPathCommand);

				// The inner arc runs backwards from the end edge to the start edge. The close
				// command then draws the start edge back to the first point.
				if (innerArcEnable)
				{
					//inner arc
					var innerArcSweep = -innerSweep;
					var innerArcCommand = commandBuilder._buildCanvasArcToPathCommand(d, d, 0, a, b, startInnerAngle + innerSweep, innerArcSweep, innerArcSweep < 0 ? 1 : 0);
					pathCommands.push(innerArcCommand);
				}

				var closePathCommand = commandBuilder._buildClosePathCommand();
				pathCommands.push(closePathCommand);
			}

			return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
		}

		/// <summary>
		/// Rounded-corner variant of the spaced slice, with the same argument order plus the
		/// border-radius option.
		/// </summary>
		private IPath _buildDonetSegmentPathWithSpaceAndBorderRadius(double a, double b, double c, double d, double e, double f, IBorderRadiusOption g)
		{
			var commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
			var pathCommands = new List<IPathCommand>();

			if (!this._validateConditions(a, b, c, d, e, f))
			{
				return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
			}

			var divided = this._space / 2 / Math.sin(f / 2);

			if (c > divided)
			{
				var innerArcEnable = d > 0 && d > divided;

				var startOuterAngleCaldivided = this._calculateCoordRotate(divided, c, f);
				var startInnerAngleCaldivided = innerArcEnable ? this._calculateCoordRotate(divided, d, f) : 0;

				var startOuterAngle = e + startOuterAngleCaldivided;
				var startInnerAngle = e + startInnerAngleCaldivided;
				// Radial thickness of the slice; without an inner hole it is measured from the
				// apex.
				var thickness = d == 0 ? c - divided : c - d;
				// Outer arc length after insetting, found as radius times the reduced sweep.
				// Without an inner arc, the inner length reuses the outer value.
				var startOuterCaldivided = c * (f - 2 * this._calculateCoordRotate(divided, c, f));
				var startInnerCaldivided = innerArcEnable ? d * (f - 2 * this._calculateCoordRotate(divided, d, f)) : startOuterCaldivided;

				// Returning null lets the caller fall back to non-spaced builders instead of
				// dividing by a zero length.
				if (thickness == 0 || startOuterCaldivided == 0 || startInnerCaldivided == 0)
				{
					return null;
				}

				// _BorderRadiusExtension supplies a scaling ratio for each side from the option,
				// the thickness and the arc length. It is then applied when each corner value is
				// converted to a length.
				var startOuterRatio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(g, thickness, startOuterCaldivided);
				var startInnerRatio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(g, thickness, startInnerCaldivided);

				// The corner keys are fixed as follows: topLeft is the outer corner at the end
				// edge, topRight is the inner corner at the end edge, bottomRight is the inner
				// corner at the start edge, and bottomLeft is the outer corner at the start edge.
				var horizontalRadius = g.horizontalRadius != null ? g.horizontalRadius.topLeft : null;
				var horizontalRadiusExtend = g.horizontalRadius != null ? g.horizontalRadius.topRight : null;
				var horizontalRadiusLower = g.horizontalRadius != null ? g.horizontalRadius.bottomLeft : null;
				var horizontalRadiusUpper = g.horizontalRadius != null ? g.horizontalRadius.bottomRight : null;

				var verticalRadius = g.verticalRadius != null ? g.verticalRadius.topLeft : null;
				var verticalRadiusExtend = g.verticalRadius != null ? g.verticalRadius.topRight : null;
				var verticalRadiusLower = g.verticalRadius != null ? g.verticalRadius.bottomLeft : null;
				var verticalRadiusUpper = g.verticalRadius != null ? g.verticalRadius.bottomRight : null;

				// Horizontal radii are resolved against the radial thickness, and vertical radii
				// against the arc length along the rim.
				var outerStartX = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalRadius, thickness, startOuterRatio);
				var outerStartY = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalRadius, startOuterCaldivided, startOuterRatio);

				var outerEndX = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalRadiusExtend, thickness, startInnerRatio);
				var outerEndY = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalRadiusExtend, startInnerCaldivided, startInnerRatio);

				var innerStartX = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalRadiusUpper, thickness, startInnerRatio);
				var innerStartY = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalRadiusUpper, startInnerCaldivided, startInnerRatio);

				var innerEndX = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalRadiusLower, thickness, startOuterRatio);
				var innerEndY = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalRadiusLower, startOuterCaldivided, startOuterRatio);

				// Dividing an arc-length offset by the radius turns it into an angle, so each arc
				// stops short of its corner by the rounded amount.
				var startOuterArc = e + f - startOuterAngleCaldivided - (outerStartY / c);
				var endOuterArc = innerArcEnable ? e + f - startInnerAngleCaldivided - (outerEndY / d) : e + f - startInnerAngleCaldivided - (outerEndY / c);
				var startInnerArc = e + startOuterAngleCaldivided + (innerEndY / c);
				var endInnerArc = innerArcEnable ? e + startInnerAngleCaldivided + (innerStartY / d) : e + startInnerAngleCaldivided + (innerStartY / c);

				var centerX = a + divided * Math.cos(e + f / 2);
				var centerY = b + divided * Math.sin(e + f / 2);

				//start
				var startRadius = c - outerStartX;
				// The path starts on the end edge, pulled in from the outer rim by outerStartX.
				// Its angle comes from the inset at that exact radius, so the point stays on the
				// shifted edge.
				var startAngle = e + f - this._calculateCoordRotate(divided, startRadius, f);
				var startX = a + startRadius * Math.cos(startAngle);
				var startY = b + startRadius * Math.sin(startAngle);

				pathCommands.push(commandBuilder._buildMoveToPathCommand(startX, startY));

				//end side line
				var endSideRadius = d + outerEndX;
				var endSideAngle = e + f - this._calculateCoordRotate(divided, endSideRadius, f);
				// Without an inner arc, every inner corner point collapses onto the apex.
				var endSideX = innerArcEnable ? a + endSideRadius * Math.cos(endSideAngle) : centerX;
				var endSideY = innerArcEnable ? b + endSideRadius * Math.sin(endSideAngle) : centerY;
				var endSideToCommand = commandBuilder._buildLineToPathCommand(endSideX, endSideY);
				pathCommands.push(endSideToCommand);

				//end inner curve
				var endInnerCorner = e + f - startInnerAngleCaldivided;
				var endInnerCornerX = innerArcEnable ? a + d * Math.cos(endInnerCorner) : centerX;
				var endInnerCornerY = innerArcEnable ? b + d * Math.sin(endInnerCorner) : centerY;
				var endOuterArcX = innerArcEnable ? a + d * Math.cos(endOuterArc) : centerX;
				var endOuterArcY = innerArcEnable ? b + d * Math.sin(endOuterArc) : centerY;
				// Each rounded corner is a quadratic curve that uses the sharp corner point as its
				// control point.
				var quadraticCurveToCommand = commandBuilder._buildQuadraticCurveToPathCommand(endInnerCornerX, endInnerCornerY, endOuterArcX, endOuterArcY);
				pathCommands.push(quadraticCurveToCommand);

				if (innerArcEnable)
				{
					// The inner arc runs from the end side toward the start side, which gives a
					// negative sweep.
					var innerArcSweep = endInnerArc - endOuterArc;
					var endInnerArcCommand = commandBuilder._buildCanvasArcToPathCommand(d, d, 0, a, b, endOuterArc, innerArcSweep, innerArcSweep < 0 ? 1 : 0);
					pathCommands.push(endInnerArcCommand);
				}

				//start inner curve
				var startInnerCornerX = innerArcEnable ? a + d * Math.cos(startInnerAngle) : centerX;
				var startInnerCornerY = innerArcEnable ? b + d * Math.sin(startInnerAngle) : centerY;
				// Point on the start edge, pushed out from the inner rim by innerStartX, where the
				// inner rounded corner ends.
				var lowerCurveRadius = d + innerStartX;
				var lowerCurveAngle = e + this._calculateCoordRotate(divided, lowerCurveRadius, f);
				var lowerCurveX = innerArcEnable ? a + lowerCurveRadius * Math.cos(lowerCurveAngle) : centerX;
				var lowerCurveY = innerArcEnable ? b + lowerCurveRadius * Math.sin(lowerCurveAngle) : centerY;
				var startInnerQuadraticCurveToCommand =
					commandBuilder._buildQuadraticCurveToPathCommand(startInnerCornerX, startInnerCornerY, lowerCurveX, lowerCurveY);
				pathCommands.push(startInnerQuadraticCurveToCommand);

				//start side line
				var startSideRadius = c - innerEndX;
				// Walks up the start edge to just below the outer rim, leaving room for the outer
				// start corner.
				var startSideAngle = e + this._calculateCoordRotate(divided, startSideRadius, f);
				var startSideX = a + startSideRadius * Math.cos(startSideAngle);
				var startSideY = b + startSideRadius * Math.sin(startSideAngle);
				var startSideToCommand = commandBuilder._buildLineToPathCommand(startSideX, startSideY);
				pathCommands.push(startSideToCommand);

				//start outer curve
				var startOuterCornerX = a + c * Math.cos(startOuterAngle);
				var startOuterCornerY = b + c * Math.sin(startOuterAngle);
				var startInnerArcX = a + c * Math.cos(startInnerArc);
				var startInnerArcY = b + c * Math.sin(startInnerArc);
				var startOuterCurveCommand = commandBuilder._buildQuadraticCurveToPathCommand(startOuterCornerX, startOuterCornerY,
				  startInnerArcX, startInnerArcY);
				pathCommands.push(startOuterCurveCommand);

				//outer arc
				var outerArcSweep = startOuterArc - startInnerArc;
				// The outer arc runs forward from just past the start corner to just before the
				// end corner.
				var outerArcCommand = commandBuilder._buildCanvasArcToPathCommand(c, c, 0, a, b, startInnerArc, outerArcSweep, outerArcSweep < 0 ? 1 : 0);
				pathCommands.push(outerArcCommand);

				//end outer curve
				var endOuterCorner = e + f - startOuterAngleCaldivided;
				var endOuterCornerX = a + c * Math.cos(endOuterCorner);
				var endOuterCornerY = b + c * Math.sin(endOuterCorner);
				// The last curve returns to the very first point, so the closing command adds no
				// visible segment.
				var endOuterCurveCommand = commandBuilder._buildQuadraticCurveToPathCommand(endOuterCornerX, endOuterCornerY, startX, startY);
				pathCommands.push(endOuterCurveCommand);

				var closePathCommand = commandBuilder._buildClosePathCommand();
				pathCommands.push(closePathCommand);
			}

			return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
		}

		/// <summary>
		/// Tries the spaced builder first, then a border-radius segment from _PathUtility, then the
		/// default plain segment. Each later step runs only when the one before it returned null.
		/// </summary>
		private IPath _buildDonutSegmentWithSpaceAndBorderRadius(double a, double b, double c, double d, double e, double f, IBorderRadiusOption g)
		{
			var path = this._buildDonutSegmentWithSpace(a, b, c, d, e, f, g);

			if (path == null)
			{
				path = _PathUtility._buildDonutSegmentWithBorderRadius(a, b, c, d, e, f, g);
			}

			if (path == null)
			{
				path = _PathBuilder._defaultPathBuilder._buildDonutSegment(a, b, c, d, e, f);
			}

			return path;

		}
	}
}
