/*
 * Draws a text label over a stroked background rectangle. Measuring happens in _refresh. The text
 * block is rebuilt and measured, then the stroke width is added on every side to give the outer
 * size. Changing the text only sets a dirty flag, and _renderRefresh measures again only while
 * that flag is set. Drawing uses local coordinates with the box at 0,0, and hit testing uses the
 * same frame.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///  可绘制的文本对象
	/// </summary>
	public class _LabelShape : ILabelShapePrototype
	{
		/// <summary>
		/// 背景样式
		/// </summary>
		public GrapeCity.DataVisualization.Options.IStyleOption backgroundStyle { get; set; }

		/// <summary>
		/// Junction布局器
		/// </summary>
		public IJunctionLayouter junctionLayouter { get; set; }

		/// <summary>
		/// 文本工具
		/// </summary>
		protected readonly IStyle _textStyle;

		protected string _text;

		/// <summary>
		/// Outer size: the measured text plus the background stroke width on each side.
		/// </summary>
		protected ISize _size;

		/// <summary>
		/// Raw measured text size with no stroke padding, used to place the text inside the
		/// background.
		/// </summary>
		protected ISize _textSize;

		/// <summary>
		/// Set by the constructor and by any text change; it tells _renderRefresh to measure again.
		/// </summary>
		protected bool _isDirty;

		protected ITextBlock _textBlock;

		public _LabelShape( string text, IStyle textStyle)
		{
			_text = text;
			_textStyle = textStyle;
			_isDirty = true;
		}


		/// <summary>
		/// 获取文本
		/// </summary>
		/// <returns></returns>
		public string _getText()
		{
			return _text;
		}

		/// <summary>
		/// 设置文本
		/// </summary>
		/// <param name="value"></param>
		public void _setText(string value)
		{
			// The dirty flag is set only on a real change, so assigning the same text does not
			// cause another measurement.
			if (_text != value)
			{
				_text = value;

				_dirty();
			}
		}

		/// <summary>
		/// 设置脏标识
		/// </summary>
		protected void _dirty()
		{
			_isDirty = true;
		}


		/// <summary>
		/// 获取下一个文本块
		/// </summary>
		/// <returns></returns>
		protected virtual ITextBlock _getTextBlock()
		{
			// The block is built lazily with wrapping and left/top alignment. _refresh clears it
			// first, so a new block picks up the current text.
			if (_textBlock == null)
            {
                _textBlock = new _TextBlock(
                    _text,
                    _textStyle,
                    Options.TextOverflow.Wrap,
                    Options.HAlign.Left,
                    Options.VAlign.Top);
            }

			return _textBlock;
		}

		/// <summary>
		/// 背景样式
		/// </summary>
		protected IStyle _backgroundStyle()
		{
			// A copy of the default label background style is made on each call and overridden by
			// the backgroundStyle option.
			var backgroundStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLabelBackgroundStyle());
			_OptionUtility._applyDataLabelStyleFromStyleOption(backgroundStyle, this.backgroundStyle);
			return backgroundStyle;
		}


		/// <summary>
		/// 刷新模型
		/// </summary>
		/// <param name="render"></param>
		public virtual void _refresh(IRender render)
		{
			// Empty text gives zero sizes and skips measuring; the dirty flag is then cleared by
			// _renderRefresh.
			if (_text.Length <= 0)
			{
				_textSize = DrawingFactory.buildSize(0, 0);
				_size = DrawingFactory.buildSize(0, 0);
				return;
			}

			//刷新文本块
			_textBlock = null;

            //量文本
            var textBlockMetricsInfo = _getTextBlock()._measure(render);
			_size = textBlockMetricsInfo._size.clone();
			_textSize = textBlockMetricsInfo._size.clone();

			//Background style
			var backgroundStyle = _backgroundStyle();
			var sw = backgroundStyle.strokeWidth.Value;

			// Example: text measured at 40x12 with a stroke width of 1 gives an outer size of
			// 42x14.
			_size.height += sw * 2;
			_size.width += sw * 2;

			_isDirty = false;
		}

		/// <summary>
		/// renderRefresh时也刷新
		/// </summary>
		/// <param name="render"></param>
		public void _renderRefresh(IRender render)
		{
			if (_isDirty)
			{
				_refresh(render);
			}

			_isDirty = false;
		}

		/// <summary>
		/// 获取外接矩形
		/// </summary>
		/// <returns></returns>
		public virtual IRectangle _box()
		{
			// The box is in local coordinates starting at 0,0, the same frame that _contain tests
			// against.
			return DrawingFactory.buildRectangle(0, 0, _size.width, _size.height);
		}

		/// <summary>
		/// skip
		/// </summary>
		/// <param name="render"></param>
		public virtual void _draw(IRender render)
		{
			if (_text == "")
				return;

			render.beginTransform();

			//Draw background rect.
			_StyleUtility._applyAllStyle(render, _backgroundStyle());

			// The stroke width is read back from the render after the style is applied. The
			// rectangle is inset by half the stroke so the whole stroke stays inside _size. For
			// example, with a width of 1 and a size of 42x14, the rectangle is drawn at 0.5,0.5
			// with size 41x13.
			var sw = render.strokeWidth.Value;
			var textBox = DrawingFactory.buildRectangle(sw / 2, sw / 2, _size.width - sw, _size.height - sw);
			render.drawRect(textBox.left, textBox.top, textBox.width, textBox.height);

            render.restoreTransform();

			//Draw text.
			textBox = DrawingFactory.buildRectangle(sw, sw, _textSize.width, _textSize.height);
			var textShapes = _getTextBlock()._buildGraphicsShapes(textBox);
			foreach (var textShape in textShapes)
			{
				textShape._draw(render);
			}
		}

		/// <summary>
		/// 外接矩形内就Contain
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		public virtual bool _contain(IPoint pt)
		{
			var size = _size;

			// Half-open bounds: a point at exactly width or height is outside.
			return (pt.x >= 0) && (pt.x < size.width) && (pt.y >= 0) && (pt.y < size.height);
		}

		/// <summary>
		/// skip
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public bool _containStroke(IPoint p)
		{
			return false;
		}

		/// <summary>
		/// 返回Junction点
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public IPoint _junction(IMatrix matrix, _PointAttachInfo info)
		{
			// With no layouter, the junction is the box center (21,7 for a 42x14 label) mapped
			// through the matrix.
			if (junctionLayouter == null)
			{
				return _MatrixUtility._transformPoint(matrix, _box().center);
			}
			else
			{
				return junctionLayouter._getJunction(matrix, info);
			}
		}
	}
}
