// Copies kept out of the build, moved unchanged from _Graph3DWizard.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Builds a plus symbol from two crossing two-point polylines: a vertical one spanning the
	/// rectangle's height and a horizontal one spanning its width, both through the center.
	/// </summary>
	public class _PlusSymbolDefinition : ISymbolDefinition
	{
		public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
		{
			// A new base style is built, and the caller's style is combined into it by
			// _applyAllStyle; its strokeWidth then sizes both polylines.
			IStyle lineStyle = _StyleUtility._buildStyle(null, null, null, null, new double?(2), null, null);
			_StyleUtility._applyAllStyle(lineStyle, style);
			// Example: with center (10,10), width 8 and height 6, the vertical line runs from
			// (10,7) to (10,13) and the horizontal line from (6,10) to (14,10).
			List<IPoint> pointList = new List<IPoint>
			{
				DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - rectangle.height * 0.5)
			};
			List<IPoint> pointList2 = new List<IPoint>
			{
				DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.5, rectangle.center.y)
			};
			pointList2.push(new IPoint[]
			{
				DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y)
			});
			pointList.push(new IPoint[]
			{
				DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + rectangle.height * 0.5)
			});
			IMatrix matrix = null;
			// A rotation is set up only when an angle is given. It is converted from degrees to
			// radians (90 becomes π/2) and applied about the rectangle center; with no angle the
			// matrix stays null.
			bool flag = angle != null;
			if (flag)
			{
				matrix = new Matrix(null);
				matrix.rotate(angle.Value * TypeScript.Math.PI / 180.0, rectangle.center);
			}
			// The vertical polyline is passed first and the horizontal one second; both share
			// lineStyle's stroke width.
			return new _PlusSymbol(new _PolylineShape(pointList, lineStyle.strokeWidth), new _PolylineShape(pointList2, lineStyle.strokeWidth), lineStyle, matrix, rectangle);
		}

		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// The symbol type is fixed to "plus" at construction.
		/// </summary>
		public _PlusSymbolDefinition()
		{
			this.type = "plus";
		}

		private string _type;
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Triangle symbol that draws its stored polygon over whatever the base symbol renders.
	/// </summary>
	public class _TriangleSymbol : _BaseSymbol, ITriangleSymbol, ISymbol
	{
		public override void render(IRender render, IRenderContext context)
		{
			// beginTransform and restoreTransform bracket both the base render and the polygon.
			// The polygon's points are split into parallel x and y arrays in point order and drawn
			// with the symbol's matrix.
			render.beginTransform();
			base.render(render, context);
			render.drawPolygon(this.triangle.points.map((IPoint point) => point.x), this.triangle.points.map((IPoint point) => point.y), null, this.matrix);
			render.restoreTransform();
		}

		public IPolygonShape triangle
		{
			get
			{
				return this._triangle;
			}
			private set
			{
				this._triangle = value;
			}
		}

		public _TriangleSymbol(IPolygonShape triangle, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
		{
			this.triangle = triangle;
		}

		private IPolygonShape _triangle;
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// X symbol made of two separately stored lines, drawn one after the other.
	/// </summary>
	public class _XSymbol : _BaseSymbol, IXSymbol, ISymbol
	{
		public override void render(IRender render, IRenderContext context)
		{
			render.beginTransform();
			base.render(render, context);
			// Only the first two points of each line are drawn. A line with fewer than two points
			// is skipped, and the other line is still drawn.
			bool flag = this.xLine1.points.Count >= 2;
			if (flag)
			{
				render.drawLine(this.xLine1.points.get(0).x, this.xLine1.points.get(0).y, this.xLine1.points.get(1).x, this.xLine1.points.get(1).y, null, this.matrix);
			}
			bool flag2 = this.xLine2.points.Count >= 2;
			if (flag2)
			{
				render.drawLine(this.xLine2.points.get(0).x, this.xLine2.points.get(0).y, this.xLine2.points.get(1).x, this.xLine2.points.get(1).y, null, this.matrix);
			}
			render.restoreTransform();
		}

		public IPolylineShape xLine1
		{
			get
			{
				return this._xLine1;
			}
			private set
			{
				this._xLine1 = value;
			}
		}

		public IPolylineShape xLine2
		{
			get
			{
				return this._xLine2;
			}
			private set
			{
				this._xLine2 = value;
			}
		}

		public _XSymbol(IPolylineShape line1, IPolylineShape line2, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
		{
			this.xLine1 = line1;
			this.xLine2 = line2;
		}

		private IPolylineShape _xLine1;

		private IPolylineShape _xLine2;
	}
}
