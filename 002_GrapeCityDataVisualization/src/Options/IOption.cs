using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents a  component.
    /// </summary>
    public interface IOption
    {
        /// <summary>
        /// 添加此方法，用于在UI进行值判断。
        /// </summary>
        JsonElement? option();
    }
}
