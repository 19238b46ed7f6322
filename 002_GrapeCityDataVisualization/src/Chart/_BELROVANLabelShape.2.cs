/*
 * Positions and draws a text label that can be rotated by an angle and optionally paired with a
 * scaled image. _refresh resets the text matrix, rotates it, and then computes the label's
 * unrotated top-left and an axis-aligned box around the rotated content. _draw, _contain and _box
 * read that matrix and box, so _refresh must run before them. Drawing happens inside a render
 * group carrying the rotation. Hit testing maps the point back through the inverse matrix.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANLabelShape: _LabelShape, IGCESLabelShapePrototype, IRotatableLabelShapePrototype, ILabelShapePrototype, IShapePrototype
    {
        private double _angle;
        private IMatrix _textMatrix;
        private IImageInfo _image;
        private IRectangle _transformedBox;
        /// <summary>
        /// Fractions of the scaled image size at which the label's centre sits; the default 0.5,
        /// 0.5 centres the label on the image.
        /// </summary>
        private List<double> _shapeLocation;
        private List<double> _scale;
        /// <summary>
        /// Top-left of the label in unrotated space, rewritten on every refresh and read by drawing
        /// and hit testing.
        /// </summary>
        private readonly List<double> _location;
        private BELROVANPosition _labelPosition;
        private readonly HAlign _textAlignment;

        public _BELROVANLabelShape(string text, IStyle textStyle, HAlign textAlignment) : base(text, textStyle)
        {
            _angle = 0;
            _location = new List<double>() { 0, 0 };
            _textAlignment = textAlignment;
            _labelPosition = BELROVANPosition.Top;
            _scale = new List<double>() { 1, 1 };
            _shapeLocation = new List<double>() { 0.5, 0.5 };
        }

        public void _setImageShape(IImageInfo image)
        {
            _image = image;
        }

        public void _setShapeLocation(double x, double y)
        {
            _shapeLocation = new List<double>() { x, y };
        }

        public void _setShapeScale(double sx, double sy)
        {
            _scale = new List<double>() { sx, sy };
        }

        /// <summary>
        /// Acts as both getter and setter: passing null leaves the stored position unchanged and
        /// just returns it.
        /// </summary>
        public BELROVANPosition _position(BELROVANPosition? value = null)
        {
            if (value != null)
            {
                _labelPosition = value.Value;
            }
            return _labelPosition;
        }

        public void _setAngle(double value)
        {
            _angle = value;
        }

        /// <summary>
        /// A null layouter is ignored, so any layouter already set is kept.
        /// </summary>
        public void _setJunctionLayouter(IJunctionLayouter layouter)
        {
            if (layouter != null)
            {
                this.junctionLayouter = layouter;
            }
        }

        protected override ITextBlock _getTextBlock()
        {
            if (_textBlock == null)
            {
                // disable wordwrap and text overflow.
                _textBlock = new _TextBlock(_text, _textStyle, TextOverflow.Clip, HAlign.Left, VAlign.Top, _textAlignment, null);
            }
            return _textBlock;
        }

        public override void _refresh(IRender render)
        {
            base._refresh(render);

            // The matrix is reused; reset clears the earlier rotation so repeated refreshes do not
            // add angles together.
            if (_textMatrix == null)
            {
                _textMatrix = new Matrix(null);
            }
            else
            {
                _textMatrix.reset();
            }

            _textMatrix.rotate(_angle, null);
            _refreshTransformedLabel();
        }

        public override IRectangle _box()
        {
            // A clone is returned so callers cannot change the cached box.
            return _transformedBox.clone();
        }

        public override void _draw(IRender render)
        {
            // Empty text skips drawing entirely, including any image.
            if (_text == "")
            {
                return;
            }

            render.drawGroup(
                null,
                null,
                this._textMatrix,
                () =>
                {
                    _internalDraw(render);
                });
        }

        public override bool _contain(IPoint pt)
        {
            // The inverse rotation maps the point into unrotated label space; left and top edges
            // count as inside, right and bottom edges do not.
            IPoint targetPt = _MatrixUtility._transformPoint(this._textMatrix.invert(), pt, null);
            var sz = this._size;
            if (targetPt.x < _location[0] + sz.width && targetPt.x >= _location[0] && targetPt.y >= _location[1] && targetPt.y < _location[1] + sz.height)
            {
                return true;
            }
            return false;
        }

        private void _refreshTransformedLabel()
        {
            var w = _size.width;
            var h = 0.0;

            _location[0] = 0;
            _location[1] = 0;

            if (_image == null)
            {
                h = _size.height;
            }
            else
            {
                // Example: a 20x10 image scaled by 2 and 1 with a 30x12 label and the default
                // fractions gives w=40, h=10, location (40*0.5-15, 10*0.5-6) = (5, -1), centring
                // the label on the image.
                w = _Utility._toNonNullNumber(_image.width, 0) * _scale[0];
                h = _Utility._toNonNullNumber(_image.height, 0) * _scale[1];

                _location[0] = _location[0] + w * _shapeLocation[0] - _size.width / 2;
                _location[1] = _location[1] + h * _shapeLocation[1] - _size.height / 2;
            }

            // The four corners of the unrotated area are rotated, and the box is the smallest
            // axis-aligned rectangle around them. When an image is present, that area is the
            // image's size rather than the label's.
            var outerPolygon = _MatrixUtility._transformCurve(
                this._textMatrix,
                new List<double>() { 0, w, 0, w },
                new List<double>() { 0, 0, h, h });

            var x = Math.min(outerPolygon._xs.toArray());
            var y = Math.min(outerPolygon._ys.toArray());
            var width = Math.max(outerPolygon._xs.toArray()) - x;
            var height = Math.max(outerPolygon._ys.toArray()) - y;

            _transformedBox = DrawingFactory.buildRectangle(x, y, width, height);
        }

        private void _internalDraw(IRender render)
        {
            render.beginTransform();

            var oldLeft = _location[0];
            var oldTop = _location[1];

            if (_image != null)
            {
                var imageWidth = _Utility._toNonNullNumber(_image.width, 0) * _scale[0];
                var imageHeight = _Utility._toNonNullNumber(_image.height, 0) * _scale[1];

                render.drawImage(_image, 0, 0, imageWidth, imageHeight, null, null);
            }

            _StyleUtility._applyAllStyle(render, _backgroundStyle());
            // The frame is inset by half the stroke width so the stroke stays inside _size. For
            // example, stroke 2 on a 30x12 label gives a 28x10 rectangle at offset 1.
            var lineWidth = _Utility._toNonNullNumber(render.strokeWidth, 0);
            var rect = DrawingFactory.buildRectangle(oldLeft + (lineWidth / 2), oldTop + (lineWidth / 2), _size.width - lineWidth, _size.height - lineWidth);
            render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
            // The transform is restored after the image and frame, so the text is drawn outside
            // that begin/restore pair.
            render.restoreTransform();

            // Text is laid out at its measured size, offset by the full stroke width so it sits
            // inside the frame's stroke.
            rect = DrawingFactory.buildRectangle(oldLeft + lineWidth, oldTop + lineWidth, _textSize.width, _textSize.height);

            foreach (var item in this._getTextBlock()._buildGraphicsShapes(rect))
            {
                item._draw(render);
            }
        }
    }
}
