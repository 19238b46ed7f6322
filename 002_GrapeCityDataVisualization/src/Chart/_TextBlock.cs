using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A block of text that is broken into lines when measured against a width and then laid out in a
    /// rectangle: the block is aligned in the rectangle by the horizontal and vertical alignment, and
    /// each line within the block by the text alignment (the horizontal alignment when none is given).
    /// </summary>
    public class _TextBlock : ITextBlock
    {
        private readonly string _text;
        private readonly IStyle _textStyle;
        private readonly TextOverflow _overflow;
        private readonly HAlign _hAlign;
        private readonly VAlign _vAlign;
        private readonly HAlign? _textAlignment;
        private readonly List<string> _separators;
        private IMultiLineStringMetricsResult _metrics;

        public _TextBlock(string text, IStyle textStyle, TextOverflow overflow, HAlign hAlign, VAlign vAlign, HAlign? textAlignment = null, List<string> separators = null)
        {
            _text = text;
            _textStyle = textStyle;
            _overflow = overflow;
            _hAlign = hAlign;
            _vAlign = vAlign;
            _textAlignment = textAlignment;
            _separators = separators;
        }

        /// <summary>
        /// Breaks the text into lines no wider than the suggested width (unlimited without one) and
        /// gives the size of the whole block.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var limit = suggestedSize != null ? suggestedSize.width : double.PositiveInfinity;
            render.beginTransform();
            if (_textStyle != null)
            {
                _StyleUtility._applyStyle(render, _textStyle);
            }
            _metrics = render.measureMultiLineString(_text ?? string.Empty, limit, _overflow, _separators);
            render.restoreTransform();
            return new _RectangleViewMetricsResult(_metrics.size);
        }

        /// <summary>
        /// One text shape for each measured line, placed in the rectangle; nothing before the text is measured.
        /// </summary>
        public List<ITextGraphicsShape> _buildGraphicsShapes(IRectangle rectangle)
        {
            var shapes = new List<ITextGraphicsShape>();
            if (_metrics == null || _metrics.lineMetricsResults == null)
            {
                return shapes;
            }
            var blockSize = _metrics.size;
            var top = rectangle.top + _offset(_vAlign == VAlign.Top ? 0 : _vAlign == VAlign.Middle ? 1 : 2, rectangle.height - blockSize.height);
            var blockLeft = rectangle.left + _offset(_position(_hAlign), rectangle.width - blockSize.width);
            var lineAlignment = _position(_textAlignment ?? _hAlign);
            foreach (var line in _metrics.lineMetricsResults)
            {
                var left = blockLeft + _offset(lineAlignment, blockSize.width - line.size.width);
                shapes.Add(new _TextGraphicsShape(line.text, left, top, line.size.width, line.size.height, _textStyle));
                top += line.size.height;
            }
            return shapes;
        }

        /// <summary>
        /// 0 for the start (left/top), 1 for the middle, 2 for the end (right/bottom).
        /// </summary>
        private static int _position(HAlign alignment)
        {
            return alignment == HAlign.Left ? 0 : alignment == HAlign.Center ? 1 : 2;
        }

        private static double _offset(int position, double freeSpace)
        {
            return position == 0 ? 0 : position == 1 ? freeSpace / 2 : freeSpace;
        }
    }
}
