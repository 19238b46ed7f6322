/*
 * Names a plugin and its type, with an untyped option for its arguments.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IConfigPluginOption : IOption
    {
        string name { get; set; }
        string type { get; set; }
        IOption arguments { get; set; }
    }
}
