/*
 * Draws a rectangle annotation whose laid-out box is enlarged by the stroke width, so the stroked
 * outline fits inside the box. Rendering and hit testing both use the rectangle inset by half the
 * stroke, and both are skipped when there is no connection point or either size is zero.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  public class _AnchoredPointRectangleAnnotation:_AnchoredPointAnnotation
  {
    public _AnchoredPointRectangleAnnotation(double? width = null,double? height = null,double? rotateAngle = null):base(width,height,rotateAngle)
    {
    }

    protected virtual double _strokeWidth()
    {
      // A null stroke width counts as zero, leaving the box at its plain size.
      var strokeWidth = _annotationStyle().strokeWidth;
      if(strokeWidth != null)
      {
        return (double)strokeWidth;
      }
      return 0.0;
    }

    protected override void _initTransform(IRender render)
    {
      IAnchoredTransformInfo transformInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      double thickness = this._strokeWidth();
      // For example, width 100 with stroke 2 gives a 102 box; rendering then insets by 1 and draws
      // width 100, so the stroke's outer edge meets the box border.
      transformInfo._setWidth(width + thickness);
      transformInfo._setHeight(height + thickness);
    }

    protected override void _renderAnnotation(IRender render,IRenderContext context)
    {
      IAnchoredTransformInfo transformTransfromInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      if(transformTransfromInfo != null && transformTransfromInfo._getConnectionPoint() != null && transformTransfromInfo._getWidth() != 0.0 && transformTransfromInfo._getHeight() != 0.0)
      {
        double thickness = _strokeWidth();
        render.drawRect((transformTransfromInfo._getLeft() + (thickness / 2.0)),(transformTransfromInfo._getTop() + (thickness / 2.0)),transformTransfromInfo._getWidth() - thickness,transformTransfromInfo._getHeight() - thickness,null,_matrix);
      }
    }

    public override bool _contains(double x,double y)
    {
      IPoint hitTestPoint = DrawingFactory.buildPoint((x),(y));
      if(_matrix != null)
      {
        // The hit point is mapped back through the inverse matrix into untransformed box space, so
        // it is tested against the same inset rectangle used for drawing, whatever the rotation.
        _MatrixUtility._transformPoint(_matrix.invert(),(hitTestPoint),(hitTestPoint));
      }
      IAnchoredTransformInfo transfromInfo = (_getMatrixTransformInfo() as IAnchoredTransformInfo);
      if((transfromInfo) != null && transfromInfo._getConnectionPoint() != null && transfromInfo._getWidth() != 0.0 && transfromInfo._getHeight() != 0.0)
      {
        var thickness = _strokeWidth();
        return DrawingFactory.buildRectangle((transfromInfo._getLeft() + (thickness / 2.0)),(transfromInfo._getTop() + (thickness / 2.0)),(transfromInfo._getWidth() - thickness),(transfromInfo._getHeight() - thickness)).contains(hitTestPoint);
      }
      return false;
    }
  }
}
