/*
 * Places a rectangular annotation next to a chart point. It binds to a "pointAttachment" agent,
 * and during layout it reads that agent's attach info to fill an anchored transform info with a
 * connection point, rotation, scale and junction point. From that info it builds _matrix, which
 * rotates and scales the box about its centre and shifts it so the chosen junction lands on the
 * connection point. Before rendering, the matrix is rebuilt from the stored info and, if enabled,
 * a connecting line is drawn from the anchor point to the box border. Bounds and shape queries
 * also rebuild _matrix, and they return null until a layout has created it.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  public class _AnchoredPointAnnotation:_RectangleAnnotation,IBoxBounded,IQueryInterface
  {
    /// <summary>
    /// When true, a line from the anchor point to the box border may be drawn; the constructor
    /// starts it as false.
    /// </summary>
    bool _showConnectingLine;

    // @MODEL
    public bool showConnectingLine{
        get{ return _showConnectingLine;}
        set{ _showConnectingLine = value;}
    }

    /// <summary>
    /// Copy of the attach point taken during layout; the connecting line starts here and
    /// _hasConntectLine measures from it.
    /// </summary>
    protected IPoint _start;

    /// <summary>
    /// Point where the connecting line meets the box border, set only when a line is actually
    /// drawn.
    /// </summary>
    protected IPoint _end;

    public _AnchoredPointAnnotation(double? width = null,double? height = null,double? rotateAngle = null):base(width,height,rotateAngle)
    {
      _showConnectingLine = false;
    }

    /// <summary>
    /// Returns the midpoints of the top, left, right and bottom edges of the untransformed box, in
    /// that order, as candidate junction points.
    /// </summary>
    protected List<IPoint> _junctions()
    {
      IAnchoredTransformInfo junctions = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      double annotationWidth = junctions._getWidth();
      double annotationHeight = junctions._getHeight();
      double annotationLeft = junctions._getLeft();
      double annotationTop = junctions._getTop();
      return new List<IPoint> {
        DrawingFactory.buildPoint((annotationLeft + annotationWidth / 2.0),annotationTop),
        DrawingFactory.buildPoint(annotationLeft,(annotationTop + annotationHeight / 2.0)),
        DrawingFactory.buildPoint((annotationLeft + annotationWidth),(annotationTop + annotationHeight / 2.0)),
        DrawingFactory.buildPoint((annotationLeft + annotationWidth / 2.0),(annotationTop + annotationHeight))
      } ;
    }

    /// <summary>
    /// Transforms the four edge midpoints by the rotate-and-scale matrix and passes their
    /// coordinates, with the attach info's y direction, to _farthestPoint; the point it yields is
    /// the one pinned to the connection point.
    /// </summary>
    protected virtual IPoint _junction(_PointAttachInfo info,IMatrix matrix)
    {
      List<IPoint> _junctions = _MatrixUtility._transformPoints(matrix,this._junctions());
      List<double> xs = _junctions.map(a => a.x);
      List<double> ys = _junctions.map(a => a.y);
      IVector2d pp = _Vector2dUtility._farthestPoint(xs,ys,info.yDir);
      return DrawingFactory.buildPoint(pp._x,pp._y);
    }
    /** 尝试绑定到某个AttachmentAgent*/

    public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
    {
      // Returns null without binding when there is no manager or it has no "pointAttachment" agent
      // for this annotation; otherwise it binds and returns the agent.
      if(attachmentAgentManager != null)
      {
        var agent = attachmentAgentManager._queryAttachmentAgent("pointAttachment",this);
        if((agent) != null)
        {
          _bindAttachmentAgent(agent);
          return agent;
        }
      }
      return null;
    }
    /** 前期准备*/

    protected override void _beforeLayout(IRender render,IRenderContext context)
    {
      // Base preparation runs first, then the transform info's size is reset from width and
      // height, so each layout starts from the current size.
      base._beforeLayout(render,context);
      _initTransform(render);
    }
    /** 布局绘制主体*/

    protected override void _layoutAnnotation(IRender render,IAttachmentAgent agent,IRenderContext context)
    {
      // Only a point attachment agent supplies the needed info; any other agent, or a null info,
      // leaves the previous layout unchanged.
      if(agent is _PointAttachmentAgent)
      {
        _PointAttachInfo pointAttachInfo = ((agent as _PointAttachmentAgent)).pointAttachmentInfo(this);
        if((pointAttachInfo) != null)
        {
          this._layoutWithPointAttachInfo(pointAttachInfo);
        }
      }
    }

    protected virtual void _initTransform(IRender render)
    {
      IAnchoredTransformInfo info = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      info._setWidth(width);
      info._setHeight(height);
    }

    protected virtual bool _hasConntectLine()
    {
      if(_showConnectingLine)
      {
        // The squared distance between the connection point and _start must exceed 26, so the line
        // is drawn only when the two points are more than about 5.1 units apart.
        return _ShapeUtil.DisPointToPointSquare(((_getMatrixTransformInfo() as IAnchoredTransformInfo))._getConnectionPoint(),_start) > 13.0 * 2.0;
      }
      return false;
    }

    protected override IMatrixTransformInfo _createTransformInfo()
    {
      return new _AnchoredTransformInfo();
    }

    protected void _layoutWithPointAttachInfo(_PointAttachInfo info)
    {
      if((info) == null)
      {
        return;
      }
      bool flip = false;
      double angle = 0.0;
      var tempMatrix = new Matrix();
      IAnchoredTransformInfo transformInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      // _calcPos turns the attach point and offset directions into the connection point; a null
      // result aborts layout and leaves the connection point and _matrix as they were.
      IPoint point = this._calcPos(info.point,info.xOffsetDir,info.yOffsetDir);
      if ((point) == null)
      {
        return;
      }

      transformInfo._setConnectionPoint(point.x,point.y);
      // The base angle is the x direction's angle against the horizontal; relativeRotate adds to
      // it, while an explicit rotate replaces both.
      angle = info.xDir._angle(_Vector2dFactory._buildHorizontalVector());
      if(relativeRotate != null)
      {
        angle += relativeRotate.Value;
      }
      if(rotate != null)
      {
        angle = ((double)rotate);
      }
      // A negative cross product means the y direction is mirrored relative to x, which is
      // compensated by subtracting PI from the angle and negating the current x scale.
      if(info.yDir._cross(info.xDir) < 0.0)
      {
        flip = true;
        angle -= GrapeCity.DataVisualization.TypeScript.Math.PI;
      }
      transformInfo._setRotation(angle);
      if(flip)
      {
        transformInfo._setScaleX((transformInfo._getScaleX()*-1.0));
      }
      // _start takes the raw attach point, not the offset connection point, so the connecting line
      // runs from the data point itself.
      _start = info.point.clone();
      // Rotation is about the box centre, and the junction is found in this rotated and scaled
      // frame before any translation is added.
      tempMatrix.rotate(transformInfo._getRotation(),DrawingFactory.buildPoint((transformInfo._getLeft() + (transformInfo._getWidth() / 2.0)),(transformInfo._getTop() + (transformInfo._getHeight() / 2.0))));
      tempMatrix.scale(transformInfo._getScaleX(),transformInfo._getScaleY());
      IPoint _junction = this._junction(info,tempMatrix);
      transformInfo._setJunctionPoint(_junction.x,_junction.y);
      _matrix = new Matrix();
      // Translating by connection point minus junction point moves the transformed junction onto
      // the connection point; for example, connection (100,50) and junction (40,20) give an offset
      // of (60,30).
      _matrix.translate((transformInfo._getConnectionPoint().x - transformInfo._getJunctionPoint().x),(transformInfo._getConnectionPoint().y - transformInfo._getJunctionPoint().y));
      _matrix.transform(tempMatrix);
    }

    /// <summary>
    /// Rebuilds _matrix from the stored rotation, scale, connection and junction points without
    /// recomputing the junction; it does nothing while no connection point is set.
    /// </summary>
    protected void _layoutWithTransfromInfo(IMatrixTransformInfo info)
    {
      IPoint junctionPoint = default ;
      IAnchoredTransformInfo transformInfo = (info as IAnchoredTransformInfo);
      IPoint connectionPoint = transformInfo._getConnectionPoint();
      if((connectionPoint) != null)
      {
        Matrix tempMatrix = new Matrix();
        junctionPoint = transformInfo._getJunctionPoint();
        tempMatrix.rotate(transformInfo._getRotation(),DrawingFactory.buildPoint((transformInfo._getLeft() + (transformInfo._getWidth() / 2.0)),(transformInfo._getTop() + (transformInfo._getHeight() / 2.0))));
        tempMatrix.scale(info._getScaleX(),info._getScaleY());

        _matrix.reset();
        _matrix.translate((connectionPoint.x - junctionPoint.x),(connectionPoint.y - junctionPoint.y));
        _matrix.transform(tempMatrix);
      }
    }
    /** 布局绘制结束前的准备*/

    protected override void _beforeRender(IRender render,IRenderContext context)
    {
      base._beforeRender(render,context);
      if(_getMatrixTransformInfo() != null)
      {
        // Rebuilding first keeps _matrix in step with the transform info, because the connecting
        // line uses _matrix to find the box border.
        this._layoutWithTransfromInfo(_getMatrixTransformInfo());
        this._drawAnnotationConnectLine(render,context);
      }
    }

    void _drawAnnotationConnectLine(IRender render,IRenderContext context)
    {
      if((_getMatrixTransformInfo() as IAnchoredTransformInfo)._getConnectionPoint() == null || _hasConntectLine() == false)
      {
        return ;
      }
      double width = default ;
      double height = default ;
      double left = default ;
      double top = default ;
      var transformInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      width = transformInfo._getWidth();
      height = transformInfo._getHeight();
      left = transformInfo._getLeft();
      top = transformInfo._getTop();
      // Corners run top-left, top-right, bottom-right, bottom-left, so consecutive pairs, with the
      // index wrapping from the last back to the first, form the four box edges.
      List<IPoint> points = new List<IPoint> {
        DrawingFactory.buildPoint(left,top),
        DrawingFactory.buildPoint((left + width),top),
        DrawingFactory.buildPoint((left + width),(top + height)),
        DrawingFactory.buildPoint(left,(top + height))
      };
      points = _MatrixUtility._transformPoints(_matrix,points);
      var pointA = _MatrixUtility._transformPoint(_matrix,DrawingFactory.buildPoint((left + width / 2.0),(top + height / 2.0)));
      IPoint pointB = default ;
      // The first edge crossed by the segment from _start to the box centre gives the line's end,
      // so the line stops at the border; if no edge is crossed, as when _start lies inside the
      // box, nothing is drawn.
      for(int i = 0;i < points.Count;i += 1)
      {
        int nextIndex = (i + 1) % points.Count;
        pointB = _ShapeUtil.getSegmentsIntersection(points[i],points[nextIndex],_start,pointA);
        if((pointB) != null)
        {
          break;
        }
      }
      if((pointB) == null)
      {
        return ;
      }
      _end = pointB;
      render.beginTransform();
      _StyleUtility._applyStyle(render,_getConnectLineStyle());
      render.drawLine(_start.x,_start.y,_end.x,_end.y,null,null);
      render.restoreTransform();
    }

    /// <summary>
    /// Draws nothing here; subclasses supply the body, and the connecting line is drawn in
    /// _beforeRender instead.
    /// </summary>
    protected override void _renderAnnotation(IRender render,IRenderContext context)
    {
    }

    protected virtual IStyle _getConnectLineStyle()
    {
      return _StyleUtility._buildStrokeStyle(null,"0.5",6.0,null,null);
    }

    /// <summary>
    /// Returns the axis-aligned bounds of the four transformed corners, or null before layout has
    /// created _matrix.
    /// </summary>
    public IRectangle _getBoundingRectangle()
    {
      double width = default ;
      double height = default ;
      double left = default ;
      double top = default ;
      if((_matrix) == null)
      {
        return null;
      }
      IAnchoredTransformInfo transformInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      this._layoutWithTransfromInfo(transformInfo);
      width = transformInfo._getWidth();
      height = transformInfo._getHeight();
      left = transformInfo._getLeft();
      top = transformInfo._getTop();
      // A zero width or height collapses both to zero, so all corners map to one point; for
      // example, width 0 and height 10 give a 0×0 rectangle at the transformed top-left.
      if(width == 0.0 || height == 0.0)
      {
        width = height = 0.0;
      }
      var line = _MatrixUtility._transformCurve(_matrix,new List<double> {left,(left + width),left,(left + width)},new List<double> {top,top,(top + height),(top + height)});
      double minX = GrapeCity.DataVisualization.TypeScript.Math.min(line._xs.toArray());
      double minY = GrapeCity.DataVisualization.TypeScript.Math.min(line._ys.toArray());
      double w = GrapeCity.DataVisualization.TypeScript.Math.max(line._xs.toArray()) - minX;
      double h = GrapeCity.DataVisualization.TypeScript.Math.max(line._ys.toArray()) - minY;
      return DrawingFactory.buildRectangle(minX,minY,w,h);
    }

    /// <summary>
    /// Centres the shape on the transformed box centre, using the untransformed width and height
    /// with the stored rotation, so the scale is not applied to the size.
    /// </summary>
    public _RectangleShape _toShape()
    {
      double width = default ;
      double height = default ;
      double left = default ;
      double top = default ;
      if((_matrix) == null)
      {
        return null;
      }
      IAnchoredTransformInfo transformInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      this._layoutWithTransfromInfo(transformInfo);
      width = transformInfo._getWidth();
      height = transformInfo._getHeight();
      left = transformInfo._getLeft();
      top = transformInfo._getTop();
      if(width == 0.0 || height == 0.0)
      {
        width = height = 0.0;
      }
      var p = _MatrixUtility._transformPoint(_matrix,DrawingFactory.buildPoint((left + width / 2.0),(top + height / 2.0)));
      return new _RectangleShape(p.x,p.y,width,height,_getMatrixTransformInfo()._getRotation());
    }

    public override IQueryInterface queryInterface(string name)
    {
      // "IBoxBounded" is answered with a wrapper from _BoxBounded._pack; every other name goes to
      // the base.
      if(name == "IBoxBounded")
      {
        return _BoxBounded._pack(this);
      }
      return base.queryInterface(name);
    }
  }
}
