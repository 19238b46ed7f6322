/*
 * Chooses no clipping, fit or clip, with None as 0, the default value.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ClippingMode
    {
        None = 0,
        Fit = 1,
        Clip = 2,
    }
}
