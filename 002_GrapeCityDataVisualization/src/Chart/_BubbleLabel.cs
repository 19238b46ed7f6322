/*
 * Draws a text label inside a rounded bubble with a triangular pointer on one side, and reports
 * where that pointer's tip lands. The label starts dirty, and _renderRefresh runs _refresh only
 * while it is dirty. _refresh measures the text and sets the text size, pointer size, corner
 * margin, stroke width and bubble size from the render's font size. _setPointerType or _junction
 * then grows the bubble along the pointer's axis. _draw builds the outline path, keeps it for hit
 * testing through _paths and _contain, and lays the text block inside the pointer-free part of the
 * bubble.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{

	public  class _BubbleLabel : _PathPrototype , ILabelShapePrototype, IShapePrototype
	{
		/// <summary>
		/// One text style shared by every instance and built on first use. Callers always clone it
		/// before applying options, so it is never changed per label.
		/// </summary>
		private static IStyle _defaultTextStyle=default(IStyle);
		private string _text;
		/// <summary>
		/// Full outer size: text plus stroke and margins and, once a pointer type is set, the
		/// pointer depth. It stays null until _refresh runs, which _junction and _draw check for.
		/// </summary>
		private ISize _bubbleSize=default(ISize);
		private ISize _textSize=default(ISize);
		private IPath _bubblePath=default(IPath);
		private _BubblePointerType _pointerType;
		/// <summary>
		/// Width is the pointer's base along the bubble edge and height is its depth out of the
		/// bubble. _refresh sets it to 0.75 and 1 times the font size.
		/// </summary>
		private ISize _pointerSize=default(ISize);
		/// <summary>
		/// Horizontal padding on each side of the text, also used as the corner radius in
		/// _drawBubble.
		/// </summary>
		private double _textMargin;
		private bool _isDirty;
		/// <summary>
		/// Cached text block; _refresh sets it to null so the next call rebuilds it with the
		/// current text and style.
		/// </summary>
		private ITextBlock _textBlock=default(ITextBlock);
		private GrapeCity.DataVisualization.Options.ITextStyleOption _textStyle=default(GrapeCity.DataVisualization.Options.ITextStyleOption);
		private GrapeCity.DataVisualization.Options.IStyleOption _backgroundStyle=default(GrapeCity.DataVisualization.Options.IStyleOption);
		private IJunctionLayouter _junctionLayouter=default(IJunctionLayouter);
		public ISize pointerSize{get{
return _pointerSize;
}
set{
_pointerSize = value;
}
}
		public GrapeCity.DataVisualization.Options.ITextStyleOption textStyle{get{
return _textStyle;
}
set{
_textStyle = value;
}
}
		public GrapeCity.DataVisualization.Options.IStyleOption backgroundStyle{get{
return _backgroundStyle;
}
set{
_backgroundStyle = value;
}
}
		public IJunctionLayouter junctionLayouter{get{
return _junctionLayouter;
}
set{
_junctionLayouter = value;
}
}
		public  _BubbleLabel( string text)
		{
			_pointerType = _BubblePointerType.Bottom;
			_isDirty = true;
			_text = text;
		}
		
		/// <summary>
		/// Synchronized so that concurrent first calls build the shared default only once.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static IStyle _getDefaultTextStyle()
		{
			if(_defaultTextStyle==null)
			{
				_defaultTextStyle=_StyleUtility._buildTextStyle(null, default(FontStyle?), "fonts", "chart");
			}
			return _defaultTextStyle;
		}
		
		public  string _getText()
		{
			return _text;
		}
		
		public  void _setText( string value)
		{
			// Marks the label dirty only on a real change, so setting the same text again does not
			// force a new measurement on the next render.
			if(_text != value)
			{
				_text = value;
				_dirty();
			}
		}
		
		protected  void _dirty()
		{
			_isDirty = true;
		}
		
		private  ITextBlock _getTextBlock()
		{
			if(_textBlock == null)
			{
				// Built from the text as it is when the block is created, which is why _refresh
				// drops the cache before measuring.
				_textBlock=new _TextBlock(_text, this._getTextStyle(), GrapeCity.DataVisualization.Options.TextOverflow.Clip, GrapeCity.DataVisualization.Options.HAlign.Center, GrapeCity.DataVisualization.Options.VAlign.Middle, default(GrapeCity.DataVisualization.Options.HAlign?), null);
			}
			return _textBlock;
		}
		
		protected override  List<IPath> _paths()
		{
			return new List<IPath>(){_bubblePath
			};
		}
		
		private  IStyle _getTextStyle()
		{
			// Clones the shared default so that applying this label's textStyle options does not
			// leak into other labels.
			IStyle o=_StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultTextStyle());
			_OptionUtility._applyTextStyleOption(o, this.textStyle);
			return o;
		}
		
		private  IStyle _getBackgroundStyle()
		{
			// Cloned for the same reason as the text style, here with the data-label background
			// options applied.
			IStyle o=_StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLabelBackgroundStyle());
			_OptionUtility._applyDataLabelStyleFromStyleOption(o, this.backgroundStyle);
			return o;
		}
		
		public override  IRectangle _box()
		{
			// Starts at the origin because drawing and hit testing both work in the label's local
			// coordinates.
			return DrawingFactory.buildRectangle(0, 0, this._bubbleSize.width, this._bubbleSize.height);
		}
		
		/// <summary>
		/// The size grows from its current value, so this belongs after _refresh, which rebuilds
		/// _bubbleSize from the text. Top and Bottom add the pointer depth to the height, Left and
		/// Right add it to the width. Any other value falls back to Bottom.
		/// </summary>
		public  void _setPointerType( _BubblePointerType type)
		{
			double textPointerSize=pointerSize.height;
			switch(type)
			{
				case _BubblePointerType.Top:
				{
					_bubbleSize.height=_bubbleSize.height + textPointerSize;
					_pointerType=_BubblePointerType.Top;
					break;
				}
				case _BubblePointerType.Left:
				{
					_bubbleSize.width=_bubbleSize.width + textPointerSize;
					_pointerType=_BubblePointerType.Left;
					break;
				}
				case _BubblePointerType.Right:
				{
					_bubbleSize.width=_bubbleSize.width + textPointerSize;
					_pointerType=_BubblePointerType.Right;
					break;
				}
				default:
				{
					_bubbleSize.height=_bubbleSize.height + textPointerSize;
					_pointerType=_BubblePointerType.Bottom;
					break;
				}
			}
		}
		
		/// <summary>
		/// Same effect as _setPointerType, with the integer first turned into a pointer type by
		/// _toPointerType.
		/// </summary>
		public  void _setPointerTypeWithIndex( int index)
		{
			_BubblePointerType type=this._toPointerType(index);
			double textPointerSize=pointerSize.height;
			switch(type)
			{
				case _BubblePointerType.Top:
				{
					_bubbleSize.height=_bubbleSize.height + textPointerSize;
					_pointerType=_BubblePointerType.Top;
					break;
				}
				case _BubblePointerType.Left:
				{
					_bubbleSize.width=_bubbleSize.width + textPointerSize;
					_pointerType=_BubblePointerType.Left;
					break;
				}
				case _BubblePointerType.Right:
				{
					_bubbleSize.width=_bubbleSize.width + textPointerSize;
					_pointerType=_BubblePointerType.Right;
					break;
				}
				default:
				{
					_bubbleSize.height=_bubbleSize.height + textPointerSize;
					_pointerType=_BubblePointerType.Bottom;
					break;
				}
			}
		}
		
		/// <summary>
		/// Compares the integer with each enum's numeric value; anything that matches none of Top,
		/// Left or Right becomes Bottom.
		/// </summary>
		private  _BubblePointerType _toPointerType(  int a)
		{
			if(a == (int)_BubblePointerType.Top)
			{
				return _BubblePointerType.Top;
			}
			if(a == (int)_BubblePointerType.Left)
			{
				return _BubblePointerType.Left;
			}
			if(a == (int)_BubblePointerType.Right)
			{
				return _BubblePointerType.Right;
			}
			return _BubblePointerType.Bottom;
		}
		
		/// <summary>
		/// Returns null before the first _refresh because there is no size yet.
		/// </summary>
		public override  IPoint _junction( IMatrix matrix, _PointAttachInfo info)
		{
			if(_bubbleSize==null)
			{
				return null;
			}
			if(junctionLayouter==null)
			{
				// Without a layouter the pointer is forced to the bottom, which also adds its
				// depth to the height. The point returned is then the bottom center of the grown
				// box, where the pointer tip sits, mapped through the matrix.
				_setPointerType(_BubblePointerType.Bottom);
				IRectangle box=_box();
				return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(box.center.x, box.bottom), null);
			}
			return junctionLayouter._getJunction(matrix, info);
		}
		
		private  double _getFontSize( IRender a)
		{
			string fontSize=a.fontSize;
			if(fontSize==null)
			{
				// With no font size on the render, 16 is used. That gives a 12 by 16 pointer and a
				// margin of 12.
				return 16;
			}
			return Functions.parseInt(fontSize, 10);
		}
		
		private  double _getTextMargin( IRender a)
		{
			return _getFontSize(a) * 0.75;
		}
		
		
		private  ISize _getPointerMinSize( IRender a)
		{
			double fontSize=_getFontSize(a);
			return DrawingFactory.buildSize(fontSize * 0.75, fontSize);
		}
		
		
		public override  void _renderRefresh( IRender render)
		{
			if(_isDirty)
			{
				_refresh(render);
			}
			_isDirty = false;
		}
		
		
		public override  void _refresh( IRender render)
		{
			// Empty text gives a zero-sized bubble and skips measuring; _renderRefresh still
			// clears the dirty flag afterwards.
			if(_text.Length <= 0)
			{
				_textSize=DrawingFactory.buildSize(0, 0);
				_bubbleSize=DrawingFactory.buildSize(0, 0);
				return;
			}
			_textBlock = null;
			IRectangleViewMetricsResult metric=this._getTextBlock()._measure(render, null);
			// The size is cloned twice so that adding margins to _bubbleSize leaves _textSize at
			// the measured text size.
			_textSize=metric._size.clone();
			_bubbleSize=metric._size.clone();
			// The text style is applied inside a begin/restore pair only so that render.fontSize
			// reflects the label's font while the pointer size and margin are read.
			render.beginTransform();
			_StyleUtility._applyAllStyle(render, this._getTextStyle());
			ISize pointerMinSize = this._getPointerMinSize(render);
			pointerSize=pointerMinSize;
			double textMargin = this._getTextMargin(render);
			render.restoreTransform();
			double? lineWidth=this._getBackgroundStyle().strokeWidth;
			double length = lineWidth.Value;
			strokeWidth = length;
			// Caps the margin so the rounded corners fit beside the pointer base. For example,
			// text 14 high with font size 12 gives a pointer 9 wide: min(14/2 - 9/2, 9) = 2.5.
			textMargin = System.Math.Min(_bubbleSize.height / 2 - pointerMinSize.width / 2, textMargin);
			_textMargin = textMargin;
			// Width gains a stroke and a margin on each side, height only the strokes. For
			// example, text 40 by 14 with stroke 1 and margin 2.5 gives 47 by 16 before any
			// pointer is added.
			_bubbleSize.width=_bubbleSize.width + length * 2 + textMargin * 2;
			_bubbleSize.height=_bubbleSize.height + length * 2;
			_isDirty = false;
		}
		
		public override  void _draw( IRender render)
		{
			if(_bubbleSize==null)
			{
				return;
			}
			render.beginTransform();
			_StyleUtility._applyAllStyle(render, this._getBackgroundStyle());
			double? lineWidth = render.strokeWidth;
			double length = lineWidth.Value;
			// Inset by half the stroke so the stroke, which is centered on the path, stays within
			// _bubbleSize.
			IRectangle box=DrawingFactory.buildRectangle(length / 2, length / 2, this._bubbleSize.width - length, this._bubbleSize.height - length);
			box=this._drawBubble(render, box);
			render.restoreTransform();
			double textMargin = this._textMargin;
			// The text is placed relative to the bounds returned by _drawBubble, which leave out
			// the pointer. So a Left pointer shifts the text right and a Top pointer shifts it
			// down.
			box=DrawingFactory.buildRectangle(box.left + length / 2 + textMargin, box.top + length / 2, _textSize.width, _textSize.height);
			foreach(ITextGraphicsShape shape in this._getTextBlock()._buildGraphicsShapes(box))
			{
				shape._draw(render);
			}
		}
		
		private  IRectangle _drawBubble( IRender render,  IRectangle contentBox)
		{
			// Bounds shrink by the pointer depth on the pointer's side. The pointer tip is placed
			// on the content box's edge on that side, centered along that edge.
			IRectangle bounds=contentBox.clone();
			ISize pointer=pointerSize;
			IPoint pointerCenter=contentBox.center;
			switch(_pointerType)
			{
				case _BubblePointerType.Left:
				{
					bounds.left = bounds.left + pointer.height;
					bounds.width = bounds.width - pointer.height;
					pointerCenter.x = contentBox.left;
					break;
				}
				case _BubblePointerType.Right:
				{
					bounds.width = bounds.width - pointer.height;
					pointerCenter.x = contentBox.right;
					break;
				}
				case _BubblePointerType.Top:
				{
					bounds.top = bounds.top + pointer.height;
					bounds.height = bounds.height - pointer.height;
					pointerCenter.y = contentBox.top;
					break;
				}
				default:
				{
					bounds.height = bounds.height - pointer.height;
					pointerCenter.y = contentBox.bottom;
					break;
				}
			}
			double radius = this._textMargin;
			IPathCommandBuilder pathCommandBuilder=_PathCommandBuilder._defaultPathCommandBuilder;
			List<IPathCommand> commands=new List<IPathCommand>();
			// The outline runs clockwise from the left edge just below the top-left corner. Each
			// corner is a quadratic curve whose control point is the corner itself and whose end
			// lies radius along the next edge. The pointer notch is put into whichever edge
			// matches _pointerType.
			IPoint controlPoint = DrawingFactory.buildPoint(bounds.left, bounds.top + radius);
			commands.push(pathCommandBuilder._buildMoveToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			controlPoint.x = bounds.left + radius;
			controlPoint.y = bounds.top;
			commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(bounds.left, bounds.top, controlPoint.x, controlPoint.y, false, 0, 0));
			if(this._pointerType==_BubblePointerType.Top)
			{
				// The top edge runs left to right, so the notch starts half a base before the
				// tip's x, goes to the tip, then goes a full base to the right.
				controlPoint.x = pointerCenter.x - pointer.width / 2;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
				commands.push(pathCommandBuilder._buildLineToPathCommand(pointerCenter.x, pointerCenter.y, false, 0, 0));
				controlPoint.x = controlPoint.x + pointer.width;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			}
			controlPoint.x = bounds.right - radius;
			commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			controlPoint.x = bounds.right;
			controlPoint.y = bounds.top + radius;
			commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(bounds.right, bounds.top, controlPoint.x, controlPoint.y, false, 0, 0));
			if(this._pointerType==_BubblePointerType.Right)
			{
				// The right edge runs downward, so the notch offsets are taken in y, from half a
				// base above the tip to half a base below.
				controlPoint.y = pointerCenter.y - pointer.width / 2;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
				commands.push(pathCommandBuilder._buildLineToPathCommand(pointerCenter.x, pointerCenter.y, false, 0, 0));
				controlPoint.y = controlPoint.y + pointer.width;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			}
			controlPoint.y = bounds.bottom - radius;
			commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			controlPoint.x = bounds.right - radius;
			controlPoint.y = bounds.bottom;
			commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(bounds.right, bounds.bottom, controlPoint.x, controlPoint.y, false, 0, 0));
			if(this._pointerType==_BubblePointerType.Bottom)
			{
				// The bottom edge runs right to left, so the notch starts half a base to the right
				// of the tip and ends half a base to its left.
				controlPoint.x = pointerCenter.x + pointer.width / 2;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
				commands.push(pathCommandBuilder._buildLineToPathCommand(pointerCenter.x, pointerCenter.y, false, 0, 0));
				controlPoint.x = controlPoint.x - pointer.width;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			}
			controlPoint.x = bounds.left + radius;
			commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			controlPoint.x = bounds.left;
			controlPoint.y = bounds.bottom - radius;
			commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(bounds.left, bounds.bottom, controlPoint.x, controlPoint.y, false, 0, 0));
			if(this._pointerType==_BubblePointerType.Left)
			{
				// The left edge runs upward, so the notch goes from below the tip to above it.
				controlPoint.y = pointerCenter.y + pointer.width / 2;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
				commands.push(pathCommandBuilder._buildLineToPathCommand(pointerCenter.x, pointerCenter.y, false, 0, 0));
				controlPoint.y = controlPoint.y - pointer.width;
				commands.push(pathCommandBuilder._buildLineToPathCommand(controlPoint.x, controlPoint.y, false, 0, 0));
			}
			commands.push(pathCommandBuilder._buildClosePathCommand());
			// Kept so that _paths, and through it the base hit test in _contain, uses the outline
			// as last drawn.
			this._bubblePath=_PathBuilder._defaultPathBuilder._buildPath(commands);
			render.drawPath(_bubblePath, GrapeCity.DataVisualization.Options.PathFillType.Nonzero, GrapeCity.DataVisualization.Options.LineCap.Butt, GrapeCity.DataVisualization.Options.LineJoin.Miter, null, null);
			return bounds;
		}
		
		public override  bool _contain( IPoint pt)
		{
			ISize size=this._bubbleSize;
			// A quick rejection against the bubble rectangle, including the pointer, before the
			// base class tests the path itself.
			if(pt.x>=0 && pt.y>=0 && pt.x<size.width && pt.y<size.height)
			{
				return base._contain(pt);
			}
			return false;
		}

	}
}
