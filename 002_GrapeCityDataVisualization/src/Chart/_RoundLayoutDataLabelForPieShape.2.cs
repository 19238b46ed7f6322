/*
 * Draws a pie data label as an optional scaled image, with a bordered box and its text placed over
 * it. _from reads the shape option: an image resolved through the plot definition's image
 * provider, a label center and a scale. Missing values default to location (0, 0) and scale (1,
 * 1). _refresh measures the text and pads it by the stroke width into _size. _getShapeSize reports
 * the scaled image size when there is an image, and _size otherwise. _draw places everything
 * relative to the rectangle given through _setRectangle, so layout must set it after refreshing
 * and before drawing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Label shape for round layout data label for pie
    /// </summary>
    public class _RoundLayoutDataLabelForPieShape : _LabelShape
    {
        public static _RoundLayoutDataLabelForPieShape _from(_RoundLayoutDataLabelForPieView dataLabel, string text, IStyle textStyle, IRoundLayoutDataLabelForPieShapeOption shapeOption)
        {
            // Defaults: no offset, and an unscaled image.
            List<double> shapeLocation = new List<double>() { 0, 0 };
            IImageInfo shapeImageInfo = null;
            IBarRadialCartesianPointView view = dataLabel._radialBarPointView();
            IImageProvider imageProvider = view._getPlotView()._getDefinition()._imageProvider;
            List<double> shapeScale = new List<double>() { 1, 1 };
            if (shapeOption != null)
            {
                if (shapeOption.content != null)
                {
                    // The image is looked up only when content is given, so without it the label
                    // is just the bordered text box.
                    shapeImageInfo = imageProvider.getImageInfo(shapeOption.content);
                }
                if (shapeOption.labelCenter != null)
                {
                    // Only the first two entries of labelCenter are copied, as x and y.
                    ArrayExtension.set(shapeLocation, 0, ArrayExtension.get(shapeOption.labelCenter, 0));
                    ArrayExtension.set(shapeLocation, 1, ArrayExtension.get(shapeOption.labelCenter, 1));
                }
                if (shapeOption.shapeScale != null)
                {
                    ArrayExtension.set(shapeScale, 0, ArrayExtension.get(shapeOption.shapeScale, 0));
                    ArrayExtension.set(shapeScale, 1, ArrayExtension.get(shapeOption.shapeScale, 1));
                }
            }
            return new _RoundLayoutDataLabelForPieShape(dataLabel, text, textStyle, shapeLocation, shapeScale, shapeImageInfo);
        }

        private readonly _RoundLayoutDataLabelForPieView _dataLabel;
        private readonly List<double> _shapeLocation;
        private readonly List<double> _shapeScale;
        private readonly IImageInfo _image;
        /// <summary>
        /// Starts as an empty rectangle at the origin until layout replaces it through
        /// _setRectangle.
        /// </summary>
        private IRectangle _rectangle;
        public _RoundLayoutDataLabelForPieShape(_RoundLayoutDataLabelForPieView dataLabel, string text, IStyle textStyle, List<double> shapeLocation, List<double> shapeScale, IImageInfo image) : base(text, textStyle)
        {
            this._dataLabel = dataLabel;
            this._image = image;
            this._rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
            this._shapeLocation = shapeLocation;
            this._shapeScale = shapeScale;
        }

        /// <summary>
        /// Get the shape size
        /// </summary>
        public ISize _getShapeSize()
        {
            // With an image, the scaled image size is the shape size and the text box size is
            // ignored.
            ISize imageSize = this._getImageSize();
            if (imageSize == null)
            {
                return this._size;
            }
            else
            {
                return imageSize;
            }
        }

        /// <summary>
        /// Get the image size
        /// </summary>
        private ISize _getImageSize()
        {
            if (this._image == null)
            {
                return null;
            }
            // A null image width or height counts as 0. Example: a 100x40 image with scale (0.5,
            // 2) gives 50x80.
            double shapeLayoutWidth = _Utility._toNonNullNumber(this._image.width, 0) * ArrayExtension.get(this._shapeScale, 0);
            double shapeLayoutHeight = _Utility._toNonNullNumber(this._image.height, 0) * ArrayExtension.get(this._shapeScale, 1);
            return DrawingFactory.buildSize(shapeLayoutWidth, shapeLayoutHeight);
        }

        /// <summary>
        /// Get the shape location considering the shape size
        /// </summary>
        private List<double> _getShapeLocation()
        {
            ISize shapeLayoutSize = this._getImageSize();
            if (shapeLayoutSize == null)
            {
                return new List<double>() { 0, 0 };
            }
            // The label center is a fraction of the scaled image size, and the text box is
            // centered on that point. Example: image 50x80, center (0.5, 0.5), box 30x20 gives
            // offset (25 - 15, 40 - 10) = (10, 30).
            double locationX = shapeLayoutSize.width * ArrayExtension.get(this._shapeLocation, 0) - this._size.width / 2;
            double locationY = shapeLayoutSize.height * ArrayExtension.get(this._shapeLocation, 1) - this._size.height / 2;
            return new List<double>() { locationX, locationY };
        }

        public IRectangle _getRectangle()
        {
            return this._rectangle;
        }

        public void _setRectangle(IRectangle rectangle)
        {
            this._rectangle = rectangle;
        }

        protected override ITextBlock _getTextBlock()
        {
            if (this._textBlock == null)
            {
                // Created lazily and cached. _refresh clears the cache so that changed text or
                // style is measured again.
                this._textBlock = new _TextBlock(this._text, this._textStyle, TextOverflow.Auto, HAlign.Center, VAlign.Middle, null, null);
            }
            return this._textBlock;
        }

        protected IStyle _getStyle()
        {
            // Fill starts as none. The config, plot area and text option styles are then applied
            // in that order, so the later ones override the earlier ones. Stroke starts from the
            // default border, then the point color, then the same three style layers.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            IBarRadialCartesianPointView pointView = this._dataLabel._radialBarPointView();
            _StyleUtility._applyFill(style, _CssColor._none());
            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, pointView._getTextOption().style);
            _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(style, pointView._getPointColor());
            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, pointView._getTextOption().style);
            return style;
        }

        public override void _refresh(IRender render)
        {
            // Empty text gives zero sizes and skips measuring, and the shape is not marked dirty.
            if (this._text.Length <= 0)
            {
                this._textSize = DrawingFactory.buildSize(0, 0);
                this._size = DrawingFactory.buildSize(0, 0);
                return;
            }
            this._textBlock = null;
            IRectangleViewMetricsResult metrics = this._getTextBlock()._measure(render, null);

            double strokeWidth = this._getStyle().strokeWidth.Value;

            this._size = metrics._size.clone();

            // The stroke is added on both sides. Example: text 60x14 with stroke width 1 gives a
            // 62x16 shape.
            this._size.width += strokeWidth * 2;
            this._size.height += strokeWidth * 2;

            // Kept unpadded, because it sizes the rectangle the text is laid out in.
            this._textSize = metrics._size.clone();
            this._isDirty = true;
        }

        public override void _draw(IRender render)
        {
            if (this._text == "")
            {
                return;
            }
            // Drawing is wrapped in a group, with _drawContent as the group's content callback.
            render.drawGroup(null, null, null, new CallbackGroupContentDraw(this._drawContent));
        }

        private void _drawContent(IRender render)
        {
            render.beginTransform();
            IRectangle imageRectangle = this._getRectangle();
            List<double> shapeLocation = this._getShapeLocation();
            double strokeWidth = _Utility._toNonNullNumber(render.strokeWidth, 0);
            _StyleUtility._applyAllStyle(render, this._getStyle());
            // Draw the image
            if (this._image != null)
            {
                // Same scaled size as _getImageSize. The image is drawn at the rectangle's
                // top-left corner, without the label offset.
                double imageLayoutWidth = _Utility._toNonNullNumber(this._image.width, 0) * ArrayExtension.get(this._shapeScale, 0);
                double imageLayoutHeight = _Utility._toNonNullNumber(this._image.height, 0) * ArrayExtension.get(this._shapeScale, 1);
                render.drawImage(this._image, imageRectangle.left, imageRectangle.top, imageLayoutWidth, imageLayoutHeight, null, null);
            }

            // Draw the border
            render.drawRect(
                imageRectangle.left + ArrayExtension.get(shapeLocation, 0) + strokeWidth / 2,
                imageRectangle.top + ArrayExtension.get(shapeLocation, 1) + strokeWidth / 2,
                this._size.width - strokeWidth,
                this._size.height - strokeWidth,
                null,
                null
            );

            // The text rectangle is inset by the full stroke width from the label offset, which
            // matches the padding added in _refresh.
            render.restoreTransform();
            // Draw the text
            List<ITextGraphicsShape> textShapes = this._getTextBlock()._buildGraphicsShapes(DrawingFactory.buildRectangle(
                imageRectangle.left + ArrayExtension.get(shapeLocation, 0) + strokeWidth,
                imageRectangle.top + ArrayExtension.get(shapeLocation, 1) + strokeWidth,
                this._textSize.width, this._textSize.height
            ));
            foreach (ITextGraphicsShape textShape in textShapes)
            {
                textShape._draw(render);
            }
        }
    }
}
