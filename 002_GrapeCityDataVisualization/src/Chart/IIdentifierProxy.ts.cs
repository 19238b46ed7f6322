namespace GrapeCity.DataVisualization.Chart
{
    // 一个 标识符 到 对应值 的映射，
    // 是一个 标识符表达式的 getIdentifierValue 参数。
    public interface IIdentifierProxy : IQueryInterface
    {
        /// <summary>
        /// Looks up the value of an identifier.
        /// </summary>
        object getIdentifierValue(string identifier);
    }
}
