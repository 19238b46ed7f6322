/*
 * Provides a symbol definition builder plugin registered under the name "xsymbol", with type
 * "SymbolDefinitionBuilder" and priority 24. One static instance is exposed, and each
 * buildSymbolDefinition call returns a new _XSymbolDefinition.
 */
using System.Runtime.CompilerServices;
 
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XSymbolDefinitionBuilder: IPlugin,ISymbolDefinitionBuilder
    {
        public _XSymbolDefinitionBuilder()
        {
            this.name = "xsymbol";
            this.type = "SymbolDefinitionBuilder";
            this.priority = 24;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _XSymbolDefinition();
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only to these two exact names.
            if (name == "_XSymbolDefinitionBuilder" || name == "ISymbolDefinitionBuilder")
            {
                return this;
            }

            return null;
        }

        public static readonly _XSymbolDefinitionBuilder _xSymbolDefinitionBuilder = new _XSymbolDefinitionBuilder();
    }
}
