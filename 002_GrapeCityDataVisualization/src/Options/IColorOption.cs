/*
 * Base color option whose get-only type names its concrete kind.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IColorOption : IOption
    {
        ColorOptionType type { get; }
    }
}
