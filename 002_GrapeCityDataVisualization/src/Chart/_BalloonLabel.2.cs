/*
 * Draws a balloon-shaped label: a fixed vector balloon outline scaled into a 37 by 37 box, with
 * text drawn around a fixed point. Layout is lazy: _setText marks the label dirty, and
 * _renderRefresh runs _refresh only while it is dirty. _refresh measures the text block, computes
 * _bounds, and builds the matrix that maps the path's bounding box onto the balloon box, along
 * with its inverse. _draw does nothing until that matrix exists, and _contain uses _bounds and the
 * inverse matrix. The two default styles are shared static values that are cloned before each use.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BalloonLabel : _PathPrototype, ILabelShapePrototype, IShapePrototype
	{
		private static IStyle _defaultStyle;

		private static IStyle _defaultTextStyle;

		/// <summary>
		/// Synchronized locks the lazy first build, so concurrent callers get one shared default
		/// instance; callers clone it instead of editing it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static IStyle _getDefaultStyle()
		{
			if (_BalloonLabel._defaultStyle == null) {
				_BalloonLabel._defaultStyle = _StyleUtility._buildStyle(null, "Tahoma", null, "Verdana", 12, null, false);
			}
			return _BalloonLabel._defaultStyle;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static IStyle _getDefaultTextStyle()
		{
			if (_BalloonLabel._defaultTextStyle == null) {
				// Every argument is null here; only the fill and font size are set afterwards.
				IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
				style.textFill = "#fff";
				style.fontSize = "10";
				_BalloonLabel._defaultTextStyle = style;
			}
			return _BalloonLabel._defaultTextStyle;
		}

		/// <summary>
		/// Created from the current _text on first use and then kept.
		/// </summary>
		private ITextBlock _textBlock;

		private string _text;

		private ISize _textSize;

		private IRectangle _bounds;

		private IMatrix _matrix;

		private IMatrix _inverseMatrix;

		/// <summary>
		/// Starts true so that the first _renderRefresh measures and lays out the label.
		/// </summary>
		private bool _needsRefresh;

		public ITextStyleOption textStyle { get; set; }

		public IStyleOption backgroundStyle { get; set; }

		public _BalloonLabel(string text)
		{
			this._text = text;
			this._needsRefresh = true;
		}

		public string _getText()
		{
			return this._text;
		}

		public void _setText(string value)
		{
			// Only a changed value marks the label dirty; setting an equal string keeps the cached
			// layout.
			if (this._text != value) {
				this._text = value;
				this._dirty();
			}
		}

		protected void _dirty()
		{
			this._needsRefresh = true;
		}

		protected override List<IPath> _paths()
		{
			IPath path = _PathBuilder._defaultPathBuilder._buildPathFromExpression("M 10 0 A 10 10 0 1 0 6 8.6 L 0 16 L 8.7 12.5 A 10 10 0 0 0 10 0");
			return new List<IPath> {
				path
			};
		}

		private IStyle _buildTextStyle()
		{
			// Option overrides are applied to a clone, so the shared default style stays
			// unchanged.
			IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(_BalloonLabel._getDefaultTextStyle());
			_OptionUtility._applyTextStyleOption(style, this.textStyle);
			return style;
		}

		private IStyle _buildBackgroundStyle()
		{
			IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(_BalloonLabel._getDefaultStyle());
			_OptionUtility._applyDataLabelStyleFromStyleOption(style, this.backgroundStyle);
			return style;
		}

		public override IRectangle _box()
		{
			return this._bounds;
		}

		public override IPoint _junction(IMatrix matrix, _PointAttachInfo info)
		{
			// Stays null until _refresh has run, so no junction exists before layout.
			if (this._bounds == null) {
				return null;
			}
			// The local point is (37/24, 37), about (1.54, 37), mapped through the caller's
			// matrix.
			return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(_BalloonLabel._balloonWidth() / 24, _BalloonLabel._balloonHeight()), null);
		}

		private ITextBlock _getTextBlock()
		{
			if (this._textBlock == null) {
				this._textBlock = new _TextBlock(this._text, this._buildTextStyle(), TextOverflow.Clip, HAlign.Right, VAlign.Bottom, null, null);
			}
			return this._textBlock;
		}

		public override void _renderRefresh(IRender render)
		{
			if (this._needsRefresh) {
				this._refresh(render);
			}
			this._needsRefresh = false;
		}

		public override void _refresh(IRender render)
		{
			// Measuring needs the render, which is why layout is deferred until a render refresh.
			IRectangleViewMetricsResult textSize = this._getTextBlock()._measure(render, null);
			IRectangle textBBox = _BalloonLabel._balloonPathBox();
			IRectangle balloonBox = DrawingFactory.buildRectangle(0, 0, _BalloonLabel._balloonWidth(), _BalloonLabel._balloonHeight());
			double balloonWidth = _BalloonLabel._balloonWidth();
			this._textSize = textSize._size.clone();
			// Example: a text width of 61 is wider than 37, so left moves by (61 - 37) / 24 = 1
			// and width becomes 61.
			if (textSize._size.width > balloonWidth) {
				balloonBox.left -= (textSize._size.width - balloonWidth) / 24;
				balloonBox.width = textSize._size.width;
			}
			double balloonHeight = _BalloonLabel._balloonHeight();
			if (textSize._size.height > balloonHeight) {
				balloonBox.top -= (textSize._size.height - balloonHeight) / 24;
				balloonBox.height = textSize._size.height;
			}
			this._bounds = balloonBox;
			IMatrix matrix = new Matrix(null);
			// The translation runs before the scaling, so the path box's corner moves to the
			// origin and is then stretched by 37 divided by the box size.
			matrix.translate(-textBBox.left, -textBBox.top);
			double scaleX = balloonWidth / textBBox.width;
			double scaleY = balloonHeight / textBBox.height;
			matrix.scale(scaleX, scaleY);
			this._matrix = matrix;
			// Kept for _contain, which maps screen points back into path coordinates.
			this._inverseMatrix = matrix.invert();
			this._needsRefresh = false;
		}

		private static double _balloonWidth()
		{
			return 37;
		}

		private static double _balloonHeight()
		{
			return 37;
		}

		private static IPoint _textCenter()
		{
			return DrawingFactory.buildPoint(38, 38);
		}

		private static IRectangle _balloonPathBox()
		{
			List<double> pathBalloonBBox = _OverlayConstants.PathBalloonBBox;
			return DrawingFactory.buildRectangle(ArrayExtension.get<double>(pathBalloonBBox, 0), ArrayExtension.get<double>(pathBalloonBBox, 1), ArrayExtension.get<double>(pathBalloonBBox, 2), ArrayExtension.get<double>(pathBalloonBBox, 3));
		}

		public override void _draw(IRender render)
		{
			if (this._matrix == null) {
				return;
			}
			render.beginTransform();
			IPath path = _PathBuilder._defaultPathBuilder._buildPathFromExpression("M 10 0 A 10 10 0 1 0 6 8.6 L 0 16 L 8.7 12.5 A 10 10 0 0 0 10 0");
			IPoint junction = _BalloonLabel._textCenter();
			render.drawPath(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, null, this._matrix);
			render.restoreTransform();
			_StyleUtility._applyAllStyle(render, this._buildBackgroundStyle());
			// The text rectangle is placed relative to the fixed point (38, 38). For a 48 by 24
			// text it starts at (36, 37).
			IRectangle textBBox = DrawingFactory.buildRectangle(junction.x - this._textSize.width / 24, junction.y - this._textSize.height / 24, this._textSize.width, this._textSize.height);
			foreach (ITextGraphicsShape textGraphicsShape in this._getTextBlock()._buildGraphicsShapes(textBBox)) {
				textGraphicsShape._draw(render);
			}
		}

		public override bool _contain(IPoint pt)
		{
			IRectangle box = this._box();
			// Left and top edges are inclusive and right and bottom are exclusive; a null box
			// means nothing is hit.
			if (box != null && (pt.x >= box.left && pt.y >= box.top) && (pt.y < box.bottom && pt.x < box.right)) {
				// The base hit test works in path coordinates, so the point is mapped through the
				// inverse matrix first.
				pt = _MatrixUtility._transformPoint(this._inverseMatrix, pt, null);
				return base._contain(pt);
			}
			return false;
		}
	}
}
