/*
 * An abstract annotation item view for a straight line between two coordinate values on a
 * cartesian plot. Each endpoint has two sources. The inner "start"/"end" property is parsed on
 * every read and wins when it parses. Otherwise the coordinate stored earlier through
 * _setStart/_setEnd is used. The point lists, the visibility test and the ILineOverlayItemModel
 * lookup all return nothing unless both endpoints resolve. Subclasses supply only the concrete
 * annotation object.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///图形类
///<para>Cartesian line annotation overlay item view located by coordinate values.</para>
///<para>笛卡尔线型标记(坐标数据)图形</para></summary>
public abstract class _CartesianLineCoordinateAnnotationOverlayItemView:_CartesianAnnotationOverlayItemView,ILineCoordinateValues,ILineOverlayItemModel
{public void _setStart(string? value) {var start=AnnotationLib.
_parseCoordinateValue(value);if(start!=null){this.
_startCoordinate=start;}}
/// <summary>
/// Like _setStart, a value that does not parse is ignored, so a bad string keeps the previous
/// endpoint instead of clearing it.
/// </summary>
public void _setEnd(string? value) {var end=AnnotationLib.
_parseCoordinateValue(value);if(end!=null){this.
_endCoordinate=end;}}
/// <summary>
/// Fallback endpoints for _start/_end, used only when the inner property is missing or does not
/// parse. They stay null until a setter receives a parsable value.
/// </summary>
private ICoordinateValue? _startCoordinate;
/// <summary>
/// Read by _end and then by end, _xs, _ys and _isVisible whenever the "end" inner property gives no
/// usable coordinate.
/// </summary>
private ICoordinateValue? _endCoordinate;
/// <summary>
///方法
///<para>获取起点数据</para></summary>
public ICoordinateValue? _start() {var startValue=this.
_innerProperty("start",null,false);if(startValue!=null){var cargo1=AnnotationLib.
_parseCoordinateValue(_AnyTypeUtility.
_toStringOrNull(startValue));if(cargo1!=null){return cargo1;}}return this._startCoordinate;}
/// <summary>
///方法
///<para>获取终点数据</para></summary>
public ICoordinateValue? _end() {var endValue=this.
_innerProperty("end",null,false);if(endValue!=null){var cargo2=AnnotationLib.
_parseCoordinateValue(_AnyTypeUtility.
_toStringOrNull(endValue));if(cargo2!=null){return cargo2;}}return this._endCoordinate;}
/// <summary>
///属性
///<para>起点数据</para></summary>
public string? start{get{var startValue=this._start();return startValue==null?null:startValue._toString();}}
/// <summary>
///属性
///<para>终点数据</para></summary>
public string? end{get{var endValue=this._end();return endValue==null?null:endValue._toString();}}
/// <summary>
/// The manager holds one cartesian line attachment agent over the group's cartesian group view and
/// is bound under the "Line" key. _getAttachmentAgentManager builds a new manager on each call, so
/// this binding uses its own instance.
/// </summary>
public _CartesianLineCoordinateAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView):base(overlayView,overlayGroupView){var positioner=this.
_getAttachmentAgentManager();this.
_bindAttachmentManager(positioner,"Line");}
/// <summary>
///方法
///<para>获取附件代理管理器</para></summary>
public _AttachmentAgentManager _getAttachmentAgentManager() {return new _AttachmentAgentManager(new _AttachmentAgent[]{new _CartesianCoordinateLineAttachmentAgent(this.
@_overlayGroupView._getCartesianGroupView())});}
/// <inheritdoc/>
public override List<double>? _xs() {if(this.
_start()!=null&&this.
_end()!=null)return new List<double>{this.
_start()!.x, this.
_end()!.x};return default;}
/// <inheritdoc/>
public override List<double>? _ys() {if(this.
_start()!=null&&this.
_end()!=null)return new List<double>{this.
_start()!.y, this.
_end()!.y};return default;}
/// <summary>
/// The hashed text ends with the owner's id and its current item-view count. For example, owner id
/// "a" with 2 items hashes "...-layout-a2", so the result depends on when it is computed.
/// </summary>
protected override string _createIdentityContent() {return _Utility.
_hashCode("_CartesianLineCoordinateAnnotationOverlayItemView-layout-"+this.
@_owner._id()+this.
@_owner._getAnnotationOverlayItemViews().Count.ToString());}
/// <inheritdoc/>
public override bool _isVisible() {var start=this.
_start();var end=this.
_end();if(start==null||end==null){return false;}if(this.
_isValueOutOfXAxisRange(start.x)&&this.
_isValueOutOfXAxisRange(end.x)){return false;}if(this.
_isValueOutOfYAxisRange(start.y)&&this.
_isValueOutOfYAxisRange(end.y)){return false;}return base._isVisible();}
/// <inheritdoc/>
public override IQueryInterface? queryInterface(string name) {if(name=="ILineOverlayItemModel"){if(this.
bindStateType=="render"){if(this.
_start()!=null&&this.
_end()!=null){return this;}}}return base.queryInterface(name);}}}
