/*
 * A value whose content is a color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IColorValue: IValue
    {
        IColor value { get; }
    }
}
