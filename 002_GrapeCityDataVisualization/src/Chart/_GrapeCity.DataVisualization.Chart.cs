/*
 * Lays out, draws, hit-tests, animates and builds tracker lines for one high-low-open-close point
 * drawn as a vertical stem with a left tick for open and a right tick for close. _layoutContent
 * maps the four values through the axis scale models into six pixel endpoints stored in the
 * private fields, then _refresh derives the bounding rectangle and the hit rectangles in __list0
 * from them. _drawShape, _contains, _hitTest, _shape, the adorner and tracker builders all read
 * those same endpoints, so layout must run before any of them. _runUpdateAnimation overwrites the
 * endpoints from two animation caches during transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.String;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Point view for HLOC series; it acts as its own graphics shape, so the drawing and animation
    /// members below work on this instance's endpoint fields.
    /// </summary>
    public class _HlocPointView
     : _StockPointView, IHlocPointView, IHlocGraphicsShape
    {
        public const double __padding = 10;

        /// <summary>
        /// Pixel endpoints set by _layoutContent or _runUpdateAnimation; each stays null when its
        /// value could not be mapped, and every consumer checks for null before use.
        /// </summary>
        private IPoint __highLowStart;
        private IPoint __highLowEnd;
        private IPoint __openStart;
        private IPoint __openEnd;
        private IPoint __closeStart;
        private IPoint __closeEnd;

        public _HlocPointView( ICartesianSeriesView  ownerView, IStockValuePointData  data, int  index, IPointStyleBuilder  pointStyleBuilder)
            :base(ownerView, data, index, pointStyleBuilder)
        {
        }
        
        /// <summary>
        /// Returns this instance, so _draw routes through _drawShape on the same object.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }
        
        public IReadOnlyPoint _getHighLowStart()
        {
            return this.__highLowStart;
        }
        
        public IReadOnlyPoint _getHighLowEnd()
        {
            return this.__highLowEnd;
        }
        
        public IReadOnlyPoint _getOpenStart()
        {
            return this.__openStart;
        }
        
        public IReadOnlyPoint _getOpenEnd()
        {
            return this.__openEnd;
        }
        
        public IReadOnlyPoint _getCloseStart()
        {
            return this.__closeStart;
        }
        
        public IReadOnlyPoint _getCloseEnd()
        {
            return this.__closeEnd;
        }
        


        /// <summary>
        /// Hit rectangles filled by _refresh in fixed slots: 0 high-low start, 1 open tick, 2 close
        /// tick, 3 high-low end, 4 the whole stem; a slot whose endpoints are missing is left null.
        /// </summary>
        private List<IRectangle> __list0;
        /// <summary>
        /// Computes the base style for the context, then lets the data point's external style
        /// modify it before it is returned.
        /// </summary>
        public IStyle  _getStyle(IRenderContext  context)
        {
 var  style = _calculateStyle(context); 
 _applyDataPointExternalStyle(style); 
 return style; 
        }
        
        /// <summary>
        /// The transform is saved first and restored at the end, so the style applied here does not
        /// leak into later drawing; the old style is cleared before the new one is applied.
        /// </summary>
        public void _drawShape(IRender  render, IRenderContext  context)
        {render.beginTransform(); 
 _StyleUtility._clearStyle(render); 
 _StyleUtility._applyStyle(render, _getStyle(context)); 
// Each of the three segments is drawn only when both of its endpoints exist, so a point with a
// missing open value still shows its stem and close tick.
if (this.__highLowStart != null && this.__highLowEnd != null) { 
render.drawLine( this.__highLowStart.x
 ,  this.__highLowStart.y
 ,  this.__highLowEnd.x
 ,  this.__highLowEnd.y
, null, null); 
} 
if (this.__openStart != null && this.__openEnd != null) { 
render.drawLine( this.__openStart.x
 ,  this.__openStart.y
 ,  this.__openEnd.x
 ,  this.__openEnd.y
, null, null); 
} 
if (this.__closeStart != null && this.__closeEnd != null) { 
render.drawLine( this.__closeStart.x
 ,  this.__closeStart.y
 ,  this.__closeEnd.x
 ,  this.__closeEnd.y
, null, null); 
} 

render.restoreTransform();}
        
        /// <summary>
        /// Snapshot of the current endpoints, used as the from or to side of a later
        /// _runUpdateAnimation.
        /// </summary>
        public IAnimationViewCache  _getCache()
        {
 return new _HlocPointAnimationViewCache(this); 
        }
        
        /// <summary>
        /// Sets each segment's endpoints from the from and to caches at the given scale; a segment
        /// is updated only when all four of its endpoints exist in both caches, otherwise it keeps
        /// its current points.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache  from, IAnimationViewCache  to, double  scale)
        { 
            // With a missing cache there is nothing to animate, so the current shape is kept.
            if (from == null || to == null) 
            { 
                return; 
            } 
 
            // Caches of any other type carry no HLOC endpoints, so they are ignored.
            if (!(from is IHlocPointAnimationViewCache fromHloc && 
                to is IHlocPointAnimationViewCache toHloc)) 
            { 
                return; 
            } 
 
 if (fromHloc._getHighLowStart() != null &&
 fromHloc._getHighLowEnd() != null &&
 toHloc._getHighLowStart() != null &&
 toHloc._getHighLowEnd() != null) {
this.__highLowStart = cc.b(fromHloc._getHighLowStart(), toHloc._getHighLowStart(),  scale); 
this.__highLowEnd = cc.b(fromHloc._getHighLowEnd(), toHloc._getHighLowEnd(),  scale); 
} 
 if (fromHloc._getOpenStart() != null &&
 fromHloc._getOpenEnd() != null &&
 toHloc._getOpenStart() != null &&
 toHloc._getOpenEnd() != null) {
this.__openStart = cc.b(fromHloc._getOpenStart(), toHloc._getOpenStart(),  scale); 
this.__openEnd = cc.b(fromHloc._getOpenEnd(), toHloc._getOpenEnd(),  scale); 
} 
 if (fromHloc._getCloseStart() != null &&
 fromHloc._getCloseEnd() != null &&
 toHloc._getCloseStart() != null &&
 toHloc._getCloseEnd() != null) {
this.__closeStart = cc.b(fromHloc._getCloseStart(), toHloc._getCloseStart(),  scale); 
this.__closeEnd = cc.b(fromHloc._getCloseEnd(), toHloc._getCloseEnd(),  scale); 
} 
 // Only the shape-changed notification runs here; the bounding rectangle and __list0 are rebuilt
 // by _refresh, which this method does not call.
 _afterShapeChanged();  
   } 



        
        /// <summary>
        /// Yields null when the plot view does not implement IHlocPlotView.
        /// </summary>
        protected IHlocPlotView _hlocPlotView()
        {
 return _getPlotView() as IHlocPlotView; 
        }
        
        public  override void  _draw(IRender  render, IRenderContext  context)
        {
 _getGraphicsShape()._drawShape(render, context); 

        }
        
        /// <summary>
        /// True when the point falls inside any non-null hit rectangle in __list0, including the
        /// whole-stem slot.
        /// </summary>
        public  override bool  _contains(IPoint  point)
        {
 foreach(var  rect in __list0) { 
if (rect != null && rect.contains(point)) { 
return true; 
} 
} 
 return false; 
        }
        
        /// <summary>
        /// Checks the hit rectangles in slot order and returns a result for the first one that
        /// contains the point; a miss in all of them falls back to the base hit test.
        /// </summary>
        public  override IHitTestResult  _hitTest(IPoint  point, int  currentZLevel, IPrediction<IHitTestResult>  prediction)
        {
 // A point on another z level is never hit, whatever its geometry.
 if (_zLevel != currentZLevel) { 
 return null; 
} 
 for(var  i = 0;i < __list0.Count;i+=1) { 
var  rect = ArrayExtension.get(__list0, i); 
if (rect != null && rect.contains(point)) { 
IHitTestResult  result; 
 // Slots 0 to 3 report "Color" as the hit part, and slot 4, the whole stem, reports null.
 result = new HitTestResult ( point
 , this
 , this
 , ElementType.DataPoint
 , ( i == 0 ? "Color": 
( i == 1 ? "Color": 
( i == 2 ? "Color": 
( i == 3 ? "Color": 
null)))));
  
// A supplied prediction can veto the hit; the result is then null and the base hit test is not
// consulted.
if (prediction != null && !prediction.predicate(result)) { 
 return null; 
} 
 return result; 
} 
} 
 return base._hitTest(point, currentZLevel, prediction); 

        }
        
        /// <summary>
        /// Returns up to four adorner points in this order: stem start, open tick start, close tick
        /// end, stem end; missing endpoints are skipped, not replaced.
        /// </summary>
        protected  override List<IPoint> _createAdornerLocations()
        { 
 List<IPoint> ret = new List<IPoint>();
if (_getHighLowStart() != null) { 
ret.Add(_DrawingUtility._buildPointFromReadOnlyPoint(_getHighLowStart())); 
} 
 if (_getOpenStart() != null) { 
ret.Add(_DrawingUtility._buildPointFromReadOnlyPoint(_getOpenStart())); 
} 
if (_getCloseEnd() != null) { 
ret.Add(_DrawingUtility._buildPointFromReadOnlyPoint(_getCloseEnd())); 
} 
if (_getHighLowEnd() != null) { 
ret.Add(_DrawingUtility._buildPointFromReadOnlyPoint(_getHighLowEnd())); 
} 
 
 return ret;
        }

        /// <summary>
        /// No label view is created when the point has no label content.
        /// </summary>
        public  override IDataLabelView _createDataLabelView(IPlotConfigTextOption  option)
        {
 var  labelContent = _dataLabel(); 
 if (labelContent != null) { 
 return new _HlocPointDataLabelView(this, labelContent, option); 
} 
  return null; 
        }
        
        /// <summary>
        /// Turns the data values into pixel endpoints: the bar's slot on the x axis gives left,
        /// right and center, and the four values on the y axis give the stem ends and tick heights.
        /// </summary>
        protected  override void  _layoutContent(IRender  render, IRenderContext  context)
        {
 base._layoutContent(render, context); 
 
 var  highValue = _data._getHigh();
 var  lowValue = _data._getLow();
 var  openValue = _data._getOpen();
 var  closeValue = _data._getClose();
 var  plotView = _hlocPlotView(); 
 // Without a known minimum distance between dimension values, a spacing of 1 is used so the bar
 // still has a width.
 var  delta = plotView._minDistanceInDimensionValues() ?? 1; 
 var  xAxisView = plotView._xAxisView();
 var  yAxisView = plotView._yAxisView();
 // A point with no x scale value gets no geometry and is not added to the plot's visual views.
 var  dimensionValue = _getCartesianGroupView()._getXScaleValue(this); 
 
 if (dimensionValue == null) { 
 return; 
} 
 // The slot is centered on the dimension value. Example: value 3, delta 1, bar width 0.6 gives
 // offsets 2.7 and 3.3; if these map to 100 and 130 pixels, the center is 115.
 var  offset = dimensionValue.Value - 0.5 * delta * plotView._barWidth();
 var  nextOffset = offset + delta * plotView._barWidth(); 
 var  startX = xAxisView._scaleModel._value(offset); 
 var  endX = xAxisView._scaleModel._value(nextOffset); 
// Layout stops if either slot edge cannot be mapped to a number, leaving all endpoints as they
// were.
if (!((startX != null && endX != null) &&
 (Functions.isNaN(startX) == false) &&
 (Functions.isNaN(endX) == false))) {
 return;
}
 double  left = startX.Value;
 double  right = endX.Value;
 double  centerX = (left + right) / 2;
 // Values the scale cannot map become NaN, so they drop out of the min and max below instead of
 // failing.
 var  h = yAxisView._scaleModel._value(highValue) ?? double.NaN; 
 var  l = yAxisView._scaleModel._value(lowValue) ?? double.NaN; 
 var  o = yAxisView._scaleModel._value(openValue) ?? double.NaN; 
 var  c = yAxisView._scaleModel._value(closeValue) ?? double.NaN; 
var  valuesArray = new List<double>(){h, l, o, c};
 // The stem spans the smallest and largest mapped pixel y among all four values, not only high and
 // low, so the stem always reaches both ticks.
 var  values = ArrayExtension.filter<double>(valuesArray, (a) => Functions.isNaN(a) == false); 
 var  min = values.Count > 0 ? Math.min(ArrayExtension.toArray<double>(values)) : double.NaN; 
 var  max = values.Count > 0 ? Math.max(ArrayExtension.toArray<double>(values)) : double.NaN; 
 
// With every value unmappable, min and max stay NaN and the stem endpoints are left unset.
if ((Functions.isNaN(centerX) == false) &&
 (Functions.isNaN(min) == false)) {
__highLowStart = DrawingFactory.buildPoint(centerX, min); 
} 
if ((Functions.isNaN(centerX) == false) &&
 (Functions.isNaN(max) == false)) {
__highLowEnd = DrawingFactory.buildPoint(centerX, max); 
} 
// The open tick runs from the left slot edge to the center. With the example above it spans 100 to
// 115 pixels at the open y.
if ((Functions.isNaN(centerX) == false) &&
 (Functions.isNaN(o) == false)) {
__openStart = DrawingFactory.buildPoint(centerX - Math.abs(right - left) / 2, o);
__openEnd = DrawingFactory.buildPoint(centerX, o); 
} 
// The close tick runs from the center to the right slot edge, 115 to 130 in the example.
if ((Functions.isNaN(centerX) == false) &&
 (Functions.isNaN(c) == false) &&
 (Functions.isNaN(right) == false) &&
 (Functions.isNaN(left) == false)) {
__closeStart = DrawingFactory.buildPoint(centerX, c);
__closeEnd = DrawingFactory.buildPoint(centerX + Math.abs(right - left) / 2, c); 
} 
 
// The shape-changed notification and _refresh must follow the endpoint updates, because _refresh
// derives the bounding rectangle and __list0 from them.
_afterShapeChanged(); 
_refresh(); 
 
 // Registers this point with the plot view as a visual view, only after its geometry is complete.
 ArrayExtension.push<IView>(plotView._visualViews, new IView[] { this }); 

        }
         
        /// <summary>
        /// Gathers tracker lines from every non-null tracker option in the plot config; with no
        /// options the list is empty.
        /// </summary>
        public  override List<ITracker> _tracker()
        {
 var  tracker = new List<ITracker>();
 List<ITrackerOption> temp = this._getDefinition()._plotConfigOption.trackers;
 Action<ITracker> execNextLevel = (a) =>{ 
ArrayExtension.push<ITracker>(tracker, new ITracker[] { a }); 
}; 
 if (temp == null || temp.Count == 0) { 
 return tracker; 
} 
foreach(var  option in temp) { 
if (option != null) { 
 var  trackerList = this._prepareToTracker(option);
if (trackerList != null && trackerList.Count > 0) { 
ArrayExtension.forEach<ITracker>(trackerList, execNextLevel);
} 
} 
} 
 return tracker; 

        }
        
        /// <summary>
        /// Trackers exist only when the x axis view is a line axis; ByX options yield up to four
        /// lines and ByY options one, and any other type gives null, which the caller skips.
        /// </summary>
        List<ITracker> _prepareToTracker(ITrackerOption  tOption)
        {
 if ((_getPlotView() as ICartesianPlotView)._xAxisView() is ILineAxisView) { 
if (tOption.type == TrackerType.ByXTracker) { 
 return _createTrackerByXTrackerOption(tOption); 
} 
if (tOption.type == TrackerType.ByYTracker) { 
 return new List<ITracker>
 {
_createTrackerByYTrackerOption(tOption)}
; 
} 
} 
 return null; 
        }
        
        /// <summary>
        /// Builds one tracker per available part (open, close, high, low), each with a rectangle
        /// that claims a vertical band of the bounding rectangle and a line across the plot through
        /// that part.
        /// </summary>
        List<ITracker> _createTrackerByXTrackerOption(ITrackerOption  tOption)
        {
 
 var  lineAxisView = (_getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView; 
 var  trackers = new List<ITracker>();
var  lowTrackerRect = ((IRectangle) null);
var  highTrackerRect = ((IRectangle) null);
var  openTrackerRect = ((IRectangle) null);
var  closeTrackerRect = ((IRectangle) null);
 var  highLowStart = _getHighLowStart();

 // When only one of open or close exists, its band is a default 5 pixels tall.
 double  offsetY; 
 double  beginTrackerY;
if (__openStart != null) { 
 offsetY = 5; 
 beginTrackerY = __openStart.y; 
if (__closeEnd != null) { 
// When both exist, the gap between the two tick heights is split evenly. Example: open y 40 and
// close y 60 give an open band from 40 to 50 and a close band from 50 to 60.
if (__closeEnd.y > __openStart.y) { 
 offsetY = Math.abs(__closeEnd.y - __openStart.y) / 2; 
} else { 
 // In the opposite case, close y 40 and open y 60, the open band starts halfway at 50 and the
 // close band starts at 40, each 10 pixels tall.
 beginTrackerY = __closeEnd.y + Math.abs(__closeEnd.y - __openStart.y) / 2; 
 offsetY = Math.abs(__closeEnd.y - __openStart.y) / 2; 
} 
} 
// The open band is the bounding rectangle's width, starting at the left end of the open tick.
openTrackerRect = DrawingFactory.buildRectangle(__openStart.x, beginTrackerY, _getRectangle().width, offsetY); 
IPoint  trackerRectFirstPoint; 
IPoint  trackerRectSecondPoint; 
// With swapped axes the tracker line is vertical at the band's right edge; otherwise it is
// horizontal at the open y, across the whole plot rectangle.
if (_isSwapedAxes()) { 
 double  rectRight = openTrackerRect.right;
 trackerRectFirstPoint = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().top);
 trackerRectSecondPoint = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().bottom);
} else { 
 double  top = __openStart.y;
 trackerRectFirstPoint = DrawingFactory.buildPoint(lineAxisView._plotRect().left, top);
 trackerRectSecondPoint = DrawingFactory.buildPoint(lineAxisView._plotRect().right, top);
} 
ArrayExtension.push<ITracker>(trackers, new ITracker[]
{
new _CartesianTrackLine(tOption, trackerRectFirstPoint, trackerRectSecondPoint, openTrackerRect)}
); 
} 
if (__closeEnd != null) { 
offsetY = 5; 
beginTrackerY = __closeEnd.y; 
if (__openStart != null) { 
if (__closeEnd.y > __openStart.y) { 
 // Depends on openTrackerRect having been built just above, since __openStart is not null on this
 // path.
 beginTrackerY = openTrackerRect.bottom; 
 offsetY = Math.abs(__closeEnd.y - __openStart.y) / 2; 
} else { 
 offsetY = Math.abs(__closeEnd.y - __openStart.y) / 2; 
} 
} 
 // The close band ends at the close tick's right end and is the bounding rectangle's width.
 closeTrackerRect = DrawingFactory.buildRectangle(__closeEnd.x - _getRectangle().width, beginTrackerY, _getRectangle().width, offsetY); 
IPoint  trackerRectFirstPoint; 
IPoint  trackerRectSecondPoint; 
if (_isSwapedAxes()) { 
 double  rectRight = closeTrackerRect.right;
 trackerRectFirstPoint = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().top);
 trackerRectSecondPoint = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().bottom);
} else { 
 double  closeEndY = __closeEnd.y;
 trackerRectFirstPoint = DrawingFactory.buildPoint(lineAxisView._plotRect().left, closeEndY);
 trackerRectSecondPoint = DrawingFactory.buildPoint(lineAxisView._plotRect().right, closeEndY);
} 
ArrayExtension.push<ITracker>(trackers, new ITracker[]
{
new _CartesianTrackLine(tOption, trackerRectFirstPoint, trackerRectSecondPoint, closeTrackerRect)}
); 
} 
// The high band reaches from 5 pixels before the stem start down to the top of the open or close
// band, whichever is higher, or to the vertical middle of the bounding rectangle when neither band
// exists.
if (highLowStart != null) { 
beginTrackerY = _getRectangle().top + _getRectangle().height / 2;
if (openTrackerRect != null || closeTrackerRect != null) { 
if (openTrackerRect != null && closeTrackerRect != null) { 
 beginTrackerY = Math.min(openTrackerRect.top, closeTrackerRect.top); 
} else { 
 beginTrackerY = openTrackerRect != null ? openTrackerRect.top : closeTrackerRect.top; 
} 
} 
 // Example: stem start y 20 and band top 40 give a band from 15 that is 25 pixels tall.
 double  height = Math.abs(highLowStart.y - 5 - beginTrackerY); 
 highTrackerRect = DrawingFactory.buildRectangle(_getRectangle().left, highLowStart.y - 5, _getRectangle().width, height); 
IPoint trackerRectFirstPoint1; 
IPoint trackerRectSecondPoint1; 
if (_isSwapedAxes()) { 
 double  rectRight = highTrackerRect.right;
 trackerRectFirstPoint1 = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().top);
 trackerRectSecondPoint1 = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().bottom);
} else { 
 double  highLowStartY = highLowStart.y;
 trackerRectFirstPoint1 = DrawingFactory.buildPoint(lineAxisView._plotRect().left, highLowStartY);
 trackerRectSecondPoint1 = DrawingFactory.buildPoint(lineAxisView._plotRect().right, highLowStartY);
} 
ArrayExtension.push<ITracker>(trackers, new ITracker[]
{
new _CartesianTrackLine(tOption, trackerRectFirstPoint1, trackerRectSecondPoint1, highTrackerRect)}
); 
} 
// The low band starts at the lower bottom of the open and close bands and runs to the bottom of
// the bounding rectangle.
if (__highLowEnd != null) { 
 double  End = _getRectangle().top + _getRectangle().height / 2; 
 double  BeginOpenCloseRects = (openTrackerRect == null ? 0 : openTrackerRect.bottom); 
 double  BeginCloseRects = (closeTrackerRect == null ? 0 : closeTrackerRect.bottom);
 double  Max = Math.max(BeginOpenCloseRects, BeginCloseRects); 
// A bottom of 0 means neither band exists, so the low band starts at the vertical middle of the
// bounding rectangle.
if (Max == 0) { 
Max = End; 
} 
 // Example: bounding top 10, height 100 and band bottom 60 give a low band 50 pixels tall, ending
 // at 110.
 double  heightTrackerRect = _getRectangle().height - Math.abs(_getRectangle().top - Max); 
 lowTrackerRect = DrawingFactory.buildRectangle(_getRectangle().left, Max, _getRectangle().width, heightTrackerRect);
IPoint trackerRectFirstPoint2;
IPoint trackerRectSecondPoint2;
if (_isSwapedAxes()) { 
 double  rectRight = lowTrackerRect.right;
 trackerRectFirstPoint2 = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().top);
 trackerRectSecondPoint2 = DrawingFactory.buildPoint(rectRight, lineAxisView._plotRect().bottom);
} else { 
 double  highLowEndY = __highLowEnd.y;
 trackerRectFirstPoint2 = DrawingFactory.buildPoint(lineAxisView._plotRect().left, highLowEndY);
 trackerRectSecondPoint2 = DrawingFactory.buildPoint(lineAxisView._plotRect().right, highLowEndY);
} 
ArrayExtension.push<ITracker>(trackers, new ITracker[]
{
new _CartesianTrackLine(tOption, trackerRectFirstPoint2, trackerRectSecondPoint2, lowTrackerRect)}
); 
} 
 
 return trackers; 
        }
        
        /// <summary>
        /// Builds a single tracker whose rectangle is a copy of the bounding rectangle, so changing
        /// it leaves the point's own rectangle untouched.
        /// </summary>
        ITracker _createTrackerByYTrackerOption(ITrackerOption  tOption)
        {
 
 var  lineAxisView = (_getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView; 
IRectangle  trackerRect;
 trackerRect = _getRectangle().clone(); 
IPoint  point1;
IPoint  point2;
// With swapped axes the rectangle grows 5 pixels upward with its bottom fixed, and the tracker
// line is horizontal through its vertical middle.
if (_isSwapedAxes()) { 
 trackerRect.height += 5.0;
 trackerRect.top -= 5.0;
 var trackerRectTop = trackerRect.top + trackerRect.height / 2;
 point1 = DrawingFactory.buildPoint(lineAxisView._plotRect().left, trackerRectTop);
 point2 = DrawingFactory.buildPoint(lineAxisView._plotRect().right, trackerRectTop);
} else { 
 // Otherwise the line is vertical: at the center by default, at the left edge when the position
 // matches _right, and at the right edge when it matches _left.
 var positionHorizontal = _horizontalTrackerPosition(); 
 var trackerRectLeft = trackerRect.left + trackerRect.width / 2;
if (positionHorizontal == _HorizontalContentAlignment._right.GetValueAsString()) { 
 trackerRectLeft = trackerRect.left;
} else {if (positionHorizontal == _HorizontalContentAlignment._left.GetValueAsString()) { 
 trackerRectLeft = trackerRect.left + trackerRect.width;
}} 
 point1 = DrawingFactory.buildPoint(trackerRectLeft, lineAxisView._plotRect().top);
 point2 = DrawingFactory.buildPoint(trackerRectLeft, lineAxisView._plotRect().bottom);
} 
 return new _CartesianTrackLine(tOption, point1, point2, trackerRect); 
        }

        /// <summary>
        /// Chooses one of three constant strings by which of open and close maps to a number on the
        /// vertical axis: only close, only open, or both or neither.
        /// </summary>
        private string _horizontalTrackerPosition()
        {
 var  openValue = _data._getOpen();
 var  axisView = (_getPlotView() as ICartesianPlotView)._verticalAxisView();
 var  closeValue = _data._getClose();
 double? openY = (openValue != null && !Functions.isNaN(openValue)) ? axisView._scaleModel._value(openValue) : double.NaN;
 double? closeY = (closeValue != null && !Functions.isNaN(closeValue)) ? axisView._scaleModel._value(closeValue) : double.NaN;
if (Functions.isNaN(openY) && !Functions.isNaN(closeY)) { 
 return "unreadable-1"; 
} 
if (Functions.isNaN(closeY) && !Functions.isNaN(openY)) { 
 return "unreadable-2"; 
} 
 return "unreadable-3"; 
        }

        /// <summary>
        /// Recomputes the bounding rectangle from the set endpoints and rebuilds every slot of
        /// __list0; the open and close slots use the new rectangle's width, so the rectangle is set
        /// first.
        /// </summary>
        public void _refresh()
        {
 var  xValues = new List<double?>
 {
 __highLowStart == null ? (double?)null : __highLowStart.x,
 __highLowEnd == null ? (double?)null : __highLowEnd.x,
 __openEnd == null ? (double?)null : __openEnd.x,
 __openStart == null ? (double?)null : __openStart.x,
 __closeEnd == null ? (double?)null : __closeEnd.x,
 __closeStart == null ? (double?)null : __closeStart.x
 };
 var  yValues = new List<double?>
 {
 __highLowStart == null ? (double?)null : __highLowStart.y,
 __highLowEnd == null ? (double?)null : __highLowEnd.y,
 __openEnd == null ? (double?)null : __openEnd.y,
 __openStart == null ? (double?)null : __openStart.y,
 __closeEnd == null ? (double?)null : __closeEnd.y,
 __closeStart == null ? (double?)null : __closeStart.y
 };
 // Null coordinates are dropped so unset endpoints do not affect the extents; with none left, the
 // previous rectangle is kept.
 xValues = ArrayExtension.filter<double?>(xValues, (a) => a.HasValue);
 yValues = ArrayExtension.filter<double?>(yValues, (a) => a.HasValue);
if (xValues.Count > 0 && yValues.Count > 0) { 
 double  left = Math.min(ArrayExtension.toArray<double?>(xValues));
 double  top = Math.min(ArrayExtension.toArray<double?>(yValues));
 double  bottom = Math.max(ArrayExtension.toArray<double?>(yValues));
 double  right = Math.max(ArrayExtension.toArray<double?>(xValues));
 _setRectangle(DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
} 
 // A new list each time, so hit rectangles from an earlier layout never survive.
 __list0 = new List<IRectangle>();
 var  highLowStart = _getHighLowStart();
if (highLowStart != null) { 
 // Slot 0 is a 10 by 10 square centered on the stem start.
 var  highLowStartRect = DrawingFactory.buildRectangle(highLowStart.x - 5, highLowStart.y - 5, 10, 10);
 _Utility._assignValueToArray<IRectangle>(__list0, 0, highLowStartRect, null);
} 
if (__openStart != null) { 
 // Slot 1 starts at the open tick's left end, is 10 tall around its y and half the bounding width
 // wide. Example: x 100 and width 30 give 100 to 115.
 var  openRect = DrawingFactory.buildRectangle(__openStart.x, __openStart.y - 5, _getRectangle().width / 2, 10);
 _Utility._assignValueToArray<IRectangle>(__list0, 1, openRect, null);
} 
if (__closeEnd != null) { 
 // Slot 2 mirrors slot 1, ending at the close tick's right end.
 var  closeRect = DrawingFactory.buildRectangle(__closeEnd.x - _getRectangle().width / 2, __closeEnd.y - 5, _getRectangle().width / 2, 10);
 _Utility._assignValueToArray<IRectangle>(__list0, 2, closeRect, null);
} 
if (__highLowEnd != null) { 
 var  highLowEndRect = DrawingFactory.buildRectangle(__highLowEnd.x - 5, __highLowEnd.y - 5, 10, 10);
 _Utility._assignValueToArray<IRectangle>(__list0, 3, highLowEndRect, null);
} 
if (__highLowStart != null && __highLowEnd != null) { 
 // Slot 4 covers the whole stem with 5 pixels of padding at each end; its height assumes the stem
 // end lies below the start, which holds after layout because the start takes the smaller y.
 var  highLowRect = DrawingFactory.buildRectangle(__highLowStart.x - 5, __highLowStart.y - 5, 10, __highLowEnd.y - __highLowStart.y + 10);
 _Utility._assignValueToArray<IRectangle>(__list0, 4, highLowRect, null);
} 
        }

        /// <summary>
        /// Returns a rectangle shape centered on the extents of all set endpoints, with zero
        /// rotation; null endpoints are skipped.
        /// </summary>
        public  override IShape _shape()
        {
 var  points = new List<IReadOnlyPoint>();
 points.Add(_getHighLowStart());
 points.Add(_getHighLowEnd());
 points.Add(_getOpenStart());
 points.Add(_getOpenEnd());
 points.Add(_getCloseStart());
 points.Add(_getCloseEnd());
 // The extents start at the opposite infinities so the first real point replaces them; if no point
 // is set they stay infinite.
 double  left = double.PositiveInfinity;
 double  right = double.NegativeInfinity;
 double  top = double.PositiveInfinity;
 double  bottom = double.NegativeInfinity;
foreach(var  point in points) { 
if (point == null) { 
continue; 
} 
 left = Math.min(point.x, left);
 right = Math.max(point.x, right);
 top = Math.min(point.y, top);
 bottom = Math.max(point.y, bottom);
} 
 return new _RectangleShape((left + right) / 2, (top + bottom) / 2, right - left, bottom - top, 0);
        }

        /// <summary>
        /// One specific name yields this view's drawable pipeline; every other name is passed to
        /// the base class.
        /// </summary>
        public  override IQueryInterface queryInterface(string  name)
        {
if (name == "unreadable-4") { 
 return _drawablePipeline; 
} 
 return base.queryInterface(name);
        }
        
    }
    
} 
