/*
 * Defines built-in marker symbols for the chart: plugin builders that create plus and triangle
 * symbol definitions, and the definitions that draw a triangle and an X inside a given rectangle.
 * Each builder has a fixed name, a plugin type taken from
 * _BuildinSymbolDefinitionBuilderCollection._pluginType and priority 0, and answers queryInterface
 * only for "ISymbolDefinitionBuilder". Calling buildSymbolDefinition returns a fresh definition.
 * Its createSymbol turns the rectangle into shapes, merges the caller's style onto a base style,
 * and optionally adds a rotation about the rectangle's centre.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _PlusSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
	{
		public ISymbolDefinition buildSymbolDefinition()
		{
			return new _PlusSymbolDefinition();
		}

		public string name
		{
			get
			{
				return this._name;
			}
			private set
			{
				this._name = value;
			}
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

		public double priority
		{
			get
			{
				return this._priority;
			}
			private set
			{
				this._priority = value;
			}
		}

		public IQueryInterface queryInterface(string name)
		{
			// Only the exact string "ISymbolDefinitionBuilder" returns this builder; any other
			// name, including null, yields null, so callers must check the result.
			bool flag = name == "ISymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder";
			IQueryInterface result;
			if (flag)
			{
				result = this;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public _PlusSymbolDefinitionBuilder()
		{
			// Name, type and priority are set only here; the private setters keep them fixed
			// afterwards.
			this.name = "plus";
			this.type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
			this.priority = 0.0;
		}

		/// <summary>
		/// One shared builder instance, created when the class is first initialised; each
		/// buildSymbolDefinition call on it still returns a new definition.
		/// </summary>
		public static readonly _PlusSymbolDefinitionBuilder _plusSymbolDefinitionBuilder = new _PlusSymbolDefinitionBuilder();

		private string _name;

		private string _type;

		private double _priority;
	}

	public class _TriangleSymbolDefinition : ISymbolDefinition
	{
		public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
		{
			double sqrt3 = 1.7320508075688772;
			// The apex sits at the middle of the top edge. Base points go at the left and right
			// edges, lowered by width/2/sqrt3: for left 0, top 0, width 12, the points are (6,0),
			// (0,≈3.46) and (12,≈3.46).
			IPoint top = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2.0, rectangle.top);
			IPoint bottomLeft = DrawingFactory.buildPoint(rectangle.left, rectangle.width / 2.0 / sqrt3 + rectangle.top);
			IPoint bottomRight = DrawingFactory.buildPoint(rectangle.right, bottomLeft.y);
			List<IPoint> list = new List<IPoint>
			{
				top
			};
			list.push(new IPoint[]
			{
				bottomLeft
			});
			list.push(new IPoint[]
			{
				bottomRight
			});
			_PolygonShape polygon = new _PolygonShape(list);
			// A base style is built with 1 in its fifth argument, then the caller's style is
			// applied over it, so the passed style object is not the one stored in the symbol.
			IStyle style2 = _StyleUtility._buildStyle(null, null, null, null, new double?(1), null, null);
			_StyleUtility._applyAllStyle(style2, style);
			IMatrix matrix = null;
			// Without an angle the matrix stays null and no transform is passed. Degrees are
			// converted to radians, so 90 becomes π/2, rotating about rectangle.center.
			bool flag = angle != null;
			if (flag)
			{
				matrix = new Matrix(null);
				matrix.rotate(angle.Value * TypeScript.Math.PI / 180.0, rectangle.center);
			}
			return new _TriangleSymbol(polygon, style2, matrix, rectangle);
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

		public _TriangleSymbolDefinition()
		{
			this.type = "";
		}

		private string _type;
	}

	public class _TriangleSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
	{
		public ISymbolDefinition buildSymbolDefinition()
		{
			return new _TriangleSymbolDefinition();
		}

		public string name
		{
			get
			{
				return this._name;
			}
			private set
			{
				this._name = value;
			}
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

		public double priority
		{
			get
			{
				return this._priority;
			}
			private set
			{
				this._priority = value;
			}
		}

		public IQueryInterface queryInterface(string name)
		{
			bool flag = name == "ISymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder";
			IQueryInterface result;
			if (flag)
			{
				result = this;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public _TriangleSymbolDefinitionBuilder()
		{
			this.name = "triangle";
			this.type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
			this.priority = 0.0;
		}

		/// <summary>
		/// Shared triangle builder instance, registered under the name "triangle".
		/// </summary>
		public static readonly _TriangleSymbolDefinitionBuilder _triangleSymbolDefinitionBuilder = new _TriangleSymbolDefinitionBuilder();

		private string _name;

		private string _type;

		private double _priority;
	}

	public class _XSymbolDefinition : ISymbolDefinition
	{
		public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
		{
			// The merged lineStyle's strokeWidth is what both polylines receive below, so a stroke
			// width in the caller's style reaches the shapes.
			IStyle lineStyle = _StyleUtility._buildStyle(null, null, null, null, new double?(2), null, null);
			_StyleUtility._applyAllStyle(lineStyle, style);
			// Centre plus or minus half the width and height gives the rectangle's corners. This
			// first line runs from the (min x, min y) corner to the (max x, max y) corner, and the
			// second line runs along the other diagonal.
			List<IPoint> pointList = new List<IPoint>
			{
				DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.5, rectangle.center.y - rectangle.height * 0.5)
			};
			pointList.push(new IPoint[]
			{
				DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y + rectangle.height * 0.5)
			});
			List<IPoint> pointList2 = new List<IPoint>
			{
				DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y - rectangle.height * 0.5)
			};
			pointList2.push(new IPoint[]
			{
				DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.5, rectangle.center.y + rectangle.height * 0.5)
			});
			IMatrix matrix = null;
			bool flag = angle != null;
			if (flag)
			{
				matrix = new Matrix(null);
				// Same degree-to-radian rotation about the centre as the triangle, applied to both
				// lines through one matrix.
				matrix.rotate(angle.Value * TypeScript.Math.PI / 180.0, rectangle.center);
			}
			return new _XSymbol(new _PolylineShape(pointList, lineStyle.strokeWidth), new _PolylineShape(pointList2, lineStyle.strokeWidth), lineStyle, matrix, rectangle);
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

		public _XSymbolDefinition()
		{
			// Unlike the triangle definition's empty type, this definition reports "x".
			this.type = "x";
		}

		private string _type;
	}
}
