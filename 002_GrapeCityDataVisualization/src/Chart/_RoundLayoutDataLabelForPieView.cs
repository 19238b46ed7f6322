/*
 * Data label view for a radial bar point in a pie layout. It hands measuring, sizing, placement
 * and drawing to a _RoundLayoutDataLabelForPieShape built in the constructor. When the label has
 * text and the option has a connecting-line style, it first draws a polyline through linePoints.
 * That list starts empty and is filled by whatever assigns the property.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
  public class _RoundLayoutDataLabelForPieView<TOwnerView, TOption> :
    _BaseDataLabelView<TOwnerView, TOption>,
    IDataPointLabelView,
    IView,
    IQueryInterface,
    IModelView,
    IViewWithHitTest,
    IViewModel,
    IModel,
    IDataLabelView,
    IOverlapLabelView,
    ILabelView,
    IRoundLayoutDataLabelForPieView
    where TOption : class, IRoundLayoutDataLabelForPieOption
    where TOwnerView : class, IBarRadialCartesianPointView
  {

    public _RoundLayoutDataLabelForPieView(
      TOwnerView pointView,
      IDataLabelContent content,
      TOption option,
      IStyle textStyle) : base(pointView, content, option)
    {
      linePoints = new List<IPoint>();
      // Passes this view so the shape can reach the point view for its image provider and styles.
      // The option must not be null, because option.shape is read here.
      _shape = _RoundLayoutDataLabelForPieShape._from(this, content.text, textStyle, option.shape);
    }

    private List<IPoint> _linePoints;

    public List<IPoint> linePoints
    {
      get
      {
        return _linePoints;
      }
      set
      {
        _linePoints = value;
      }
    }

    private readonly _RoundLayoutDataLabelForPieShape _shape;

    public IPointView _getPointView()
    {
      // Both accessors cast the same owner, which the type constraint already makes a radial bar
      // point view.
      return (IPointView)_owner;
    }

    public IBarRadialCartesianPointView _radialBarPointView()
    {
      return (IBarRadialCartesianPointView)_owner;
    }

    public void _refresh(IRender render)
    {
      _shape._refresh(render);
    }

    public ISize _getSize()
    {
      return _shape._getShapeSize();
    }

    public IRectangle _getRectangle()
    {
      return _shape._getRectangle();
    }

    /// <summary>
    /// These overrides set clipping, no horizontal alignment and an empty style.
    /// </summary>
    protected override TextOverflow _textOverflow()
    {
      return TextOverflow.Clip;
    }

    protected override HAlign? _textAlignment()
    {
      return null;
    }

    protected override IStyle _createStyle()
    {
      return _StyleUtility._buildStyle(null, null, null, null, null, null, null);
    }

    protected override IColor _defaultStrokeColor()
    {
      // The owner's point color is the fallback stroke for the connecting line.
      return _owner._getPointColor();
    }

    protected void _renderConnectingLine(IRender render, IRenderContext context)
    {
      if (__option.connectingLineStyle == null)
      {
        return;
      }

      render.beginTransform();
      _applyConnectingLineStyle(render);
      // The x and y lists are mapped from the same points, so their entries stay paired in order.
      render.drawLines(linePoints.map(point => point.x), linePoints.map(point => point.y));
      render.restoreTransform();
    }

    protected void _applyConnectingLineStyle(IRender render)
    {
      IStyleOption connectingLineStyle = __option.connectingLineStyle;
      if (connectingLineStyle != null)
      {
        IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
        _OptionUtility
          ._applyLineStyleFromStyleOption(style, connectingLineStyle);

        // The point color is used only when the connecting-line style sets no stroke.
        if (style.stroke == null)
        {
          style.stroke = _defaultStrokeColor();
        }

        _StyleUtility._applyStyle(render, style);
      }
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
      // The connecting line needs non-null text. The shape is drawn in every case, but it skips
      // itself when its text is empty.
      if (__text != null)
      {
        _renderConnectingLine(render, context);
      }

      _shape._draw(render);
    }
  }
}
