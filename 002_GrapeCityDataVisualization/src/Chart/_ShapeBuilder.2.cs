/*
 * Offers a shared default builder that turns a left, top, width, height rectangle into an
 * unrotated _RectangleShape centered on it.
 */
namespace GrapeCity.DataVisualization.Chart {
  public class _ShapeBuilder {
    public static readonly _ShapeBuilder _defaultShapeBuilder = new _ShapeBuilder();

    public _RectangleShape _BuildRectangleShapeFromRect(IRectangle rectangle) {
      var centerx = rectangle.left + rectangle.width * 0.5;
      var centery = rectangle.top + rectangle.height * 0.5;

      return new _RectangleShape(centerx, centery, rectangle.width, rectangle.height, 0);
    }
  }
}
