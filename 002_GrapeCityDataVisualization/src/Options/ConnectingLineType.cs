/*
 * Chooses whether connecting lines appear always or automatically; Always is 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ConnectingLineType
    {
        Always = 0,
        Auto = 1,
    }
}
