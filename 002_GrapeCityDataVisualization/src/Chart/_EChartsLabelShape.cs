/*
 * Builds and draws a text label for a radial bar data point, optionally paired with an image taken
 * from the plot definition's image provider. The static factory turns the shape option into a
 * relative location, a scale pair and an image, then calls the constructor. _refresh must run
 * before _draw, because it sets the text size and the bordered size that _location and
 * _drawContent read. The draw rectangle starts as a zero rectangle and is replaced through
 * _setRectangle. Drawing puts the image at that rectangle's top-left corner and the bordered text
 * box at an offset inside the scaled image.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartsLabelShape : _LabelShape
    {
        public static _EChartsLabelShape _from(
            _BelrovanEChartsDataLabelView dataLabel,
            string text,
            IBelrovanRadialPlotLabelShapeOption shapeOption
            )
        {
            // The defaults put the text at the image's centre (half its width, half its height)
            // and keep the image at its natural size. Only the first two entries of each option
            // list are copied, so any list that is given must hold at least two values.
            List<double> shapeLocation = new List<double> { 0.5, 0.5 };
            List<double> shapeScale = new List<double> { 1, 1 };

            IImageInfo image = null;

            // An image is looked up only when content is set; otherwise the image stays null and
            // the shape is sized by its text alone.
            if (shapeOption.content != null)
            {
                var imageProvider = dataLabel._radialBarPointView()._getPlotView()._getDefinition()._imageProvider;
                image = imageProvider.getImageInfo(shapeOption.content);
            }

            if (shapeOption.labelCenter != null)
            {
                shapeLocation[0] = shapeOption.labelCenter[0];
                shapeLocation[1] = shapeOption.labelCenter[1];
            }

            if (shapeOption.shapeScale != null)
            {
                shapeScale[0] = shapeOption.shapeScale[0];
                shapeScale[1] = shapeOption.shapeScale[1];
            }

            return new _EChartsLabelShape(dataLabel, text, shapeLocation, shapeScale, image);
        }

        private readonly _BelrovanEChartsDataLabelView _dataLabel;
        private readonly List<double> _shapeLocation;
        private readonly List<double> _shapeScale;
        private readonly IImageInfo _image;

        /// <summary>
        /// This rectangle gives the drawing origin through its left and top, and it stays at zero
        /// until _setRectangle is called.
        /// </summary>
        private IRectangle _renderRectangle;

        // No row width limit is shown for these labels: each row is measured at its full width.
        private const double MAX_WIDTH_EACHROW = double.MaxValue;

        private static IMultiLineStringMetricsResult _measureMultiLineString(IRender render, string text, double maxWidth)
        {
            return render.measureMultiLineString(text, maxWidth, TextOverflow.Clip, null);
        }

        public _EChartsLabelShape(
            _BelrovanEChartsDataLabelView dataLabel,
            string text,
            List<double> shapeLocation,
            List<double> shapeScale,
            IImageInfo image
            ) : base(text, null)
        {

            this._dataLabel = dataLabel;
            this._image = image;
            this._shapeLocation = shapeLocation;
            this._shapeScale = shapeScale;

            // need not to calculate size
            this._renderRectangle = new _Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Returns the scaled image size when an image exists, and otherwise the bordered text size
        /// set by _refresh.
        /// </summary>
        public ISize _getShapeSize()
        {
            var size = this._imageSize();
            return size == null ? _size : size;
        }

        private ISize _imageSize()
        {
            if (this._image == null)
            {
                return null;
            }

            // A missing image dimension counts as 0. For example, a 40x20 image with scale [1.5,
            // 2] gives a size of 60x40.
            var width = (this._image.width ?? 0) * this._shapeScale[0];
            var height = (this._image.height ?? 0) * this._shapeScale[1];

            return new _Size(width, height);
        }

        private List<double> _location()
        {
            var size = this._imageSize();
            if (size == null)
            {
                // With no image, the text box sits at the rectangle's top-left corner.
                return new List<double> { 0, 0 };
            }
            // Centres the text box on the relative point inside the scaled image. For example, a
            // 60x40 image at [0.5, 0.5] with a 20x10 box gives (30-10, 20-5) = (20, 15).
            var x = size.width * this._shapeLocation[0] - _size.width / 2;
            var y = size.height * this._shapeLocation[1] - _size.height / 2;

            return new List<double> { x, y };
        }

        public IRectangle _getRectangle()
        {
            return this._renderRectangle;
        }

        public void _setRectangle(IRectangle rectangle)
        {
            this._renderRectangle = rectangle;
        }

        protected IStyle _getStyle()
        {
            // Options are layered from the most general to the most specific, so later ones win.
            // Text style comes from the config, plot area, plot config and point text option. Fill
            // starts as none before its options apply, and stroke starts from the default border
            // with the point colour.
            IStyle style = _StyleUtility._buildStyle();

            var pointView = this._dataLabel._radialBarPointView();

            _OptionUtility._applyTextStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, pointView._getPlotView()._getDefinition()._getPlotAreaOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(style, pointView._getTextOption().textStyle);

            _StyleUtility._applyFill(style, _CssColor._none());

            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getTextOption().style);

            // same stroke and fill for line
            _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(style, pointView._getPointColor());

            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getTextOption().style);

            return style;
        }

        public override void _refresh(IRender render)
        {
            // Empty text gets zero sizes and skips measuring entirely.
            if (_text.Length <= 0)
            {
                _textSize = new _Size(0, 0);
                _size = new _Size(0, 0);
                return;
            }

            render.beginTransform();

            IStyle style = this._getStyle();
            var strokeWidth = style.strokeWidth;
            // The composed style must carry a stroke width, because a null value makes this cast
            // throw.
            var borderLineWidth = (double)strokeWidth!;

            IMultiLineStringMetricsResult measureResult = _measureMultiLineString(render, _text, MAX_WIDTH_EACHROW);

            _StyleUtility._applyAllStyle(render, style);

            _textSize = measureResult.size.clone();
            _size = measureResult.size.clone();
            // The border is added on both sides. For example, text of 50x12 with stroke 2 gives a
            // size of 54x16.
            _size.width += borderLineWidth * 2;
            _size.height += borderLineWidth * 2;

            render.restoreTransform();
            _isDirty = false;
        }

        public override void _draw(IRender render)
        {
            // Empty text draws nothing, which matches the zero sizes that _refresh sets for it.
            if (_text == "")
            {
                return;
            }

            // The actual drawing is deferred to _drawContent, which runs inside a group.
            render.drawGroup(null, null, null, this._drawContent);
        }

        private void _drawContent(IRender render)
        {
            render.beginTransform();

            var location = this._location();
            var rectangle = _getRectangle();
            var strokeWidth = render.strokeWidth;
            // A missing stroke width on the render is treated as 0.
            var borderLineWidth = strokeWidth ?? 0;

            _StyleUtility._applyAllStyle(render, this._getStyle());

            if (this._image != null)
            {
                double width = (this._image.width ?? 0) * this._shapeScale[0];
                double height = (this._image.height ?? 0) * this._shapeScale[1];

                render.drawImage(this._image,
                    rectangle.left,
                    rectangle.top,
                    width, height,
                    null, null);
            }


            // The box is inset by half the stroke so that the centred stroke stays inside _size.
            // For example, with a size of 54x16 and stroke 2, the box starts at offset 1 and
            // measures 52x14.
            render.drawRect(
                rectangle.left + location[0] + borderLineWidth / 2,
                rectangle.top + location[1] + borderLineWidth / 2,
                _size.width - borderLineWidth,
                _size.height - borderLineWidth,
                null, null);

            // The text is inset by the full border width, sized to the measured text, centred
            // horizontally and clipped.
            render.drawMultiLineString(
                _text,
                new _Rectangle(
                    rectangle.left + location[0] + borderLineWidth,
                    rectangle.top + location[1] + borderLineWidth,
                    _textSize.width, _textSize.height),
                TextOverflow.Clip, HAlign.Center, null, null, null
                );


            render.restoreTransform();
        }
    }
}
