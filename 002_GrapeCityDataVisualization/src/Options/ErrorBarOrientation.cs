/*
 * Orients error bars automatically, horizontally or vertically, with Auto as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ErrorBarOrientation
    {
        Auto = 0,
        Horizontal = 1,
        Vertical = 2,
    }
}
