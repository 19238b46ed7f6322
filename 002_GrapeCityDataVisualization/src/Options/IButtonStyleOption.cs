/*
 * Extends a style with a background color option for buttons.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IButtonStyleOption : IStyleOption           
    {
        IColorOption backgroundColor { get; set; }
    }
}
