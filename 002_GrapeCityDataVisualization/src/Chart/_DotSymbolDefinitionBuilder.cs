/*
 * A plugin that produces dot symbol definitions. One shared static instance reports the name
 * "dot", the built-in symbol builder plugin type and priority 8. It answers interface queries for
 * the symbol definition builder names by returning itself, and it builds a fresh dot definition
 * each time one is requested.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式[圆点]定义的生成器
    /// </summary>
    public class _DotSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// _DotSymbolDefinitionBuilder 实例对象
        /// </summary>
        public static readonly _DotSymbolDefinitionBuilder _dotSymbolDefinitionBuilder = new _DotSymbolDefinitionBuilder();

        private string _name;
        /// <inheritdoc/>
        public string name { get { return _name; } private set { _name = value; } }

        private string _type;
        /// <inheritdoc/>
        public string type { get { return _type; } private set { _type = value; } }

        private double _priority;
        /// <inheritdoc/>
        public double priority { get { return _priority; } private set { _priority = value; } }

        /// <summary>
        /// 初始化一个 _DotSymbolDefinitionBuilder 对象
        /// </summary>
        public _DotSymbolDefinitionBuilder()
        {
            name = "dot";
            type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
            priority = 8;
        }

        #region IQueryInterface

        /// <summary>
        /// 查找指定类型的接口
        /// </summary>
        /// <param name="name">接口名称</param>
        /// <returns>找到的接口</returns>
        public IQueryInterface queryInterface(string name)
        {
            // Both the prefixed and the short builder name return this same instance; any other
            // name gives null, so a caller must check the result before using it.
            switch (name)
            {
                case "pluginType.symbolDefinitionBuilder":
                case "symbolDefinitionBuilder":
                    return this;
                default:
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// 生成一个 ISymbolDefinition 对象
        /// </summary>
        /// <returns>图形样式的定义</returns>
        public ISymbolDefinition buildSymbolDefinition() => new _DotSymbolDefinition();
    }
}
