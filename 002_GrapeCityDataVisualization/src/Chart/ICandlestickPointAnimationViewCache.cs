/*
 * Declares a cache for animating a candlestick point. It holds the top line's start and end, the
 * bottom line's start and end, and a rectangle, each with a getter and setter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICandlestickPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        IPoint _getTopLineStart();

        void _setTopLineStart(IPoint value);

        IPoint _getTopLineEnd();

        void _setTopLineEnd(IPoint value);

        IPoint _getBottomLineStart();

        void _setBottomLineStart(IPoint value);

        IPoint _getBottomLineEnd();

        void _setBottomLineEnd(IPoint value);

        /// <summary>
        /// The rectangle pairs with the four line endpoints in the same cache.
        /// </summary>
        IRectangle _getRectangle();

        void _setRectangle(IRectangle value);
    }
}
