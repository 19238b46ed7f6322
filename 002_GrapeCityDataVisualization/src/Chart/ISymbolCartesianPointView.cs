/*
 * Cartesian point drawn as a symbol. It combines location, graphics shape, and update, scale and
 * ripple animation contracts, and it has a settable coordinate value point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISymbolCartesianPointView : ICartesianPointView, IDataPointXyLocation, IXyLocation, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, ISymbolRippleAnimationGraphicsShapeView, ISymbolGraphicsShape, IWithShowSymbol
    {
        void _setCoordinateValue(IPoint value);
        IPoint _getCoordinateValue();
    }
}
