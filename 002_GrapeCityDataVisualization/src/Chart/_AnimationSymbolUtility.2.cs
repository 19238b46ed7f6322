/*
 * Builds one path symbol that forms a ring or bridge between two marker symbols of the same kind,
 * an inner one and an outer one. Closed outlines are turned into path expressions, joined outer
 * first, and filled with the even-odd rule so that the inner outline cuts a hole in the outer one.
 * Line-style markers instead get one segment for each matching pair of points. The result takes
 * its style and matrix from the outer symbol.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationSymbolUtility
    {
		/// <summary>
		/// Checks the kinds in a fixed order and takes the first branch where both arguments share
		/// a kind, so a symbol that implements several of these interfaces is handled by the
		/// earliest match. Arguments of different kinds, or of kinds not listed, fall through to
		/// null.
		/// </summary>
		public static ISymbol _buildSymbolRingSymbol(ISymbol insideSymbol, ISymbol outsideSymbol)
		{
			if (insideSymbol is IBoxSymbol && outsideSymbol is IBoxSymbol)
			{
				var rectangle1 = (insideSymbol as IBoxSymbol);
				var rectangle2 = (outsideSymbol as IBoxSymbol);
				var pathString1 = _PathCommandUtility._getPathExpression(_PathUtility._buildRectangleShape(rectangle1.box), true);
				var pathString2 = _PathCommandUtility._getPathExpression(_PathUtility._buildRectangleShape(rectangle2.box), true);
				// Concatenating the outer and inner expressions gives one path with two subpaths.
				// With EvenOdd fill, points inside both outlines stay unfilled, which leaves only
				// the band between them.
				return new PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(pathString2 + pathString1), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is IDashSymbol && outsideSymbol is IDashSymbol)
			{
				var dash1 = insideSymbol as IDashSymbol;
				var dash2 = outsideSymbol as IDashSymbol;
				var linesShapes = new List<IPolylineShape>();
				// Point i of the inner dash is joined to point i of the outer dash, and the loop
				// stops at the shorter point list, so extra points on either side are dropped; for
				// example, 2 and 3 points give 2 segments.
				for (var i = 0; i < dash1.dash.points.Count && i < dash2.dash.points.Count; i++)
				{
					linesShapes.push(new _PolylineShape(new List<IPoint> { dash1.dash.points.get(i), dash2.dash.points.get(i) }));
				}
				return new PathSymbol(_PathUtility._buildLineShapes(linesShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is IDiamondSymbol && outsideSymbol is IDiamondSymbol)
			{
				var diamond1 = insideSymbol as IDiamondSymbol;
				var diamond2 = outsideSymbol as IDiamondSymbol;
				var pathString1 = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(diamond1.diamond), true);
				var pathString2 = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(diamond2.diamond), true);
				return new PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(pathString2 + pathString1), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is IDotSymbol && outsideSymbol is IDotSymbol)
			{
				var dot1 = insideSymbol as IDotSymbol;
				var dot2 = outsideSymbol as IDotSymbol;
				var pathString1 = _PathCommandUtility._getPathExpression(_PathUtility._buildArcShape(dot1.dot), true);
				var pathString2 = _PathCommandUtility._getPathExpression(_PathUtility._buildArcShape(dot2.dot), true);
				return new PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(pathString2 + pathString1), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is IPlusSymbol && outsideSymbol is IPlusSymbol)
			{
				var plus1 = insideSymbol as IPlusSymbol;
				var plus2 = outsideSymbol as IPlusSymbol;
				var linesShapes = new List<IPolylineShape>();
				for (var i = 0; i < plus1.plusLine1.points.Count && i < plus2.plusLine1.points.Count; i++)
				{
					linesShapes.push(new _PolylineShape(new List<IPoint> { plus1.plusLine1.points.get(i), plus2.plusLine1.points.get(i) }));
				}
				// The second stroke is paired the same way, so both strokes add their segments to
				// one path.
				for (var i = 0; i < plus1.plusLine2.points.Count && i < plus2.plusLine2.points.Count; i++)
				{
					linesShapes.push(new _PolylineShape(new List<IPoint> { plus1.plusLine2.points.get(i), plus2.plusLine2.points.get(i) }));
				}
				return new PathSymbol(_PathUtility._buildLineShapes(linesShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is ITriangleSymbol && outsideSymbol is ITriangleSymbol)
			{
				var triangle1 = insideSymbol as ITriangleSymbol;
				var triangle2 = outsideSymbol as ITriangleSymbol;
				var pathString1 = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(triangle1.triangle), true);
				var pathString2 = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(triangle2.triangle), true);
				return new PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(pathString2 + pathString1), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			if (insideSymbol is IXSymbol && outsideSymbol is IXSymbol)
			{
				var x1 = insideSymbol as IXSymbol;
				var x2 = outsideSymbol as IXSymbol;
				var linesShapes = new List<IPolylineShape>();
				for (var i = 0; i < x1.xLine1.points.Count && i < x2.xLine1.points.Count; i++)
				{
					linesShapes.push(new _PolylineShape(new List<IPoint> { x1.xLine1.points.get(i), x2.xLine1.points.get(i) }));
				}
				for (var i = 0; i < x1.xLine2.points.Count && i < x2.xLine2.points.Count; i++)
				{
					linesShapes.push(new _PolylineShape(new List<IPoint> { x1.xLine2.points.get(i), x2.xLine2.points.get(i) }));
				}
				return new PathSymbol(_PathUtility._buildLineShapes(linesShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.EvenOdd);
			}
			// Path and image symbols get no ring form here; the outer symbol itself is returned,
			// not a new object.
			if (insideSymbol is IPathSymbol && outsideSymbol is IPathSymbol)
			{
				return outsideSymbol;
			}
			if (insideSymbol is IImageSymbol && outsideSymbol is IImageSymbol)
			{
				return outsideSymbol;
			}
			return null;
		}
    }
}
