/*
 * Draws one pie data label as a shape built from the label text, plus an optional polyline that
 * connects it to its slice. Its size and rectangle come from the shape, which lets the container
 * test labels for overlap. linePoints starts empty, is set through its public setter, and is drawn
 * as the connecting line.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
public class _RoundLayoutDataLabelForPieView<TOwnerView, TOption> : _BaseDataLabelView<TOwnerView, TOption>, IRoundLayoutDataLabelForPieView where TOwnerView : class, IBarRadialCartesianPointView where TOption : class, IRoundLayoutDataLabelForPieOption
{
public     List<IPoint> linePoints
{get; set; 
}       private readonly _RoundLayoutDataLabelForPieShape _shape; 
 public          _RoundLayoutDataLabelForPieView(
     TOwnerView pointView,
    IDataLabelContent content,
    TOption option,
    IStyle textStyle
) : base(pointView,content,option)
{linePoints=(List<IPoint>)new List<IPoint>();
this._shape = _RoundLayoutDataLabelForPieShape._from(this, content.text, textStyle, option.shape);
}
public  IPointView _getPointView          (
    
)
{return (IPointView)(object)this._owner;}

public  IBarRadialCartesianPointView _radialBarPointView          (
    
)
{return (IBarRadialCartesianPointView)(object)this._owner;}

public  void _refresh          (
     IRender render
)
{this._shape._refresh(render);
}
public  ISize _getSize          (
    
)
{return this._shape._getShapeSize();}

public  IRectangle _getRectangle          (
    
)
{return this._shape._getRectangle();}

 protected   override TextOverflow _textOverflow()
{return TextOverflow.Clip;}

 protected   override HAlign? _textAlignment()
{return null;}

 protected   override IStyle _createStyle()
{return _StyleUtility._buildStyle();}

 /// <summary>
 /// The point's own color is the fallback stroke for the connecting line.
 /// </summary>
 protected   override IColor _defaultStrokeColor()
{return this._owner._getPointColor();}

 protected   void _renderConnectingLine(
     IRender render,IRenderContext context
)
{if(this._option.connectingLineStyle == null)
{return;
}
render.beginTransform();
this._applyConnectingLineStyle(render);
// linePoints is split into parallel x and y lists for drawLines.
render.drawLines((List<double>)this.linePoints.map(a=>a.x), (List<double>)this.linePoints.map(a=>a.y));
render.restoreTransform();}

 protected   void _applyConnectingLineStyle(
     IRender render
)
{
IStyle style = default;
var option = this._option.connectingLineStyle;
if(option != null)
{
double? lineWidth=null;
// lineWidth is null here, and the option's line settings are then applied over the built style; an
// unset stroke falls back to the point color.
style = _StyleUtility._buildStyle(lineWidth);
_OptionUtility._applyLineStyleFromStyleOption(style, option);
if(style.stroke == null)
{style.stroke = this._defaultStrokeColor();
}
_StyleUtility._applyStyle(render, style);
}
}

 protected   override void _drawView(
     IRender render, 
    IRenderContext context
)
{
// The connecting line is drawn only when label text exists, and before the shape, so the shape is
// painted over it.
if(this.__text!= null)
{this._renderConnectingLine(render, context);
}
this._shape._draw(render);
}}}
