/*
 * Builds a ring-shaped path symbol from an inner and an outer chart symbol of the same kind, for
 * use by the animation code. For closed shapes (box, diamond, dot, triangle), the outer outline
 * and the inner outline are joined into one path filled with the even-odd rule, so only the band
 * between them is painted. For line-based shapes (dash, plus, X), each point of the inner line is
 * joined to the matching point of the outer line by a short segment. Path and image symbols are
 * passed through as the outer symbol, and any other pairing yields null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationSymbolUtility
    {
/// <summary>
/// Checks the kinds in a fixed order and returns from the first one that both symbols match. Style
/// and transform matrix always come from outsideSymbol, so the inner symbol contributes only
/// geometry.
/// </summary>
public static ISymbol _buildSymbolRingSymbol(ISymbol insideSymbol, ISymbol outsideSymbol)
    {
        if (insideSymbol is IBoxSymbol)
        {
            if (outsideSymbol is IBoxSymbol)
            {
                var insideRectSymbol = insideSymbol as IBoxSymbol;
                var outsideRectSymbol = outsideSymbol as IBoxSymbol;
                // Each rectangle becomes a path expression string, and the two strings are
                // concatenated into one expression, outer first. Under even-odd fill, a point
                // inside both outlines is covered twice and left unpainted, which carves the inner
                // box out of the outer one.
                var insideRectPath = _PathCommandUtility._getPathExpression(_PathUtility._buildRectangleShape(insideRectSymbol.box), true);
                var outsideRectPath = _PathCommandUtility._getPathExpression(_PathUtility._buildRectangleShape(outsideRectSymbol.box), true);
                return new _PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(outsideRectPath + insideRectPath), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IDashSymbol)
        {
            if (outsideSymbol is IDashSymbol)
            {
                var insideDashSymbol = insideSymbol as IDashSymbol;
                var outsideDashSymbol = outsideSymbol as IDashSymbol;
                var dashShapes = new List<IPolylineShape>();
                // The loop stops at the shorter of the two point lists, so extra points on either
                // side are ignored. For two-point dashes it yields two segments: one joining the
                // start points and one joining the end points.
                for (int i = 0; i < insideDashSymbol.dash.points.Count && i < outsideDashSymbol.dash.points.Count; i++)
                {
                    dashShapes.push(new _PolylineShape(new List<IPoint>() { insideDashSymbol.dash.points.get(i), outsideDashSymbol.dash.points.get(i) }, null));
                }
                return new _PathSymbol(_PathUtility._buildLineShapes(dashShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IDiamondSymbol)
        {
            if (outsideSymbol is IDiamondSymbol)
            {
                var insideDiamondSymbol = insideSymbol as IDiamondSymbol;
                var outsideeDiamondSymbol = outsideSymbol as IDiamondSymbol;

                // Same outer-plus-inner construction as the box case, using the polygon built from
                // each diamond.
                var insideDiamondPath = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(insideDiamondSymbol.diamond), true);
                var outsideeDiamondPath = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(outsideeDiamondSymbol.diamond), true);
                return new _PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(outsideeDiamondPath + insideDiamondPath), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IDotSymbol)
        {
            if (outsideSymbol is IDotSymbol)
            {
                var insideDotSymbol = insideSymbol as IDotSymbol;
                var outsideDotSymbol = outsideSymbol as IDotSymbol;

                // Dots are built as arc shapes, and the inner circle becomes the hole under the
                // even-odd fill.
                var insideDotPath = _PathCommandUtility._getPathExpression(_PathUtility._buildArcShape(insideDotSymbol.dot), true);
                var outsideDotPath = _PathCommandUtility._getPathExpression(_PathUtility._buildArcShape(outsideDotSymbol.dot), true);
                return new _PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(outsideDotPath + insideDotPath), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IPlusSymbol)
        {
            if (outsideSymbol is IPlusSymbol)
            {
                var insidePlusSymbol = insideSymbol as IPlusSymbol;
                var outsidePlusSymbol = outsideSymbol as IPlusSymbol;
                var plusShapes = new List<IPolylineShape>();
                // The two arms of the plus are paired separately, each by index up to its shorter
                // list. The result holds the first arm's segments followed by the second's.
                for (int i = 0; i < insidePlusSymbol.plusLine1.points.Count && i < outsidePlusSymbol.plusLine1.points.Count; i++)
                {
                    plusShapes.push(new _PolylineShape(new List<IPoint>() { insidePlusSymbol.plusLine1.points.get(i), outsidePlusSymbol.plusLine1.points.get(i) }, null));
                }
                for (int i = 0; i < insidePlusSymbol.plusLine2.points.Count && i < outsidePlusSymbol.plusLine2.points.Count; i++)
                {
                    plusShapes.push(new _PolylineShape(new List<IPoint>() { insidePlusSymbol.plusLine2.points.get(i), outsidePlusSymbol.plusLine2.points.get(i) }, null));
                }
                return new _PathSymbol(_PathUtility._buildLineShapes(plusShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is ITriangleSymbol)
        {
            if (outsideSymbol is ITriangleSymbol)
            {
                var insideTriangleSymbol = insideSymbol as ITriangleSymbol;
                var outsideeTriangleSymbol = outsideSymbol as ITriangleSymbol;

                // Same construction as the diamond case, using each triangle's polygon.
                var insideTrianglePath = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(insideTriangleSymbol.triangle), true);
                var outsideeTrianglePath = _PathCommandUtility._getPathExpression(_PathUtility._buildPolygonShape(outsideeTriangleSymbol.triangle), true);
                return new _PathSymbol(_PathBuilder._defaultPathBuilder._buildPathFromExpression(outsideeTrianglePath + insideTrianglePath), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IXSymbol)
        {
            if (outsideSymbol is IXSymbol)
            {
                var insideXSymbol = insideSymbol as IXSymbol;
                var outsideXSymbol = outsideSymbol as IXSymbol;
                var xShapes = new List<IPolylineShape>();
                // Same pairing as the plus case, applied to the two crossing lines of the X.
                for (int i = 0; i < insideXSymbol.xLine1.points.Count && i < outsideXSymbol.xLine1.points.Count; i++)
                {
                    xShapes.push(new _PolylineShape(new List<IPoint>() { insideXSymbol.xLine1.points.get(i), outsideXSymbol.xLine1.points.get(i) }, null));
                }
                for (int i = 0; i < insideXSymbol.xLine2.points.Count && i < outsideXSymbol.xLine2.points.Count; i++)
                {
                    xShapes.push(new _PolylineShape(new List<IPoint>() { insideXSymbol.xLine2.points.get(i), outsideXSymbol.xLine2.points.get(i) }, null));
                }
                return new _PathSymbol(_PathUtility._buildLineShapes(xShapes), outsideSymbol.style, outsideSymbol.matrix, null, PathFillType.Evenodd);
            }
        }
        if (insideSymbol is IPathSymbol)
        {
            if (outsideSymbol is IPathSymbol)
            {
                // Path and image symbols are not hollowed out; the outer symbol itself is
                // returned, with no new symbol built.
                return outsideSymbol;
            }
        }
        if (insideSymbol is IImageSymbol)
        {
            if (outsideSymbol is IImageSymbol)
            {
                return outsideSymbol;
            }
        }
        // Reached when no kind matched both symbols, so callers get null rather than an exception.
        return null;
    }
    }
}
