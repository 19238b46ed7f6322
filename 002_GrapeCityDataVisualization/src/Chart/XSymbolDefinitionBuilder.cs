/*
 * Supplies the X definition: a shared static builder named "x" with priority 2 hands out a new
 * XSymbolDefinition on each build call.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class XSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        public static readonly XSymbolDefinitionBuilder _xSymbolDefinitionBuilder = new XSymbolDefinitionBuilder();

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new XSymbolDefinition();
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public XSymbolDefinitionBuilder()
        {
            name = "x";
            priority = 2;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the exact strings "ISymbolDefinitionBuilder" or "x" return this builder; a
            // different case, such as "X", gives null.
            if (name == "ISymbolDefinitionBuilder" ||
                name == "x")
            {
                return this;
            }
            return null;
        }
    }
}
