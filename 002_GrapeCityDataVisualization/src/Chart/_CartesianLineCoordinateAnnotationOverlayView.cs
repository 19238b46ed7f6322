/*
 * An overlay view that turns a line annotation definition into at most one line item view.
 * _buildOverlayItemViews stops without creating anything when the option's start or end is null.
 * Otherwise it creates an item for the first group view only, adds it to the item list and
 * returns. The item class follows _type(). Both option strings go through the item's
 * Excel-expression parser before being set as endpoints.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Cartesian line coordinate annotation overlay view.</para>
///<para>笛卡尔线型标记(坐标数据)视图</para></summary>
public class _CartesianLineCoordinateAnnotationOverlayView:_CartesianAnnotationOverlayView<ICartesianPlotView>
{public _CartesianLineCoordinateAnnotationOverlayView(ICartesianPlotView ownerView,ILineAnnotationDefinition definition):base(ownerView,definition){}
/// <summary>
/// Reads back the definition passed to the base constructor, which this class's constructor only
/// accepts as an ILineAnnotationDefinition.
/// </summary>
public ILineAnnotationDefinition _lineAnnotationOverlayDefinition() {return this.@_definition as ILineAnnotationDefinition;}
/// <summary>
/// Each endpoint is parsed as an Excel expression first. If the parsed result is not a valid
/// coordinate, _setStart/_setEnd leave that endpoint unset.
/// </summary>
protected ICartesianAnnotationOverlayItemView? _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView) {var annotationOverlayItemView=this.
_newOverlayItemView(this,overlayGroupView);if(annotationOverlayItemView!=null){annotationOverlayItemView._setStart(annotationOverlayItemView._parseExcelExpression(this.
_lineAnnotationOverlayDefinition()._getLineOverlayOption().start));annotationOverlayItemView._setEnd(annotationOverlayItemView._parseExcelExpression(this.
_lineAnnotationOverlayDefinition()._getLineOverlayOption().end));}return annotationOverlayItemView;}
/// <summary>
/// "Line" gives a line item view and "Gauge" gives a gauge item view. Any other type gives null,
/// and _createOverlayItemView then skips setting the endpoints.
/// </summary>
private _CartesianLineCoordinateAnnotationOverlayItemView? _newOverlayItemView(_CartesianLineCoordinateAnnotationOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView) {var type= overlayView.
_type();if(type=="Line")return new _CartesianLineCoordinateLineAnnotationOverlayItemView(overlayView,overlayGroupView);if(type=="Gauge")return new _CartesianLineCoordinateGaugeAnnotationOverlayItemView(overlayView,overlayGroupView);return default;}
/// <inheritdoc/>
public override void _buildOverlayItemViews() {base._buildOverlayItemViews();foreach(var overlayGroupView in this.
_getGroupViews())
{var option=this._lineAnnotationOverlayDefinition()._getLineOverlayOption();if(option.start==null)break;if(option.end==null)break;var annotationOverlayItemView=this.
_createOverlayItemView(overlayGroupView);this._getAnnotationOverlayItemViews().push(annotationOverlayItemView!);return;}}}}
