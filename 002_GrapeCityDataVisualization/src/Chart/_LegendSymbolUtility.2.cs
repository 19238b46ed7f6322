/*
 * Builds the shapes that draw a legend symbol as a rectangle whose four sides may carry different
 * border styles. Without a quadrangle style, or when all four sides resolve to equal strokes, it
 * returns one rectangle shape. Otherwise it returns a fill rectangle with no stroke, followed by
 * one line shape per visible side.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
public class _LegendSymbolUtility {
public static List<IGraphicsShape> _buildRectangleWithBorder(IRectangle rectangle, IStyle baseStyle, IQuadrangleStyleOption quadrangleStyle)
{
if (quadrangleStyle == null)
{
return new List<IGraphicsShape> { new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, baseStyle) };
}

// This changes the caller's baseStyle in place, and the single-rectangle return below also writes
// the top border onto it.
_OptionUtility._applyStyleOption(baseStyle, quadrangleStyle);

IStyle topStyle = null, bottomStyle = null, leftStyle = null, rightStyle = null, middleStyle = null;

_StyleCloneMaker cloneMaker = _StyleCloneMaker._styleCloneMaker;
// Each side gets its own clone so that applying one side's border leaves the other sides
// unaffected.
topStyle = cloneMaker._cloneOf(baseStyle);
bottomStyle = cloneMaker._cloneOf(baseStyle);
leftStyle = cloneMaker._cloneOf(baseStyle);
rightStyle = cloneMaker._cloneOf(baseStyle);

_OptionUtility._applyLineStyleFromStyleOption(leftStyle, quadrangleStyle.leftBorder);
_OptionUtility._applyLineStyleFromStyleOption(topStyle, quadrangleStyle.topBorder);
_OptionUtility._applyLineStyleFromStyleOption(rightStyle, quadrangleStyle.rightBorder);
_OptionUtility._applyLineStyleFromStyleOption(bottomStyle, quadrangleStyle.bottomBorder);

// When all four sides compare equal to the top, one stroked rectangle replaces the four separate
// lines.
if (_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStyle, rightStyle) &&
_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStyle, bottomStyle) &&
_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStyle, leftStyle))
{
// The top border stands in for all four sides here, since they are equal.
_OptionUtility._applyLineStyleFromStyleOption(baseStyle, quadrangleStyle.topBorder);
return new List<IGraphicsShape> { new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, baseStyle) };
}

var result = new List<IGraphicsShape>();

middleStyle = cloneMaker._cloneOf(baseStyle);
// Zero width keeps the fill rectangle from drawing an outline under the side lines.
middleStyle.strokeWidth = 0;
result.push(new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, middleStyle));

// A side with zero width gets no line, so the list holds one to five shapes.
if (topStyle.strokeWidth > 0)
{
result.push(new _LineGraphicsShape(rectangle.left, rectangle.top, rectangle.right, rectangle.top, topStyle));
}

if (bottomStyle.strokeWidth > 0)
{
result.push(new _LineGraphicsShape(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom, bottomStyle));
}

if (leftStyle.strokeWidth > 0)
{
result.push(new _LineGraphicsShape(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom, leftStyle));
}

if (rightStyle.strokeWidth > 0)
{
result.push(new _LineGraphicsShape(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom, rightStyle));
}

return result;
}
}
}
