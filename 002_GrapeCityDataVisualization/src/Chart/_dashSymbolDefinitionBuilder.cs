/*
 * Makes the dash symbol available as a plugin. The builder carries the name
 * "_dashSymbolDefinitionBuilder", the type "dash" and priority 1. It returns a new
 * _DashSymbolDefinition on each call. It answers queries for its two names with itself, and a
 * single shared instance is held in a static readonly field.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 一字线符号定义构建器
    /// </summary>
    public class _DashSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// name
        /// </summary>
        public string name
        {
            get;
            private set;
        }

        /// <summary>
        /// 符号类型
        /// </summary>
        public string type
        {
            get;
            private set;
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public double priority
        {
            get;private set;
        }

        public _DashSymbolDefinitionBuilder()
        {
            this.name = "_dashSymbolDefinitionBuilder";
            this.priority = 1;
            this.type = "dash";
        }

        /// <summary>
        /// 构建一个一字线的符号定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
			// A new definition is created per call rather than reused.
			return new _DashSymbolDefinition();
        }
        

		/// <summary>
		/// 查询查询接口
		/// </summary>
		public IQueryInterface queryInterface(string name)
        {
            // Only exact, case-sensitive matches of these two names return this builder. Every
            // other name, including null, returns null.
            if(name== "iSymbolDefinitionBuilder" || name == "_dashSymbolDefinitionBuilder")
            {
                return this;
            }
           
            return null;
        }


        /// <summary>
        /// 符号定义建筑器
        /// </summary>
        public static readonly _DashSymbolDefinitionBuilder _dashSymbolDefinitionBuilder = new _DashSymbolDefinitionBuilder();
    }
}
