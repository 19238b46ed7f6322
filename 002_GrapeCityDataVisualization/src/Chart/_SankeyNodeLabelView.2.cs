/*
 * Base view for one sankey node's label. It holds the label text and text option and lazily builds
 * a text view whose overflow, alignment and style are resolved from several option layers.
 * Subclasses supply _layout and _getNodeView and use the protected setters to store the text
 * location and angle. _drawView and _getRotatedRectangle read those stored values to rotate and
 * place the text. The container's overlap policy sets the overlap flag, which _isVisible consults.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _SankeyNodeLabelView<TNodeView> : _BaseView<TNodeView>, ISankeyNodeLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface where TNodeView : ISankeyNodeView
  {
    protected readonly IPlotConfigTextOption _textOption;
    protected readonly string _text;
    private IPoint __textLocation;
    private double? __textAngle;
    private ITextView __textView;
    /// <summary>
    /// Tri-state: null means no overlap decision yet; only an explicit false hides the label, while
    /// null and true defer to the base visibility.
    /// </summary>
    private bool? _overlapped;

    public abstract void _layout(IRender render, IRenderContext context);

    protected abstract TNodeView _getNodeView();

    public _SankeyNodeLabelView(TNodeView nodeView, string text, 
      IPlotConfigTextOption option) : base(nodeView)
    {
      this._text = text;
      this._textOption = option;
      this.__textView = (ITextView) null;
      this.__textLocation = (IPoint) null;
      this.__textAngle = new double?();
    }
    public override bool _isVisible()
    {
      if (this._overlapped.HasValue && !this._overlapped.Value)
        return false;
      return base._isVisible();
    }

    public bool? _getOverlap()
    {
      return this._overlapped;
    }

    public void _setOverlap(bool? value)
    {
      this._overlapped = value;
    }

    public IRectangleShape _getRotatedRectangle()
    {
      // Centred on the text view's rectangle, with the stored angle in radians or 0 when none is
      // set; the rectangle is fetched once per coordinate.
      return (IRectangleShape) new _RectangleShape(this._getTextView()._getRectangle().center.x, 
        this._getTextView()._getRectangle().center.y, 
        this._getTextView()._getRectangle().width, 
        this._getTextView()._getRectangle().height, 
        this._getTextAngle().HasValue ? (double) this._getTextAngle().Value : 0.0);
    }

    public string _getText()
    {
      return this._text;
    }
    protected ITextView _getTextView()
    {
      // Built on first use and cached, so overflow, alignment and style are resolved from the
      // options once and later option changes are not picked up.
      if (this.__textView == null)
        this.__textView = (ITextView) new _TextView(this, this._text, 
          this._getActualTextOverflow(this._getNodeView(), this._textOption), 
          _getPadding(), _getDefaultAlign(), _getDefaultVAlign(),
          this._getTextStyle(this._getNodeView(), this._textOption),
          null, this._getNodeTextAlign(this._getNodeView(), this._textOption), null);
      return this.__textView;
    }
    protected IRectangleViewMetricsResult _measureLabelSize(IRender render, ISize suggestedSize)
    {
      return this._getTextView()._measure(render, suggestedSize);
    }
    protected double _getMaxWidth(IPlotConfigTextOption textOption)
    {
      // Falls back to 150 when the option gives no maximum width.
      double? maxWidth = textOption.maxWidth;
      if (!maxWidth.HasValue)
        return 150.0;
      return (double) maxWidth.Value;
    }

    protected TextPosition _getTextPosition(IPlotConfigTextOption textOption)
    {
      TextPosition? position = new TextPosition?();
      if (textOption != null)
        position = textOption.position == TextPosition.Auto ? new TextPosition?(TextPosition.Inside) : textOption.position;
      return _EnumExtension._toNonNullEnum<TextPosition>(position, TextPosition.Inside);
    }

    protected Position _getPosition(Placement placement)
    {
      Position position = Position.Unknown;
      // Auto shares Top's result, Upper; any placement not listed stays Unknown.
      switch (placement)
      {
        case Placement.Top:
        case Placement.Auto:
          position = Position.Upper;
          break;
        case Placement.Left:
          position = Position.Left;
          break;
        case Placement.Right:
          position = Position.Right;
          break;
        case Placement.Bottom:
          position = Position.Lower;
          break;
      }
      return position;
    }

    protected IPoint _getTextLocation()
    {
      return this.__textLocation;
    }

    protected void _setTextLocation(IPoint value)
    {
      this.__textLocation = value;
    }

    protected double? _getTextAngle()
    {
      return this.__textAngle;
    }

    protected void _setTextAngle(double? value)
    {
      this.__textAngle = value;
    }
    protected double? _getTextAngleFromOption(IPlotConfigTextOption textOption)
    {
      double? angle;
      if (textOption != null)
      {
        angle = textOption.angle;
        if (angle.HasValue)
        {
          angle = textOption.angle;
          // Option angles are in degrees and are stored in radians, so 90 becomes about 1.5708.
          return new double?(_Utility._degreeToRadian((double) angle.Value));
        }
      }
      angle = new double?();
      return angle;
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
      IMatrix transform = (IMatrix) null;
      IPoint textLocation = this._getTextLocation();
      double? textAngle = this._getTextAngle();
      // Rotation is used only when both a location and a non-zero angle exist; otherwise the
      // transform stays null.
      if (textLocation != null && textAngle.HasValue)
      {
        double? nullable = this._getTextAngle();
        double num = 0.0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          textAngle = this._getTextAngle();
          transform = _MatrixUtility._buildRotateMatrix((double) textAngle.Value, this._getTextLocation());
        }
      }
      // Assigned on every draw so that a rotation from an earlier draw does not stay on the text
      // view.
      this._getTextView()._transform = transform;
      this._getTextView()._render(render, context);
    }

    private IStyle _getTextStyle(TNodeView nodeView, IPlotConfigTextOption textOption)
    {
      // Starts from an empty style, and text style layers are applied from the global config
      // through plot area and plot config to the label's own option, which goes last.
      IStyle style = _StyleUtility._buildStyle(new double?(), (string) null, new double?(), (string) null, new double?(), (string) null, new bool?());
      ISankeyPlotView sankeyPlotView = nodeView._getSankeyPlotView();
      _OptionUtility._applyTextStyleOption(style, sankeyPlotView._getDefinition()._getDvConfigOption().textStyle);
      _OptionUtility._applyTextStyleOption(style, sankeyPlotView._getDefinition()._getPlotAreaOption().textStyle);
      _OptionUtility._applyTextStyleOption(style, sankeyPlotView._getDefinition()._plotConfigOption.textStyle);
      _OptionUtility._applyTextStyleOption(style, textOption.textStyle);
      // Fill defaults to none before the fill layers, and the plot config option is not among the
      // fill or line layers.
      _StyleUtility._applyFill(style, _CssColor._none());
      _OptionUtility._applyFillStyleFromStyleOption(style, sankeyPlotView._getDefinition()._getDvConfigOption().style);
      _OptionUtility._applyFillStyleFromStyleOption(style, sankeyPlotView._getDefinition()._getPlotAreaOption().style);
      _OptionUtility._applyFillStyleFromStyleOption(style, textOption.style);
      _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());
      // The default stroke is the node's palette color, set before the line style layers from the
      // options.
      _StyleUtility._applyStroke(style, this._defaultStrokeColor(nodeView));
      _OptionUtility._applyLineStyleFromStyleOption(style, sankeyPlotView._getDefinition()._getDvConfigOption().style);
      _OptionUtility._applyLineStyleFromStyleOption(style, sankeyPlotView._getDefinition()._getPlotAreaOption().style);
      _OptionUtility._applyLineStyleFromStyleOption(style, textOption.style);
      return style;
    }

    protected IColor _defaultStrokeColor(TNodeView nodeView)
    {
      return nodeView._paletteColor;
    }
    /// <summary>
    /// Overflow is looked up in the opposite order from styling. The label option is checked first,
    /// then plot config, plot area and global config. The first set value wins, and Display is the
    /// final default.
    /// </summary>
    private TextOverflow _getActualTextOverflow(TNodeView nodeView, IPlotConfigTextOption textOption)
    {
      ISankeyPlotView sankeyPlotView = nodeView._getSankeyPlotView();
      TextOverflow? nullable1;
      if (textOption == null)
      {
        nullable1 = new TextOverflow?();
      }
      else
      {
        ITextStyleOption textStyle = textOption.textStyle;
        if (textStyle == null)
        {
          nullable1 = new TextOverflow?();
        }
        else
        {
          TextOverflow? overflow = textStyle.overflow;
          nullable1 = overflow.HasValue ? new TextOverflow?(overflow.GetValueOrDefault()) : new TextOverflow?();
        }
      }
      TextOverflow? textOverflow = nullable1;
      IPlotDefinition definition = sankeyPlotView._getDefinition();
      if (!textOverflow.HasValue)
      {
        IPlotConfigOption plotConfigOption = definition._plotConfigOption;
        if ((plotConfigOption != null ? plotConfigOption.textStyle : (ITextStyleOption) null) != null)
        {
          textOverflow = plotConfigOption.textStyle.overflow;
        }
      }
      if (!textOverflow.HasValue)
      {
        IDvConfigOption plotAreaOption = definition._getPlotAreaOption();
        if ((plotAreaOption != null ? plotAreaOption.textStyle : (ITextStyleOption) null) != null)
        {
          textOverflow = plotAreaOption.textStyle.overflow;
        }
      }
      if (!textOverflow.HasValue)
      {
        IDvConfigOption dvConfigOption = definition._getDvConfigOption();
        if ((dvConfigOption != null ? dvConfigOption.textStyle : (ITextStyleOption) null) != null)
        {
          textOverflow = dvConfigOption.textStyle.overflow;
        }
      }
      return _EnumExtension._toNonNullEnum<TextOverflow>(textOverflow, TextOverflow.Display);
    }

    private IPaddingOption _getPadding()
    {
      // Uniform padding of 0.6 on all four sides.
      double padding = 0.6;
      return (IPaddingOption) _PaddingUtility._buildPadding(new double?(padding), 
        new double?(padding), new double?(padding), new double?(padding));
    }

    private HAlign _getDefaultAlign()
    {
      return HAlign.Center;
    }

    private VAlign _getDefaultVAlign()
    {
      return VAlign.Middle;
    }

    /// <summary>
    /// Same precedence as overflow, from the label option to the global config, but with no
    /// default; null is passed on to the text view.
    /// </summary>
    private HAlign? _getNodeTextAlign(TNodeView nodeView, IPlotConfigTextOption textOption)
    {
      ISankeyPlotView sankeyPlotView = nodeView._getSankeyPlotView();
      HAlign? align;
      if (textOption == null)
      {
        align = new HAlign?();
      }
      else
      {
        ITextStyleOption textStyle = textOption.textStyle;
        if (textStyle == null)
        {
          align = new HAlign?();
        }
        else
        {
          align = textStyle.alignment;
        }
      }
      IPlotDefinition definition = sankeyPlotView._getDefinition();
      if (!align.HasValue)
      {
        IPlotConfigOption plotConfigOption = definition._plotConfigOption;
        if ((plotConfigOption != null ? plotConfigOption.textStyle : (ITextStyleOption) null) != null)
        {
          align = plotConfigOption.textStyle.alignment;
        }
      }
      if (!align.HasValue)
      {
        IDvConfigOption plotAreaOption = definition._getPlotAreaOption();
        if ((plotAreaOption != null ? plotAreaOption.textStyle : (ITextStyleOption) null) != null)
        {
          align = plotAreaOption.textStyle.alignment;
        }
      }
      if (!align.HasValue)
      {
        IDvConfigOption dvConfigOption = definition._getDvConfigOption();
        if ((dvConfigOption != null ? dvConfigOption.textStyle : (ITextStyleOption) null) != null)
        {
          align = dvConfigOption.textStyle.alignment;
        }
      }
      return align;
    }
  }
}
