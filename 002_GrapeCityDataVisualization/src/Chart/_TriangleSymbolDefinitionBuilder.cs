/*
 * Registers the triangle symbol as a plugin with the name and type "triangle" and priority 20. It
 * creates a fresh _TriangleSymbolDefinition on each buildSymbolDefinition call and exposes one
 * shared static instance.
 */
using System;
using GrapeCity.DataVisualization;
using GrapeCity.Framework;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TriangleSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _TriangleSymbolDefinitionBuilder()
        {
            this.name = "triangle";
            this.type = "triangle";
            this.priority = 20;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _TriangleSymbolDefinition();
        }

        public String name { get; private set; }

        public String type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Answers only the exact names "TriangleSymbolDefinitionBuilder" and
        /// "ISymbolDefinitionBuilder" with itself; every other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(String name)
        {
            if (name == "TriangleSymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder")
                return this;
            return null;
        }

        public static readonly _TriangleSymbolDefinitionBuilder _triangleSymbolDefinitionBuilder = new _TriangleSymbolDefinitionBuilder();
    }
}
