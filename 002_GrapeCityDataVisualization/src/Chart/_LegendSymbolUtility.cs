/*
 * Builds the shapes that draw a rectangular legend symbol from a base style and optional per-side
 * border options. With no border options it returns one rectangle. Otherwise it applies the
 * options to the base style, derives one style per side, and returns either one stroked rectangle
 * when all four sides look alike or a fill-only rectangle followed by a line for each visible
 * side.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendSymbolUtility
    {
		public static List<IGraphicsShape> _buildRectangleWithBorder(IRectangle rectangle, IStyle baseStyle, IQuadrangleStyleOption quadrangleStyle)
		{
            if(quadrangleStyle == null)
            {
                return new List<IGraphicsShape> { new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, baseStyle, null, null) };
            } 
            else
            {
                {
                    // The caller's baseStyle is changed here, before the clones below, so each
                    // side's style starts from the styled base.
                    _OptionUtility._applyStyleOption(baseStyle, quadrangleStyle);
                }

		    IStyle topBorderStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(baseStyle);
		    {
			    _OptionUtility._applyLineStyleFromStyleOption(topBorderStyle, quadrangleStyle.topBorder);
		    }

		    IStyle bottomBorderStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(baseStyle);
		    {
			    _OptionUtility._applyLineStyleFromStyleOption(bottomBorderStyle, quadrangleStyle.bottomBorder);
		    }

		    IStyle leftBorderStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(baseStyle);
		    {
			    _OptionUtility._applyLineStyleFromStyleOption(leftBorderStyle, quadrangleStyle.leftBorder);
		    }

		    IStyle rightBorderStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(baseStyle);
		    {
			    _OptionUtility._applyLineStyleFromStyleOption(rightBorderStyle, quadrangleStyle.rightBorder);
		    }

		    // When all four sides compare equal by stroke, one outlined rectangle can draw them,
		    // so no separate lines are needed.
		    if (_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, rightBorderStyle) && _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, bottomBorderStyle) && _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, leftBorderStyle)) {
		    	// This is applied to baseStyle itself, which the caller also holds. Any side would
		    	// give the same stroke, since all four compared equal.
		    	_OptionUtility._applyLineStyleFromStyleOption(baseStyle, quadrangleStyle.topBorder);
		    	return new List<IGraphicsShape> { new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, baseStyle, null, null) };
		    } else {
		    	List<IGraphicsShape> rectangleShapes = new List<IGraphicsShape>();
		    	IStyle fillStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(baseStyle);
		    	// A zero stroke width keeps the fill rectangle from drawing its own outline, so
		    	// the differing sides show only as the lines added below.
		    	fillStyle.strokeWidth = 0;
		    	rectangleShapes.push(new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, fillStyle, null, null));
		    	double? _strokeWidth_topBorderStyle = topBorderStyle.strokeWidth;
		    	// A side with a null or non-positive width gets no line. For example, top width 2
		    	// and the other sides 0 return two shapes: the fill rectangle and one top line.
		    	if (_strokeWidth_topBorderStyle.HasValue && _strokeWidth_topBorderStyle.Value > 0) {
		    		rectangleShapes.push(new _LineGraphicsShape(rectangle.left, rectangle.top, rectangle.right, rectangle.top, topBorderStyle, null, null));
		    	}
		    	if (bottomBorderStyle.strokeWidth.HasValue && bottomBorderStyle.strokeWidth.Value > 0) {
		    		rectangleShapes.push(new _LineGraphicsShape(rectangle.left, rectangle.bottom, rectangle.right, rectangle.bottom, bottomBorderStyle, null, null));
		    	}
		    	if (leftBorderStyle.strokeWidth.HasValue && leftBorderStyle.strokeWidth.Value > 0) {
		    		rectangleShapes.push(new _LineGraphicsShape(rectangle.left, rectangle.top, rectangle.left, rectangle.bottom, leftBorderStyle, null, null));
		    	}
		    	if (rightBorderStyle.strokeWidth.HasValue && rightBorderStyle.strokeWidth.Value > 0) {
		    		rectangleShapes.push(new _LineGraphicsShape(rectangle.right, rectangle.top, rectangle.right, rectangle.bottom, rightBorderStyle, null, null));
		    	}
		    	// The fill rectangle comes first in the list, so the border lines follow it.
		    	return rectangleShapes;
                }

		    }
        }        
    }
}
