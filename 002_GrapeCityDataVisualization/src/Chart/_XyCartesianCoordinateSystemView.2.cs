/*
 * Lays out and draws the plot area of an XY Cartesian coordinate system. _layoutContent runs the
 * layout policy and may resize the view and lay out again. It then records a plot background
 * shape, refills the axes containers from axes that have a scale, and lays those containers out.
 * Next it handles gridlines against axis line positions and passes the plot rectangle to the base
 * class. _renderCartesianSystem draws the shape stored during layout, so layout must come first.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart{
  public class _XyCartesianCoordinateSystemView : _BaseCartesianCoordinateSystemView, IXyCartesianCoordinateSystemView{
    /// <summary>
    /// Created in _layoutContent when the plot area has a visible fill or a positive stroke width.
    /// It is drawn by _renderCartesianSystem only when it is non-null.
    /// </summary>
    private IRectangleGraphicsShape _plotBackgroundShape;

    /// <summary>
    /// Asks the view-size policy for new sizes from the current sizes and the layout's width and
    /// height. It writes both sizes and returns true only if either one differs. It returns false
    /// when no policy is found.
    /// </summary>
    private bool _tryChangeViewSize(IRectangle layout){
      var vss = this._getHorizontalViewSize();
      var vsv = this._getVerticalViewSize();
      var vs = _BuildInViewSizeBuilderCollection._defaultBuildInViewSizeBuilders()._viewSizePolicy(this._getLayoutView(), null, this._definition._pluginCollection);
      if(vs != null){
        var newH = vs.horizontalViewSize(vss, this._getLayoutView(), layout.width);
        var newV = vs.verticalViewSize(vsv, this._getLayoutView(), layout.height);
        if(newH != vss || newV!=vsv){
          this._setHorizontalViewSize(newH);
          this._setVerticalViewSize(newV);
          return true;
        }
      }
      return false;
    }
    
    public _XyCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition): base(ownerView, coordinateSystemDefinition){}
    
    protected override IScrollableContainerOwner _createScrollableContainerOwner(){
      return new _XyCartesianCoordinateSystemScrollableContainerOwner<IXyCartesianCoordinateSystemView>(this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
    }
    
    protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy(){
      return new _DefaultXyCartesianCoordinateSystemViewLayoutPolicy();
    }
    
    protected override void _layoutContent(
      IRender render,
      IRectangle rectangle,
      IRenderContext context
    ){
      var layoutPolicy = this._getLayoutPolicy();
      var plotRect = rectangle.clone();
      var coordinateSystemLayoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);
      var plotLogicRect = coordinateSystemLayoutResult._plotLogicRect;
      // A changed view size alters the plot rectangle, so the policy runs a second time. Only one
      // retry happens, and a size that would change again is not re-checked.
      if(this._tryChangeViewSize(plotLogicRect)){
        coordinateSystemLayoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);
        plotLogicRect = coordinateSystemLayoutResult._plotLogicRect;
      }
      if(plotLogicRect != null){
        var styleModel = this._plotAreaStyle();
        //plot shape
        if(!_ColorUtility._isTransparent(styleModel.fill) ||(styleModel.strokeWidth!=null && styleModel.strokeWidth > 0)){
          this._plotBackgroundShape = new _RectangleGraphicsShape(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotLogicRect.height, styleModel, null, null);
        }
      }
      if(coordinateSystemLayoutResult._plotRect != null){
        plotRect = coordinateSystemLayoutResult._plotRect;
      }
      var horizontalAxesView = this._horizontalAxesView();
      var verticalAxesView = this._verticalAxesView();
      // Clearing first stops axes from earlier layouts from piling up. Only axes whose scale model
      // has a scale are added back.
      horizontalAxesView._clear();
      verticalAxesView._clear();
      ArrayExtension.forEach(ArrayExtension.filter(this._getHorizontalAxisViews(), a=>a._scaleModel._hasScale()), i=>horizontalAxesView._add(i));
      ArrayExtension.forEach(ArrayExtension.filter(this._getVerticalAxisViews(), a=>a._scaleModel._hasScale()), i=>verticalAxesView._add(i));

      // When scrolling, the axes are sized to the plot area. Vertical axes extend upward by the
      // largest top margin of the line axes: a plot top of 50, height 200 and margin 8 gives top
      // 42 and height 208. Horizontal axes take the plot's left and width.
      if(this._canScroll()){
        var margin = 0.0;
        ArrayExtension.forEach(ArrayExtension.filter(this._getVerticalAxisViews(), a=>a._scaleModel._hasScale()), axis=>{
          if(axis is ILineAxisView){
            var axisView = axis as ILineAxisView;
            margin = TypeScript.Math.max(margin, axisView._getTopMargin());
          }
        });
        var verticalRectangle = rectangle.clone();
        var horizontalRectangle= rectangle.clone();
        verticalRectangle.height = plotRect.height + margin;
        verticalRectangle.top = plotRect.top - margin;
        verticalAxesView._layout(render, verticalRectangle, context);
        horizontalRectangle.width = plotRect.width;
        horizontalRectangle.left = plotRect.left;
        horizontalAxesView._layout(render, horizontalRectangle, context);
      }else{
        verticalAxesView._layout(render, rectangle.clone(), context);
        horizontalAxesView._layout(render, rectangle.clone(), context);
      }
      this._layoutGridLines(render);
      base._layoutContent(render, plotRect, context);
    }

    /// <summary>
    /// Starts from no fill and the default border stroke, then applies the innerPlotAreaStyle
    /// option on top, so that option overrides both defaults.
    /// </summary>
    private IStyle _plotAreaStyle(){
      var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
      _StyleUtility._applyFill(style, _CssColor._none());
      _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());
      _OptionUtility._applyStyleOption(style, this._getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);
      return style;
    }

    /// <summary>
    /// Collects the non-null axis line positions for each direction. It gives the vertical
    /// positions to the major and minor gridline views of every horizontal axis, and the horizontal
    /// positions to those of every vertical axis.
    /// </summary>
    private void _layoutGridLines(IRender render){
      var horizontalAxes = ArrayExtension.asArray<ILineAxisView>(this._getHorizontalAxisViews());
      var verticalAxes = ArrayExtension.asArray<ILineAxisView>(this._getVerticalAxisViews());
      var horizontalValue = new List<double>();
      var verticalValue = new List<double>();
      foreach(var ax in horizontalAxes){
        var v = ax._getAxisLinePosition(render);
        if(v != null){
          horizontalValue.Add(v.Value);
        }
      }
      foreach(var ax in verticalAxes){
        var v = ax._getAxisLinePosition(render);
        if(v != null){
          verticalValue.Add(v.Value);
        }
      }
      ArrayExtension.forEach(horizontalAxes, axis => {
        ArrayExtension.forEach(axis._majorGridLineViews(), gv=>gv._unvisualizeGridline(verticalValue));
        ArrayExtension.forEach(axis._minorGridLineViews(), gv=>gv._unvisualizeGridline(verticalValue));
      });
      ArrayExtension.forEach(verticalAxes, axis => {
        ArrayExtension.forEach(axis._majorGridLineViews(), gv=>gv._unvisualizeGridline(horizontalValue));
        ArrayExtension.forEach(axis._minorGridLineViews(), gv=>gv._unvisualizeGridline(horizontalValue));
      });
    }

    public override void _renderCartesianSystem(IRender render, IRenderContext context) {
      // The background is drawn only in the non-label pass, so label rendering does not repeat it.
      if(!context._renderLabel){
        if(this._plotBackgroundShape!=null){
          this._plotBackgroundShape._draw(render);
        }
      }
    }
    
    public virtual string _getLayoutType(){
      return "XY";
    }
    
    /// <summary>
    /// Calls the callback for each horizontal axis view in order. It stops before the next axis
    /// once a non-null context has _cancel set. Views that are not ILineAxisView arrive as null.
    /// </summary>
    public void _traverseHorizontalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext{
      foreach(var axisView in this._getHorizontalAxisViews()){
        if(context != null){
          if(context._cancel){
            return;
          }
        }
        callback(axisView as ILineAxisView, context);
      }
    }
    
    /// <summary>
    /// Works like the horizontal traversal, but over the vertical axis views.
    /// </summary>
    public void _traverseVerticalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext{
      foreach(var axisView in this._getVerticalAxisViews()){
        if(context != null){
          if(context._cancel){
            return;
          }
        }
        callback(axisView as ILineAxisView, context);
      }
    }
  }
}
