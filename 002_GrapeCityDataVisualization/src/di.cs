/*
 * Gives every view a null animation-frame caller.
 */
using GrapeCity.DataVisualization.Chart;

internal class di
{
    public static IRequestAnimationFrame _getAnimationFramesCaller(IDvView viewTarget)
    {
        return null;
    }
}
