/*
 * A text label drawn over an optional image and rotated as a whole by an angle. The setters only
 * store the image, scale, location and angle. _refresh rebuilds the rotation matrix and calls
 * _update, which places the text inside the image and computes the bounding box of the rotated
 * content. _draw renders inside a group that uses that matrix, and _contain maps a point back
 * through the inverse matrix. _box, _draw and _contain rely on _rect and _matrix, which only
 * _refresh sets, so _refresh must run first.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANLabelShape : _LabelShape, IGCESLabelShapePrototype
    {
        private double _angle;
        private IMatrix _matrix;
        private IImageInfo _labelShape;
        private IRectangle _rect;
        /// <summary>
        /// Fractions of the scaled image size where the text centre goes; the default 0.5, 0.5
        /// centres the text on the image.
        /// </summary>
        private List<double> _location;
        private List<double> _scale;
        /// <summary>
        /// Top-left corner of the text box in unrotated coordinates, recomputed by each _update.
        /// </summary>
        private readonly List<double> _textPosition;
        private BELROVANPosition _labelPosition;
        private readonly HAlign _textAlignment;

        public _BELROVANLabelShape(string text, IStyle textStyle, GrapeCity.DataVisualization.Options.HAlign textAlignment) : base(text, textStyle)
        {
            this._angle = 0;
            this._location = new List<double>() { 0.5, 0.5 };
            this._scale = new List<double>() { 1, 1 };
            this._labelPosition = default(BELROVANPosition);
            this._textAlignment = textAlignment;
            this._textPosition = new List<double>() { 0, 0 };
        }
        public void _setImageShape(IImageInfo image)
        {
            this._labelShape = image;
        }
        public void _setShapeLocation(double x, double y)
        {
            this._location = new List<double>() { x, y };
        }
        public void _setShapeScale(double sx, double sy)
        {
            this._scale = new List<double>() { sx, sy };
        }
        /// <summary>
        /// Serves as both getter and setter: with no argument it only returns the stored position.
        /// </summary>
        public BELROVANPosition _position(BELROVANPosition? value = default)
        {
            if (value.HasValue)
            {
                this._labelPosition = value.Value;
            }
            return this._labelPosition;
        }
        public void _setAngle(double value)
        {
            this._angle = value;
        }
        /// <summary>
        /// A null layouter keeps the inherited one.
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
            // Built once and cached, so later changes to text or style do not reach an existing
            // block.
            if (!(this._textBlock != null))
            {
                this._textBlock = new _TextBlock(this._text, this._textStyle, TextOverflow.Clip, HAlign.Center, VAlign.Middle, this._textAlignment, null);
            }
            return this._textBlock;
        }
        public override void _refresh(IRender render)
        {
            base._refresh(render);
            // Resetting the reused matrix before rotating keeps rotations from compounding over
            // repeated refreshes.
            if (!(this._matrix != null))
            {
                this._matrix = new Matrix(null);
            }
            else
            {
                this._matrix.reset();
            }
            this._matrix.rotate(this._angle, null);
            this._update();
        }
        public override IRectangle _box()
        {
            return this._rect.clone();
        }
        public override void _draw(IRender render)
        {
            // Empty text skips drawing entirely, including the image.
            if (this._text == "")
                return;
            render.drawGroup(null, null, this._matrix, (a) => this._drawRenderContent(a));
        }
        public override bool _contain(IPoint pt)
        {
            var size = this._size;
            // The test is half-open: points on the right or bottom edge of the text box fall
            // outside.
            var point = _MatrixUtility._transformPoint(this._matrix.invert(), pt, null);
            if (point.x < this._textPosition[0])
                return false;
            if (point.x >= this._textPosition[0] + size.width)
                return false;
            if (point.y < this._textPosition[1])
                return false;
            if (point.y >= this._textPosition[1] + size.height)
                return false;
            return true;
        }
        private void _update()
        {
            // With no image, the box and rotation cover only the text size, and the text stays at
            // the origin.
            var wMulti = this._size.width;
            var hMulti = this._size.height;
            this._textPosition[0] = 0;
            this._textPosition[1] = 0;
            if (!(this._labelShape == null))
            {
                wMulti = _Utility._toNonNullNumber(this._labelShape.width, 0) * this._scale[0];
                hMulti = _Utility._toNonNullNumber(this._labelShape.height, 0) * this._scale[1];
                // Example: a 40×20 image at scale 1, location 0.5, 0.5 and 10×6 text gives a text
                // corner of (40·0.5−5, 20·0.5−3) = (15, 7), which centres it.
                this._textPosition[0] += wMulti * this._location[0] - this._size.width / 2;
                this._textPosition[1] += hMulti * this._location[1] - this._size.height / 2;
            }
            // The four corners of the unrotated content are transformed, and their min and max
            // form the axis-aligned box that _box returns.
            var points = _MatrixUtility._transformCurve(this._matrix, new List<double>() { 0, wMulti, 0, wMulti }, new List<double>() { 0, 0, hMulti, hMulti });
            var left = TypeScript.Math.min(TypeScript.ArrayExtension.toArray<double>(points._xs));
            var top = TypeScript.Math.min(TypeScript.ArrayExtension.toArray<double>(points._ys));
            var width = TypeScript.Math.max(TypeScript.ArrayExtension.toArray<double>(points._xs)) - left;
            var height = TypeScript.Math.max(TypeScript.ArrayExtension.toArray<double>(points._ys)) - top;
            this._rect = DrawingFactory.buildRectangle(left, top, width, height);
        }
        private void _drawRenderContent(IRender render)
        {
            render.beginTransform();
            var x = this._textPosition[0];
            var y = this._textPosition[1];
            if (this._labelShape != null)
            {
                var wDiameter = _Utility._toNonNullNumber(this._labelShape.width, 0) * this._scale[0];
                var hDiameter = _Utility._toNonNullNumber(this._labelShape.height, 0) * this._scale[1];
                // The image sits at the group origin, so _textPosition is measured from the
                // image's top-left corner.
                render.drawImage(this._labelShape, 0, 0, wDiameter, hDiameter, null, null);
            }
            _StyleUtility._applyAllStyle(render, this._backgroundStyle());
            var lineWidth = _Utility._toNonNullNumber(render.strokeWidth, 0);
            // Insetting by half the stroke width keeps the border line inside the label size.
            var rect = DrawingFactory.buildRectangle(x + lineWidth / 2, y + lineWidth / 2, this._size.width - lineWidth, this._size.height - lineWidth);
            render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
            render.restoreTransform();
            // The text is drawn after restoreTransform, so it sits outside the begin and restore
            // pair that wraps the image and background. It is offset by a full stroke width from
            // the text position.
            var rect1 = DrawingFactory.buildRectangle(x + lineWidth, y + lineWidth, this._textSize.width, this._textSize.height);
            foreach (var s in this._getTextBlock()._buildGraphicsShapes(rect1))
            {
                s._draw(render);
            }
        }
    }
}
