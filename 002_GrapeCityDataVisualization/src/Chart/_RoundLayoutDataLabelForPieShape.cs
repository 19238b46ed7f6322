/*
 * Draws a pie data label as text inside a stroked box, with an optional image drawn under the box.
 * _from reads the image, the label center and the scale from the shape option and falls back to
 * defaults. _refresh measures the text and grows _size by the stroke on every side, and _draw uses
 * those sizes, so _refresh must run before _draw. The placement rectangle starts at zero and is
 * replaced through _setRectangle. The image sits at that rectangle's top-left, and the box is
 * offset from it by _getLabelLocation.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
  public class _RoundLayoutDataLabelForPieShape : _LabelShape
  {
    public static _RoundLayoutDataLabelForPieShape _from(IRoundLayoutDataLabelForPieView dataLabel, string text, IStyle textStyle, IRoundLayoutDataLabelForPieShapeOption shapeOption)
    {
      // The defaults are the origin for the label center and no scaling. Only the first two
      // entries of the option lists are copied, so those lists need at least two elements.
      List<double> shapeLocation = new List<double>() { 0, 0 };
      List<double> shapeScale = new List<double>() { 1, 1 };

      var image = default(IImageInfo);
      // The image provider is looked up even when no content is set, so the data label must
      // already reach a point view and a plot definition.
      var imageProvider = dataLabel._radialBarPointView()._getPlotView()._getPlotDefinition()._imageProvider;
      if (shapeOption != null)
      {
        if (shapeOption.content != null)
        {
          image = imageProvider.getImageInfo(shapeOption.content);
        }
      }

      if (shapeOption != null)
      {
        if (shapeOption.labelCenter != null)
        {
          shapeLocation[0] = shapeOption.labelCenter[0];
          shapeLocation[1] = shapeOption.labelCenter[1];
        }
      }

      if (shapeOption != null)
      {
        if (shapeOption.shapeScale != null)
        {
          shapeScale[0] = shapeOption.shapeScale[0];
          shapeScale[1] = shapeOption.shapeScale[1];
        }
      }

      return new _RoundLayoutDataLabelForPieShape(dataLabel, text, textStyle, shapeLocation, shapeScale, image);
    }


    private readonly IRoundLayoutDataLabelForPieView _dataLabel;
    private readonly List<double> _shapeLocation;
    private readonly List<double> _shapeScale;
    private readonly IImageInfo _image;
    private IRectangle _rectangle;

    public _RoundLayoutDataLabelForPieShape(IRoundLayoutDataLabelForPieView dataLabel, string text, IStyle textStyle, List<double> shapeLocation, List<double> shapeScale, IImageInfo image) : base(text, textStyle)
    {
      _dataLabel = dataLabel;
      _shapeScale = shapeScale;
      _image = image;
      _shapeLocation = shapeLocation;
      _rectangle = DrawingFactory.buildRectangle(0, 0, 0, 0);
    }

    public ISize _getShapeSize()
    {
      var size = _getContentSize();
      // Returns the scaled image size when there is an image. Otherwise it returns the text box
      // size measured by _refresh.
      return (size == null ? _size : size);
    }

    private ISize _getContentSize()
    {
      if (_image == null)
      {
        return null;
      }

      // A null image dimension counts as 0. For example, a 100x40 image with scale {0.5, 1} gives
      // 50x40.
      double width = _Utility._toNonNullNumber(_image.width, 0) * _shapeScale[0];
      double height = _Utility._toNonNullNumber(_image.height, 0) * _shapeScale[1];

      return DrawingFactory.buildSize(width, height);
    }

    private List<double> _getLabelLocation()
    {
      ISize size = _getContentSize();
      if (size == null)
      {
        return new List<double>() { 0, 0 };
      }

      // Centers the box on a point given as a fraction of the scaled image. For example, a 50x40
      // image, center {0.5, 0.5} and a 20x10 box give x = 25 - 10 = 15 and y = 20 - 5 = 15.
      // Without an image, the box sits at the rectangle's top-left.
      double x = size.width * _shapeLocation[0] - _size.width / 2;
      double y = size.height * _shapeLocation[1] - _size.height / 2;

      return new List<double>() { x, y };
    }

    public IRectangle _getRectangle()
    {
      return _rectangle;
    }

    public void _setRectangle(IRectangle rectangle)
    {
      _rectangle = rectangle;
    }

    protected override ITextBlock _getTextBlock()
    {
      // The text block is created lazily with clipping and top-left alignment. _refresh clears it
      // so it is rebuilt from the current text.
      if (_textBlock == null)
      {
        _textBlock = new _TextBlock(
          _text,
          _textStyle,
          TextOverflow.Clip,
          HAlign.Left,
          VAlign.Top);
      }
      return _textBlock;
    }

    protected IStyle _getStyle()
    {
      // The fill starts as none and then takes the config, plot-area and text-option styles in
      // that order. The stroke starts from the default border style and the point color, and then
      // takes the line styles in the same order.
      IStyle result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
      IBarRadialCartesianPointView dataLabelPoint = _dataLabel._radialBarPointView();

      _StyleUtility._applyFill(result, _CssColor._none());
      _OptionUtility._applyFillStyleFromStyleOption(result, dataLabelPoint._getPlotDefinition()._getDvConfigOption().style);
      _OptionUtility._applyFillStyleFromStyleOption(result, dataLabelPoint._getPlotDefinition()._getPlotAreaOption().style);
      _OptionUtility._applyFillStyleFromStyleOption(result, dataLabelPoint._getTextOption().style);

      _StyleUtility._applyStyle(result, _ViewUtility._defaultBorderStyle());
      _StyleUtility._applyStroke(result, dataLabelPoint._getPointColor());
      _OptionUtility._applyLineStyleFromStyleOption(result, dataLabelPoint._getPlotDefinition()._getDvConfigOption().style);
      _OptionUtility._applyLineStyleFromStyleOption(result, dataLabelPoint._getPlotDefinition()._getPlotAreaOption().style);
      _OptionUtility._applyLineStyleFromStyleOption(result, dataLabelPoint._getTextOption().style);
      return result;
    }


    public override void _refresh(IRender render)
    {
      // With empty text both sizes become zero and _isDirty is left unchanged.
      if (_text.Length <= 0)
      {
        _textSize = DrawingFactory.buildSize(0, 0);
        _size = DrawingFactory.buildSize(0, 0);
        return;
      }

      _textBlock = null;
      var metrics = _getTextBlock()._measure(render, null);
      _textSize = metrics._size.clone();
      _size = metrics._size.clone();
      _isDirty = false;

      // The cast needs the built style to carry a stroke width. For example, 30x12 text with
      // stroke 1 gives a 32x14 box.
      double strokeWidth = (double)_getStyle().strokeWidth;

      _size.width += strokeWidth * 2;
      _size.height += strokeWidth * 2;
    }

    public override void _draw(IRender render)
    {
      if (_text == "")
      {
        return;
      }

      // The content is drawn inside a group through a callback, and nothing is drawn for empty
      // text.
      render.drawGroup(null, null, null, new CallbackGroupContentDraw(_drawContent));
    }

    private void _drawContent(IRender render)
    {
      render.beginTransform();
      IRectangle rectangle = _getRectangle();
      List<double> labelLocation = _getLabelLocation();

      _StyleUtility._applyAllStyle(render, _getStyle());
      // The stroke width is read back from the render after the styles have been applied to it.
      double strokeWidth = _Utility._toNonNullNumber(render.strokeWidth, 0);
      if (_image != null)
      {
        double imageWidth = _Utility._toNonNullNumber(_image.width, 0) * _shapeScale[0];
        double imageHeight = _Utility._toNonNullNumber(_image.height, 0) * _shapeScale[1];

        render.drawImage(_image, rectangle.left, rectangle.top, imageWidth, imageHeight);
      }
      // The box is inset by half the stroke and shrunk by the full stroke, so the stroke stays
      // inside _size. For example, with a 32x14 box and stroke 1, the rectangle is drawn 0.5 in
      // with size 31x13.
      render.drawRect(rectangle.left + labelLocation[0] + strokeWidth / 2, rectangle.top + labelLocation[1] + strokeWidth / 2, _size.width - strokeWidth, _size.height - strokeWidth);
      render.restoreTransform();
      // The text is placed inset by the full stroke width and sized to the measured text, not the
      // box.
      foreach (var textShape in _getTextBlock()._buildGraphicsShapes(
          DrawingFactory.buildRectangle(
              rectangle.left + labelLocation[0] + strokeWidth,
              rectangle.top + labelLocation[1] + strokeWidth,
              _textSize.width,
              _textSize.height)))
      {
        textShape._draw(render);
      }
    }
  }
}
