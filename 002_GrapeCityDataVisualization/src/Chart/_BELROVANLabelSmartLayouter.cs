/*
 * Moves overlapping data labels apart with a small force simulation. It also hides labels that
 * leave the plot area or, once motion has stopped, cover visible axis labels. _init must run
 * first: it wraps the labels, records their start positions and collects the visible point shapes.
 * _layout starts _loop once per view-size change, either synchronously or by requesting an
 * animation frame with this object as the callback, and each _layout call re-evaluates visibility
 * and redraws. When _loop finishes, it sets a flag that the next _layout consumes to run the
 * axis-label test.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
	public partial class _BELROVANLabelSmartLayouter: IGCESLineSmartLayouter,IIFrameCallBack{
		private readonly IPlotView  _plotView;
		private List<_SmartLabelPack>  _smartLabels;
		/// <summary>
		/// Start positions captured by _init, index-aligned with _smartLabels; _step pulls toward
		/// them and ___initPointPositon compares against them.
		/// </summary>
		private List<IPoint>  _labelInitPos;
		private readonly IGCESDataLabelOption  _option  = null;
		private IRectangle  _plotAreaBounds;
		/// <summary>
		/// Null makes the first _layout after _init count as a bounds change and start the loop.
		/// </summary>
		private IRectangle  _lastViewBounds  = null;
		/// <summary>
		/// Captured once in _init, so later _layout calls reuse the point shapes from that moment.
		/// </summary>
		private List<IShape>  _seriesShapes  = new List<IShape>();
		private double  _totalTime;
		/// <summary>
		/// Set by ___initialize when the loop finishes and cleared by the next _layout, so the
		/// axis-label check runs on exactly one layout pass per finished loop.
		/// </summary>
		private bool  _velocityComplete;
		/// <summary>
		/// True while a loop is running or a frame is pending, so repeated bounds changes don't
		/// start a second loop.
		/// </summary>
		private bool  _futureEnter;
		/// <summary>
		/// Holds Date.now() from the first bounds change after _init; later changes keep the
		/// earlier stamp.
		/// </summary>
		private double?  _inTransition  = null;
		public _BELROVANLabelSmartLayouter(IPlotView plotView,IGCESDataLabelOption option) {
			this._plotView  =  plotView;
			this._option  =  option;
			this._totalTime  =  0;
			this._velocityComplete  =  false;
			this._futureEnter  =  false;
		}
		/// <summary>
		/// Must be called before _layout or _loop, since those read _smartLabels, _labelInitPos and
		/// _plotAreaBounds set here.
		/// </summary>
		public void _init(List<_BELROVANDataLabelFrame> labels,IRenderContext context) {
			this._smartLabels  =  ArrayExtension.map<_SmartLabelPack,_BELROVANDataLabelFrame>(labels,l=>new _SmartLabelPack(l));
			this._labelInitPos  =  ArrayExtension.map<IPoint,_SmartLabelPack>(this._smartLabels,l=>l.position());
			this._inTransition  =  null;
			this._seriesShapes  =  this.___getAllPointSeriesShapes(this._plotView);
			this._velocityComplete  =  false;
			this._plotAreaBounds  =  context._innerPlotAreaRect;
			// Resetting the frame count matters: _layout doesn't reset it, so once it reaches
			// _maxFrames every later loop stops after a single step until _init runs again.
			this._totalTime  =  0;
			this._lastViewBounds  =  null;
		}
		public void _layout(ICallback draw,IRenderContext context) {
			IRectangle  viewBounds;
			var  plotView  =  this._plotView;
			if(this._lastViewBounds==null||!this._lastViewBounds.equalsWith(plotView._rectangle())) {
				// Only the first change since _init is stamped; the null check keeps the earlier
				// value.
				if(this._inTransition==null) {
					this._inTransition  =  Date.now();
				}
				this._lastViewBounds  =  plotView._rectangle();
				if(!this._futureEnter) {
					this._futureEnter  =  true;
					var  dvView  =  plotView._getLayoutView()._getPlotAreaView()._getDvView();
					var  control  =  _DvViewUtility._control(dvView);
					var  callbacks  =  di._getAnimationFramesCaller(dvView);
					// Without a frame caller or control, _loop runs the whole simulation before
					// this method continues.
					if(callbacks==null||control==null) {
						this._loop();
					} else {
						callbacks.requestAnimationFrame(this,control);
					}
				}
			}
			var  hasStopped  =  false;
			// The flag is consumed here, so hasStopped is true only for the first layout after a
			// loop completes.
			if(this._velocityComplete) {
				this._velocityComplete  =  false;
				hasStopped  =  true;
			}
			viewBounds  =  this._plotAreaBounds;
			foreach(var  label in this._smartLabels) {//检测是否文本框重叠
				label.hidden  =  false;
				if(!label.visible) {
					label.hidden  =  true;
					continue;
				}
				var  rect  =  label.shape();
				if(rect==null)
					continue;
				var  hidden  =  false;
				var  current  =  label.box();
				// Edges are tested in order; the first one outside _plotAreaBounds hides the label
				// and skips the axis-label test.
				if(current.right>viewBounds.right) {
					hidden  =  true;
				} else if(current.left<viewBounds.left) {
					hidden  =  true;
				} else if(current.bottom>viewBounds.bottom) {
					hidden  =  true;
				} else if(current.top<viewBounds.top) {
					hidden  =  true;
				} else {
					if(hasStopped) {
						// Despite the name, this returns the rotated rectangles of visible axis
						// labels; a label touching any of them is hidden.
						var  seriesShapes  =  this.___getSeriesShapes(plotView);
						foreach(var  shape in seriesShapes) {
							if(_ShapeUtil._whetherIntersect(shape,rect)) {
								hidden  =  true;
								break;
							}
						}
					}
				}
				label.hidden  =  hidden;
			}
			foreach(var  label in this._smartLabels) {
				label.update();
			}
			draw();
		}
		private List<_RectangleShape> ___getSeriesShapes(IPlotView plotView) {
			List<_RectangleShape>  shapes;
			var  coordinateSystemView  =  plotView._coordinateSystemView();
			shapes  =  new List<_RectangleShape>();
			// Coordinate systems without axis traversal yield an empty list, so no label is hidden
			// by axis overlap.
			if(coordinateSystemView is IWithAxisViewTraversal) {
				(coordinateSystemView as IWithAxisViewTraversal)._traverseAxisView<ITraverseContext>((axis,axisContext)=>{
					// Only visible axes whose position is not None can hide labels.
					if(!axis._isVisible()||axis._position()==GrapeCity.DataVisualization.Options.AxisPosition.None) {
						return;
					}
					(axis as IWithLabelViewTraversal)._traverseLabelView<ITraverseContext>((labelView,labelContext)=>{
						if(labelView._isVisible()) {
							if(labelView is IAxisLabelView) {
								shapes.push((_RectangleShape)(labelView as IAxisLabelView)._getRotatedRectangle());
							}
						}
					},null);
				},null);
			}
			return shapes;
		}
		private void ___initialize() {
			this._velocityComplete  =  true;
		}
		/// <summary>
		/// Returns false, so _step's early exit depends only on _smartLabels being null.
		/// </summary>
		private bool ___whetherVisable() {
			return false;
		}
		private void ___initPointPositon(List<_SmartLabelPack> xlabel) {
			// Only Auto mode is touched; other modes keep whatever showConnectingLine the labels
			// already had.
			if(this._option.connectingLineType==GrapeCity.DataVisualization.Options.ConnectingLineType.Auto) {
				for(var  i=0;i<xlabel.Count;i+=1) {
					xlabel[i].label.showConnectingLine  =  false;
					var  position  =  xlabel[i].position();
					if(position!=null) {
						// A label gets a connecting line only if it ended somewhere other than its
						// start; a null position leaves the line off.
						if(!position.equalsWith(this._labelInitPos[i])) {
							xlabel[i].label.showConnectingLine  =  true;
						}
					}
				}
			}
		}
		private bool ___carryOut(_SmartLabelPack a) {
			// Settled when speed drops below 0.2; e.g. velocity (0.1, 0.1) has magnitude about
			// 0.14 and counts as settled.
			return a.velocity._magnitude()<this._velocityUnLock;
		}
		private bool ___whetherMovable(_SmartLabelPack a) {
			// Inside labels always move; other labels move only when both x and y placement are
			// Center.
			if(a.label.option.position==GrapeCity.DataVisualization.Options.BELROVANPosition.Inside) {
				return true;
			}
			if(a.label.option.xPlacement==GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center) {
				return a.label.option.yPlacement==GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center;
			}
			return false;
		}
		private List<IPoint> ___getVertices(_RectangleShape rect) {
			var  leftTop  =  rect.leftTop;
			var  rightTop  =  rect.rightTop;
			var  rightBottom  =  rect.rightBottom;
			var  leftBottom  =  rect.leftBottom;
			// Returns eight points clockwise from leftTop, alternating corners and edge midpoints;
			// e.g. leftTop (0,0) and rightTop (10,0) give a midpoint of (5,0).
			return new List<IPoint>{leftTop, DrawingFactory.buildPoint((leftTop.x+rightTop.x)/2,(leftTop.y+rightTop.y)/2), rightTop, DrawingFactory.buildPoint((rightTop.x+rightBottom.x)/2,(rightTop.y+rightBottom.y)/2), rightBottom, DrawingFactory.buildPoint((rightBottom.x+leftBottom.x)/2,(rightBottom.y+leftBottom.y)/2), leftBottom, DrawingFactory.buildPoint((leftTop.x+leftBottom.x)/2,(leftTop.y+leftBottom.y)/2)};
		}
		private List<IShape> ___getAllPointSeriesShapes(IPlotView plotView) {
			List<IShape>  shapes;
			shapes  =  new List<IShape>();
			plotView._traversePointView<ITraverseContext>((point,context)=>{
				if(!point._isVisible()) {
					return;
				}
				var  shape  =  point._shape();
				if(shape!=null) {
					shapes.push(shape);
				}
			},null);
			return shapes;
		}
		private void ___loop() {
			this._loop();
		}
		/// <summary>
		/// Runs the layout frame by frame: each movable label is pushed away from the labels and data points it
		/// overlaps and pulled back toward where it started. When every label has settled (or after a bounded
		/// number of frames) the connecting lines are updated and the axis-label check is asked for.
		/// </summary>
		public void _loop() {
			while(true) {
				// In synchronous mode the while loop repeats _step until it returns true, which
				// the _maxFrames cap guarantees.
				if(this._step()) {
					this.___initPointPositon(this._smartLabels);
					// Setting the flag before clearing _futureEnter lets the next _layout both
					// apply the axis-label test and accept a new loop.
					this.___initialize();
					this._futureEnter  =  false;
					return;
				}
				var  dvView  =  this._plotView._getLayoutView()._getPlotAreaView()._getDvView();
				var  control  =  _DvViewUtility._control(dvView);
				var  callbacks  =  di._getAnimationFramesCaller(dvView);
				if(callbacks!=null&&control!=null) {
					callbacks.requestAnimationFrame(this,control);
					return;
				}
			}
		}
		/// <summary>
		/// Caps the simulation at 300 steps even if labels keep oscillating.
		/// </summary>
		private const double  _maxFrames  =  300;
		/// <summary>
		/// Moves the labels one frame; true when the layout is finished.
		/// </summary>
		private bool _step() {
			// Returning true with no labels lets _loop finish immediately.
			if(this._smartLabels==null||this.___whetherVisable()) {
				return true;
			}
			this._totalTime  +=  1;
			var  settled  =  true;
			for(var  index=0;index<this._smartLabels.Count;index+=1) {
				var  pack  =  this._smartLabels[index];
				if(!pack.visible||!this.___whetherMovable(pack)||pack.shape()==null) {
					continue;
				}
				var  box  =  pack.box();
				var  centerX  =  box.left+box.width/2.0;
				var  centerY  =  box.top+box.height/2.0;
				// Pull back toward the original place.
				var  position  =  pack.position();
				var  origin  =  this._labelInitPos[index];
				double  forceX  =  0;
				double  forceY  =  0;
				if(position!=null&&origin!=null) {
					// Spring of 5% of the offset; e.g. origin (100,50) and position (120,50) give
					// forceX = -1.
					forceX  =  (origin.x-position.x)*0.05;
					forceY  =  (origin.y-position.y)*0.05;
				}
				// Push away from the other labels it overlaps.
				for(var  other=0;other<this._smartLabels.Count;other+=1) {
					var  otherPack  =  this._smartLabels[other];
					if(other==index||!otherPack.visible||otherPack.shape()==null) {
						continue;
					}
					if(_ShapeUtil._whetherIntersect(otherPack.shape(),pack.shape())) {
						var  otherBox  =  otherPack.box();
						this._addRepulsion(centerX,centerY,otherBox.left+otherBox.width/2.0,otherBox.top+otherBox.height/2.0,ref forceX,ref forceY);
					}
				}
				// Push away from the data points it covers.
				foreach(var  pointShape in this._seriesShapes) {
					if(_ShapeUtil._whetherIntersect(pointShape,pack.shape())) {
						// Only rectangle point shapes contribute a push; other shape types are
						// detected as overlapping but add no force.
						var  pointBox  =  (pointShape as _RectangleShape)?.getBoundRectangle();
						if(pointBox!=null) {
							this._addRepulsion(centerX,centerY,pointBox.left+pointBox.width/2.0,pointBox.top+pointBox.height/2.0,ref forceX,ref forceY);
						}
					}
				}
				// Damped motion.
				var  velocity  =  pack.velocity._add(_Vector2dFactory._buildVector(forceX,forceY))._scalar(0.5);
				pack.velocity  =  velocity;
				pack.translate(velocity._x,velocity._y);
				if(!this.___carryOut(pack)) {
					settled  =  false;
				}
			}
			foreach(var  pack in this._smartLabels) {
				pack.update();
			}
			// Finished when every moved label is slow enough, or after _maxFrames steps.
			return settled||this._totalTime>=_maxFrames;
		}
		/// <summary>
		/// Adds a unit vector pointing from (fromX,fromY) to (x,y). For example, (10,10) pushed
		/// from (7,6) gives dx 3, dy 4, distance 5, adding (0.6, 0.8).
		/// </summary>
		private void _addRepulsion(double x,double y,double fromX,double fromY,ref double forceX,ref double forceY) {
			var  dx  =  x-fromX;
			var  dy  =  y-fromY;
			var  distance  =  System.Math.Sqrt(dx*dx+dy*dy);
			if(distance<1e-6) {
				// Same centre: move up, away from the point below.
				forceY  -=  1;
				return;
			}
			forceX  +=  dx/distance;
			forceY  +=  dy/distance;
		}
		private double  _velocityUnLock  =  0.2;
	}
}
