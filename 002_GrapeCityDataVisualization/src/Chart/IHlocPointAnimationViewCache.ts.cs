/*
 * Animation cache for a cartesian high-low-open-close point that stores a settable start and end
 * point for each of its high-low, open and close segments, matching the read-only points of the
 * HLOC graphics shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHlocPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        IPoint _getHighLowStart();
        void _setHighLowStart(IPoint value);

        IPoint _getHighLowEnd();
        void _setHighLowEnd(IPoint value);

        IPoint _getOpenStart();
        void _setOpenStart(IPoint value);

        IPoint _getOpenEnd();
        void _setOpenEnd(IPoint value);

        IPoint _getCloseStart();
        void _setCloseStart(IPoint value);


        IPoint _getCloseEnd();
        void _setCloseEnd(IPoint value);
    }
}
