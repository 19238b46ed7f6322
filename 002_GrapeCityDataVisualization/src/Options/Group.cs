/*
 * Arranges series by clustering, stacking or mirroring, with Cluster as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum Group
    {
        Cluster,//"cluster",
        Stack, //"stack",
        Mirror, //"mirror",
    }
}
