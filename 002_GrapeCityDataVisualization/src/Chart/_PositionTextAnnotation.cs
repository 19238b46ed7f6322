/*
 * Lays out and draws a text annotation inside a positioned rectangle. During layout the text is
 * measured through the renderer, and the resulting width and height are stored on a text transform
 * info before the base rectangle layout places it. Before rendering, when rotation is allowed, the
 * bounds are recomputed under the annotation's style without moving the connection point.
 * Rendering draws the background rectangle only if fill or stroke is visible, then draws the text
 * vertically centred and clipped if it overflows. The drawn text rectangle is kept for hit
 * testing.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionTextAnnotation : _PositionRectangleAnnotation
    {
        private readonly TextOverflow? _overflow;
        private readonly HAlign? _alignment;
        private IRectangle _uiRegion;
        private string _text;
        /// <summary>
        /// Caps the measured width when no fixed width is set. The setter ignores zero or negative
        /// values, so it always stays positive.
        /// </summary>
        private double _maxWidth = 30;
        private double? _fixedWidth;

        public _PositionTextAnnotation(TextOverflow? overflow, HAlign? textAlignment)
        {
            _overflow = overflow;
            _alignment = textAlignment;
        }

        public double? fixedWidth
        {
            get { return _fixedWidth; }
            set
            {
                // Null, zero or negative values clear the fixed width, so _updateBounds falls back
                // to measuring against maxWidth.
                if (value.HasValue && value > 0)
                    _fixedWidth = value;
                else
                    _fixedWidth = null;
            }
        }
        public double maxWidth
        {
            get { return _maxWidth; }
            set
            {
                if (value > 0)
                    _maxWidth = value;
            }
        }

        public string text
        {
            get { return _text; }
            set
            {
                // A null assignment is ignored and the previous text is kept.
                if (value != null)
                    _text = value;
            }
        }

        protected TextOverflow _textOverflow()
        {
            // When no overflow mode was given, Clip is used.
            return _EnumExtension._toNonNullEnum(_overflow, TextOverflow.Clip);
        }

        protected HAlign _textAlignment()
        {
            // An explicit alignment always wins. Otherwise unwrapped text defaults to left and
            // wrapped text to centre.
            if (_textOverflow() != TextOverflow.Wrap)
                return _EnumExtension._toNonNullEnum(_alignment, HAlign.Left);
            return _EnumExtension._toNonNullEnum(_alignment, HAlign.Center);
        }

        protected override IMatrixTransformInfo _createTransformInfo()
        {
            return new _TextTransformInfo();
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            // Null or empty text skips layout entirely, including the base rectangle layout.
            if (_text != null && _text != "")
            {
                ITextTransformInfo transform = _getMatrixTransformInfo() as ITextTransformInfo;
                transform._setText(_text);
                _updateBounds(render, transform);
                base._layoutAnnotation(render, agent, context);
            }
        }

        private bool _canRotate(bool? rotated)
        {
            // Null and true both allow rotation; only an explicit false blocks it.
            if (rotated == null) return true;
            return rotated != false;
        }
        private void _drawAnnotationWithAngle(IRender render, IAttachmentAgent attachmentAgent, IRenderContext context)
        {
            ITextTransformInfo textTransform = _getMatrixTransformInfo() as ITextTransformInfo;
            // The connection point is cloned before the base layout runs again and restored
            // afterwards, so the bounds are refreshed while the anchor stays put.
            var p = textTransform._getConnectionPoint().clone();
            _updateBounds(render, textTransform);
            base._layoutAnnotation(render, attachmentAgent, context);
            textTransform._setConnectionPoint(p.x, p.y);
        }

        protected override void _beforeRender(IRender render, IRenderContext context)
        {
            ITextTransformInfo textTransform = _getMatrixTransformInfo() as ITextTransformInfo;
            if (textTransform != null && _canRotate(textTransform._getLerped()))
            {
                // The style is applied inside a begin/restore transform pair, so the text is
                // measured with the annotation's style and the render state is reset before
                // base._beforeRender.
                render.beginTransform();
                _StyleUtility._applyAllStyle(render, _annotationStyle());
                _applyStyle(render);
                _drawAnnotationWithAngle(render, _attachmentAgent(), context);
                render.restoreTransform();
            }

            base._beforeRender(render, context);
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var textTransform = _getMatrixTransformInfo() as ITextTransformInfo;
            if (textTransform == null ||
                textTransform._getText() == null ||
                textTransform._getConnectionPoint() == null)
            {
                return;
            }
            // The background rectangle is drawn only if the fill is not transparent or the stroke
            // width is positive.
            if (!_ColorUtility._isTransparent(render.fill) || render.strokeWidth > 0)
            {
                base._renderAnnotation(render, context);
            }
            var strokeWidth = _strokeWidth();
            // The inner box removes the stroke on both sides plus one unit. For example, a width
            // of 50 with stroke 2 gives 45. A non-positive box draws no text.
            var width = textTransform._getWidth() - strokeWidth * 2 - 1;
            if (width <= 0)
                return;
            var height = textTransform._getHeight() - strokeWidth * 2 - 1;
            if (height <= 0)
                return;

            var measureResult = render.measureMultiLineString(textTransform._getText(), width, _textOverflow());
            var left = textTransform._getLeft() + strokeWidth;
            // This centres the measured text vertically but never places it above the inner top.
            // For example, with height 40, stroke 2 and text height 20, the offset is (40-4-20)/2
            // = 8.
            var top = textTransform._getTop() + strokeWidth + Math.Max((textTransform._getHeight() - strokeWidth * 2 - measureResult.size.height) / 2, 0);

            var textOverflow = _textOverflow();
            render.drawGroup(null, null, _matrix, new CallbackGroupContentDraw((r) =>
            {
                IRegion clipRegion = null;
                // A clip region is built only when the measured text exceeds the inner width or
                // height.
                if (measureResult.size.width > width || measureResult.size.height > height)
                    clipRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(left, top, width, height);
                r.drawGroup(null, clipRegion, null, new CallbackGroupContentDraw((textRender) =>
                {
                    var rect = DrawingFactory.buildRectangle(left, top, width, measureResult.size.height);
                    // Stored in untransformed coordinates, matching the inverse-transformed point
                    // tested in _contains.
                    _uiRegion = rect;
                    textRender.drawMultiLineString(textTransform._getText(), rect, textOverflow, _textAlignment(), null);
                }));
            }));
        }

        public override bool _contains(double x, double y)
        {
            IPoint p = DrawingFactory.buildPoint(x, y);
            // The point is mapped back through the inverse matrix. Before the first render
            // _uiRegion is null, so every point counts as inside.
            if (_matrix != null)
                _MatrixUtility._transformPoint(_matrix.invert(), p, p);
            if (_uiRegion != null)
                return _uiRegion.contains(p);
            return true;
        }

        private void _updateBounds(IRender render, ITransformInfo transformInfo)
        {
            ITextTransformInfo textTransform = transformInfo as ITextTransformInfo;
            var strokeWidth = _strokeWidth();

            var text = textTransform._getText();
            IMultiLineStringMetricsResult measureResult;
            var textOverflow = _textOverflow();
            if (fixedWidth == null)
            {
                // Without a fixed width, the width is min(measured + stroke, maxWidth) + stroke.
                // With maxWidth 30 and stroke 1, measured 20 gives 22 and measured 35 gives 31.
                measureResult = render.measureMultiLineString(text, maxWidth - strokeWidth, textOverflow);
                textTransform._setWidth(Math.Min(measureResult.size.width + strokeWidth, maxWidth) + strokeWidth);
            }
            else
            {
                // With a fixed width, the stored width is fixedWidth plus stroke, whatever the
                // text length.
                measureResult = render.measureMultiLineString(text, fixedWidth.Value - strokeWidth, textOverflow);
                textTransform._setWidth(fixedWidth.Value + strokeWidth);
            }
            // The height adds the stroke on both top and bottom.
            textTransform._setHeight(measureResult.size.height + strokeWidth * 2);
        }
    }
}
