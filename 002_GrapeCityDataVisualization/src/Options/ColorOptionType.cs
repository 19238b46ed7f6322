/*
 * Tags a color option as linear, radial, a CSS color or a pattern.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ColorOptionType 
    {
        Linear = 0,
        Radial = 1,
        CssColor = 2,
        Pattern = 3,
    }
}
