/*
 * Fits a sunburst into a rectangle by choosing an outer radius and a centre point. _layout
 * estimates an upper radius from a 15-unit trial sector, then FindRadius binary-searches between
 * zero and that bound. Each trial runs _SunburstLayout over the whole point tree and measures the
 * union of the visible sectors' bounding boxes. The centre is then shifted so the measured bounds
 * sit inside the area, and a final pass applies the layout. Every measurement rewrites the point
 * views, so the last covert call decides their geometry.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _DefaultSunburstPlotViewLayout : ISunburstPlotViewLayout
{
	/// <summary>
	/// Approximates an annular sector's bounding box by sampling points on the outer and inner arcs
	/// every π/64 radians from startAngle, plus the end angle, and taking the min and max of x and
	/// y; a full 2π sweep gives roughly 129 angles and 258 points.
	/// </summary>
	private IRectangle GetSectorBounds(IPoint center, double radius, double startAngle, double sweep, double innerRadius)
	{
		List<IPoint> points = new List<IPoint>();
		double endAngle = _Utility._toFixed(startAngle + sweep, 0, true);
		List<double> list = new List<double>();
		for (double num = startAngle; num < endAngle; num += Math.PI / 64.0)
		{
			list.push(_Utility._toFixed(num, 0, true));
		}
		list.push(endAngle);
		foreach (double item in list)
		{
			double num2 = Math.cos(item);
			double num3 = Math.sin(item);
			IPoint iPoint = center.clone();
			iPoint.x += radius * num2;
			iPoint.y += radius * num3;
			points.push(iPoint);
			IPoint iPoint2 = center.clone();
			iPoint2.x += innerRadius * num2;
			iPoint2.y += innerRadius * num3;
			points.push(iPoint2);
		}
		// NaN marks an extreme that is not yet set, so the first point initialises min x, min y,
		// max x and max y.
		double num4 = double.NaN;
		double num5 = double.NaN;
		double num6 = double.NaN;
		double num7 = double.NaN;
		foreach (IPoint item2 in points)
		{
			num4 = ((!Functions.isNaN(num4)) ? Math.min(item2.x, num4) : item2.x);
			num6 = ((!Functions.isNaN(num6)) ? Math.max(item2.x, num6) : item2.x);
			num5 = ((!Functions.isNaN(num5)) ? Math.min(item2.y, num5) : item2.y);
			num7 = ((!Functions.isNaN(num7)) ? Math.max(item2.y, num7) : item2.y);
		}
		return DrawingFactory.buildRectangle(num4, num5, num6 - num4, num7 - num5);
	}

	/// <summary>
	/// Depth-first walk that adds the box of each visible sector; a hidden node is skipped together
	/// with all its descendants.
	/// </summary>
	private void CollectSectorBounds(IHierarchicalPointView parent, List<IRectangle> bounds)
	{
		if (parent != null)
		{
			foreach (IHierarchicalPointView current in parent._children)
			{
				ISunburstPointView sunburstPointView = current as ISunburstPointView;
				if (sunburstPointView._isVisible())
				{
					IRectangle rectangle = GetSectorBounds(sunburstPointView._getCenter(), sunburstPointView._getRadius(), sunburstPointView._getStartAngle(), sunburstPointView._getSweepAngle(), sunburstPointView._getInnerRadius());
					bounds.push(rectangle);
					CollectSectorBounds(current, bounds);
				}
			}
		}
	}

	/// <summary>
	/// Lays the tree out at this radius, then unions the boxes of all visible sectors; if none are
	/// visible, a copy of the area is returned so callers always get a rectangle.
	/// </summary>
	private IRectangle MeasureLayout(IRender render, IRectangle area, IRenderContext context, IPoint center, double radius, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
	{
		// innerRadius is treated as a fraction of radius here, as it is in _layout.
		new _SunburstLayout().covert(rootPointView, center.x, center.y, startAngle, sweep, innerRadius * radius, radius, offset, render);
		IRectangle rectangle = null;
		List<IRectangle> list = new List<IRectangle>();
		CollectSectorBounds(rootPointView, list);
		foreach (IRectangle current in list)
		{
			IRectangle rectangle2;
			if (rectangle != null)
			{
				IRectangle[] rectangles = new IRectangle[2] { rectangle, current.clone() };
				rectangle2 = _RectangleUtility._unionOfRectangles(rectangles);
			}
			else
			{
				rectangle2 = current.clone();
			}
			rectangle = rectangle2;
		}
		if (rectangle == null)
		{
			rectangle = area.clone();
		}
		return rectangle;
	}

	/// <summary>
	/// Binary-searches the radius: a box larger than the area in either dimension lowers high, a
	/// box smaller in both raises low, and a box that exactly matches one side stops the search.
	/// Steps of 4.5 make the loop end; for example, with bounds 0 to 200, radius 100 fits, so low
	/// becomes 104.5 and the next trial is 152.25. Returns [radius, box] from the last trial, which
	/// may be one that overflowed.
	/// </summary>
	private List<object> FindRadius(IRender render, IRectangle area, IRenderContext context, IPoint center, double minRadius, double maxRadius, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
	{
		IRectangle rectangle = null;
		double radius = minRadius;
		double low = minRadius;
		double high = maxRadius;
		while (low <= high)
		{
			radius = (high - low) / 2.0 + low;
			rectangle = MeasureLayout(render, area, context, center, radius, rootPointView, startAngle, sweep, innerRadius, offset);
			if (rectangle.width > area.width || rectangle.height > area.height)
			{
				high = radius - 4.5;
			}
			else if (rectangle.width < area.width && rectangle.height < area.height)
			{
				low = radius + 4.5;
			}
			else
			{
				break;
			}
		}
		return new List<object>
		{
			radius,
			rectangle
		};
	}

	/// <summary>
	/// left and top are how far the bounds start past the area's left and top edges, and right and
	/// bottom how far they end past its right and bottom edges; half of each sum re-centres them.
	/// For example, left 10 and right 6 move the centre left by 8, leaving a margin of 2 on each
	/// side. The passed point is changed in place and returned.
	/// </summary>
	private IPoint AdjustCenter(IPoint center, double left, double right, double top, double bottom)
	{
		double num = Math.abs(left + right);
		if (left > -right)
		{
			center.x -= num * 0.5;
		}
		else
		{
			center.x += num * 0.5;
		}
		double num2 = Math.abs(top + bottom);
		if (top > -bottom)
		{
			center.y -= num2 * 0.5;
		}
		else
		{
			center.y += num2 * 0.5;
		}
		return center;
	}

	public void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
	{
		IPoint center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2.0, rectangle.top + rectangle.height / 2.0);
		// Trial radius whose sector box gives the shape's proportions; for a 300x200 area and a
		// full 30x30 trial box, num2 = min(10, 6.67) * 15 = 100.
		double x2 = 15.0;
		IRectangle iRectangle = rectangle.clone();
		double num = 0.0;
		IRectangle rectangle3 = GetSectorBounds(center, x2, startAngle, sweep, innerRadius * x2);
		double num2 = Math.min(iRectangle.width / rectangle3.width, iRectangle.height / rectangle3.height) * x2;
		List<object> list = FindRadius(render, iRectangle, context, center, num, num2, rootPointView, startAngle, sweep, innerRadius, offset);
		x2 = (double)list.get(0);
		IRectangle rectangle4 = (IRectangle)list.get(1);
		if (rectangle4 != null)
		{
			// Places the centre at its offset from the measured box's top-left corner, then
			// re-measures so AdjustCenter can move the bounds back inside the area.
			center = DrawingFactory.buildPoint(center.x - rectangle4.left, center.y - rectangle4.top);
			IRectangle rectangle5 = MeasureLayout(render, iRectangle, context, center, x2, rootPointView, startAngle, sweep, innerRadius, offset);
			if (rectangle5 != null)
			{
				double num3 = rectangle5.left - iRectangle.left;
				double num4 = rectangle5.right - iRectangle.right;
				double num5 = rectangle5.top - iRectangle.top;
				double num6 = rectangle5.bottom - iRectangle.bottom;
				center = AdjustCenter(center, num3, num4, num5, num6);
			}
		}
		// Must come last, because every measuring pass overwrote the point views with trial
		// geometry.
		new _SunburstLayout().covert(rootPointView, center.x, center.y, startAngle, sweep, innerRadius * x2, x2, offset, render);
	}
}
