/*
 * Lays out and draws the axis line of a line axis view, and _layout must run before the other
 * members are useful. From the axis orientation, its far or near position, whether an actual
 * origin exists and the axis line width, _layout stores the endpoints along one edge of the given
 * rectangle. It also stores a clipping strip, the width and a line shape. _drawView draws that
 * shape, while _rectangle and the getters read the stored state. Before layout the points and the
 * shape are null, so _rectangle returns null and drawing does nothing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 线性图表坐标系视图
	/// </summary>
	public class _LineAxisLineView : _BaseAxisLineView<ILineAxisView>, ILineAxisLineView
	{
		public _LineAxisLineView(ILineAxisView ownerView) : base(ownerView)
		{
		}
		IPoint startPoint;
		IPoint endPoint;
		double width;
		public double _getWidth()
		{
			return width;
		}
		IRectangle clippingRectangle;
		public IRectangle _getClippingRectangle()
		{
			return clippingRectangle;
		}
		/// <summary>
		/// Builds a band of the stored width centred on the line, and a slanted line or missing
		/// points gives null. For example, points (10,0) and (10,50) with width 4 give x 8, y 0,
		/// width 4 and height 50.
		/// </summary>
		public IRectangle _rectangle()
		{
			if (startPoint == null || endPoint == null)
			{
				return null;
			}
			if (startPoint.x == endPoint.x)
			{
				var x = startPoint.x - width / 2;
				var y = Math.min(startPoint.y, endPoint.y);
				var w = (double)width;
				var h = Math.abs(endPoint.y - startPoint.y);
				return DrawingFactory.buildRectangle(x, y, w, h);
			}
			else if (startPoint.y == endPoint.y)
			{
				var x = Math.min(startPoint.x, endPoint.x);
				var y = startPoint.y - width / 2;
				var w = Math.abs(startPoint.x - endPoint.x);
				var h = (double)width;
				return DrawingFactory.buildRectangle(x, y, w, h);
			}
			return null;
		}
		ILineGraphicsShape lineShape;
		public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var originValue = _getAxisView()._getAcutalOrigin();
			var axisDef = _getAxisView()._getDefinition();
			bool isFar = _getAxisView()._position() == AxisPosition.Far;
			bool isVertical = axisDef._orientation == Orientation.Vertical;
			// Without an actual origin, the line moves inward by half its width so it stays inside
			// the rectangle; with an origin, it sits exactly on the edge.
			double offsetWidth = (originValue == null) ? _getAxisLineWidth() : 0;
			// A width of 0 counts as 1 only for clipping; the stored width keeps the raw value.
			double lineWidth = _getAxisLineWidth() == 0 ? 1 : _getAxisLineWidth();
			if (isVertical)
			{
				// A far vertical axis uses the left edge and a near one uses the right edge.
				double lineX = isFar ? rectangle.left + offsetWidth / 2 : rectangle.right - offsetWidth / 2;
				endPoint = DrawingFactory.buildPoint(lineX, rectangle.bottom);
				startPoint = DrawingFactory.buildPoint(lineX, rectangle.top);
				double clipX = isFar ? rectangle.left : rectangle.right - lineWidth / 2;
				// Widths above 1 clip a strip of the full width. It lies inside the edge when
				// there is no origin and is centred on the edge otherwise. For example, right 100,
				// width 4 and no origin give clipX 96 and clipWidth 4.
				if (lineWidth > 1)
				{
					if (originValue == null)
					{
						clipX = isFar ? rectangle.left : rectangle.right - lineWidth;
					}
					else
					{
						clipX = isFar ? rectangle.left - lineWidth / 2 : rectangle.right - lineWidth / 2;
					}
				}
				double clipY = Math.min(rectangle.top, rectangle.bottom);
				// With a line width of 1 or less, the strip is only half the width wide.
				double clipWidth = lineWidth / 2;
				if (lineWidth > 1)
				{
					clipWidth = lineWidth;
				}
				double clipHeight = Math.abs(rectangle.top - rectangle.bottom);
				clippingRectangle = DrawingFactory.buildRectangle(clipX, clipY, clipWidth, clipHeight);
			}
			else
			{
				// A far horizontal axis uses the bottom edge and a near one uses the top edge.
				double lineY = isFar ? rectangle.bottom - offsetWidth / 2 : rectangle.top + offsetWidth / 2;
				endPoint = DrawingFactory.buildPoint(rectangle.right, lineY);
				startPoint = DrawingFactory.buildPoint(rectangle.left, lineY);
				double clipX = Math.min(rectangle.left, rectangle.right);
				double clipY = isFar ? rectangle.bottom - lineWidth / 2 : rectangle.top;
				// Follows the same rule as the vertical branch, applied to y and height.
				if (lineWidth > 1)
				{
					if (originValue == null)
					{
						clipY = isFar ? rectangle.bottom - lineWidth : rectangle.top;
					}
					else
					{
						clipY = isFar ? rectangle.bottom - lineWidth / 2 : rectangle.top - lineWidth / 2;
					}
				}
				double clipWidth = Math.abs(rectangle.left - rectangle.right);
				double clipHeight = lineWidth / 2;
				if (lineWidth > 1)
				{
					clipHeight = lineWidth;
				}
				clippingRectangle = DrawingFactory.buildRectangle(clipX, clipY, clipWidth, clipHeight);
			}
			width = _getAxisLineWidth();
			// The shape is rebuilt on every layout with the current style, replacing the previous
			// one.
			lineShape = new _LineGraphicsShape(startPoint.x, startPoint.y, endPoint.x, endPoint.y, this._buildStyle(), null, null);
		}
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (lineShape == null)
			{
				return;
			}
			lineShape._draw(render);
		}
	}
}
