/*
 * Registers the X symbol as a plugin named "x" with priority 2, taking its type from
 * _BuildinSymbolDefinitionBuilderCollection._pluginType. It creates a new _XSymbolDefinition on
 * each buildSymbolDefinition call.
 */
using System;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _XSymbolDefinitionBuilder()
        {
            this.name = "x";
            this.type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
            this.priority = 2;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _XSymbolDefinition();
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns itself only for "XSymbolDefinitionBuilder" or "ISymbolDefinitionBuilder",
        /// matched exactly; any other name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "XSymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder")
                return this;
            return null;
        }

        public static readonly _XSymbolDefinitionBuilder _xSymbolDefinitionBuilder = new _XSymbolDefinitionBuilder();
    }
}
