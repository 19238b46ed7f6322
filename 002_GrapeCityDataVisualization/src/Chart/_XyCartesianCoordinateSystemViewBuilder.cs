/*
 * Provides a shared builder that wraps each layout view and definition in a new
 * _XyCartesianCoordinateSystemView.
 */
namespace GrapeCity.DataVisualization.Chart{
  public class _XyCartesianCoordinateSystemViewBuilder: ICoordinateSystemViewBuilder {
    public static readonly _XyCartesianCoordinateSystemViewBuilder _viewBuilder = new _XyCartesianCoordinateSystemViewBuilder();
    
    public ICoordinateSystemView _buildCoordinateSystemView(
      ILayoutView layoutView,
      ICoordinateSystemDefinition definition
    ){
      return new _XyCartesianCoordinateSystemView(layoutView, definition);
    }
  }
}
