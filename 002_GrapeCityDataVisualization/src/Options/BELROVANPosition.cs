/*
 * Offers the positions Outside as 0, Inside as 1 and Auto as 2.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum BELROVANPosition
    {
        Outside = 0,
        Inside = 1,
        Auto = 2,
    }
}
