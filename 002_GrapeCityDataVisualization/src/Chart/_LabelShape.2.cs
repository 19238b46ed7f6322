/*
 * Holds a label's text and style, measures it through a wrapped, centered text block, and draws it
 * over a background rectangle whose stroke width pads the label size. Changing the text only marks
 * the shape dirty, and _renderRefresh remeasures on the next render. _draw and _contain then use
 * the sizes that _refresh stored. Hit testing uses a local box from the origin. Junction points
 * come from an optional layouter or, without one, from the box center transformed by the matrix.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LabelShape : ILabelShapePrototype
    {
        protected readonly IStyle _textStyle;
        protected string _text;
        protected ISize _size;
        protected ISize _textSize;
        /// <summary>
        /// Starts true so the first _renderRefresh measures; _size and _textSize stay unset until
        /// _refresh runs.
        /// </summary>
        protected bool _isDirty;
        protected ITextBlock _textBlock;

        private IStyleOption _backgroundStyleOption;
        private IJunctionLayouter _junctionLayouter;
        public IStyleOption backgroundStyle { get => _backgroundStyleOption; set => _backgroundStyleOption = value; }
        public IJunctionLayouter junctionLayouter { get => _junctionLayouter; set => _junctionLayouter = value; }

        public _LabelShape(string text, IStyle textStyle)
        {
            _text = text;
            _textStyle = textStyle;
            _isDirty = true;
        }

        public string _getText()
        {
            return _text;
        }

        public void _setText(string value)
        {
            if (_text != value)
            {
                _text = value;
                _dirty();
            }
        }

        protected void _dirty()
        {
            _isDirty = true;
        }

        protected virtual ITextBlock _getTextBlock()
        {
            if (_textBlock == null)
            {
                // Created on first use and then reused; _refresh clears it so new text gets a new
                // block.
                _textBlock = new _TextBlock(_text, _textStyle, TextOverflow.Wrap, HAlign.Center, VAlign.Middle, null, null);
            }

            return _textBlock;
        }

        protected IStyle _backgroundStyle()
        {
            // Starts from the default label background and overlays the backgroundStyle option on
            // it, building a new style on each call.
            IStyle _backgroundStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLabelBackgroundStyle());

            _OptionUtility._applyDataLabelStyleFromStyleOption(_backgroundStyle, backgroundStyle);

            return _backgroundStyle;
        }

        public virtual void _refresh(IRender render)
        {
            // Empty text gets zero sizes and returns early, leaving _isDirty set; _renderRefresh
            // clears it afterwards.
            if (_text.Length <= 0)
            {
                _textSize = DrawingFactory.buildSize(0, 0);

                _size = DrawingFactory.buildSize(0, 0);

                return;
            }

            _textBlock = null;

            var textBlock = _getTextBlock();

            var measureResult = textBlock._measure(render, null);

            // Kept as two separate copies so the padding added below grows only _size, while
            // _textSize keeps the bare text extent used to place the text in _draw.
            _size = measureResult._size.clone();

            _textSize = measureResult._size.clone();

            var stroke = _backgroundStyle().strokeWidth;

            double padding = 0;

            // The background stroke width pads every side, so a 40x12 text with stroke 2 gives a
            // 44x16 shape.
            if (stroke != null)
            {
                padding = (double)stroke;

                _size.width += padding * 2;

                _size.height += padding * 2;
            }

            _isDirty = false;
        }

        public void _renderRefresh(IRender render)
        {
            if (_isDirty)
            {
                _refresh(render);
            }

            // Also clears the flag on the empty-text path, where _refresh returns without
            // resetting it.
            _isDirty = false;
        }

        public virtual IRectangle _box()
        {
            return DrawingFactory.buildRectangle(0, 0, _size.width, _size.height);
        }

        public virtual void _draw(IRender render)
        {
            if (_text == "")
            {
                return;
            }

            render.beginTransform();

            double padding = 0;

            // Padding is the render's stroke width as read before the background style is applied.
            // The rectangle is inset by half of it, and the text starts one full padding in from
            // the top-left.
            var stroke = render.strokeWidth;

            if (stroke != null)
            {
                padding = (double)stroke;
            }

            _StyleUtility._applyAllStyle(render, _backgroundStyle());

            render.drawRect(padding / 2, padding / 2, _size.width - padding, _size.height - padding, null, null);

            render.restoreTransform();

            var textRectangle = DrawingFactory.buildRectangle(padding, padding, _textSize.width, _textSize.height);

            foreach (var shape in _getTextBlock()._buildGraphicsShapes(textRectangle))
            {
                shape._draw(render);
            }
        }

        public virtual bool _contain(IPoint pt)
        {
            var size = _size;

            // The point is in the shape's local space, with the origin at top-left and the right
            // and bottom edges excluded.
            if (pt.x >= 0 && pt.x < size.width && pt.y >= 0 && pt.y < size.height)
            {
                return true;
            }

            return false;
        }

        public bool _containStroke(IPoint p)
        {
            return false;
        }

        public IPoint _junction(IMatrix matrix, _PointAttachInfo info)
        {
            if (junctionLayouter == null)
            {
                // Without a layouter the junction is the center of the local box, mapped through
                // the matrix.
                return _MatrixUtility._transformPoint(matrix, _box().center, null);
            }

            return junctionLayouter._getJunction(matrix, info);
        }
    }
}
