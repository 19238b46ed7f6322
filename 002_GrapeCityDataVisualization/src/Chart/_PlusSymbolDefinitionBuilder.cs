/*
 * Registers the plus symbol as a plugin. The builder carries the name "plus", the type "plus" and
 * priority 2. Each buildSymbolDefinition call hands out a new _PlusSymbolDefinition, and interface
 * queries are answered with the builder itself.
 */
using System;
using GrapeCity.DataVisualization;
using GrapeCity.Framework;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlusSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _PlusSymbolDefinitionBuilder()
        {
            this.name = "plus";
            this.type = "plus";
            this.priority = 2;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _PlusSymbolDefinition();
        }

        public String name { get; private set; }

        public String type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns this builder only for the two exact, case-sensitive names below; any other name,
        /// null included, gives null.
        /// </summary>
        public IQueryInterface queryInterface(String name)
        {
            if (name == "PlusSymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder")
                return this;
            return null;
        }

        public static readonly _PlusSymbolDefinitionBuilder _plusSymbolDefinitionBuilder = new _PlusSymbolDefinitionBuilder();
    }
}
