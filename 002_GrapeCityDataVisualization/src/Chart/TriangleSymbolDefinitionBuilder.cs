/*
 * Supplies the triangle definition: a shared static builder named "triangle" with priority 0 hands
 * out a new TriangleSymbolDefinition on each buildSymbolDefinition call.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class TriangleSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        public static readonly TriangleSymbolDefinitionBuilder _triangleSymbolDefinitionBuilder = new TriangleSymbolDefinitionBuilder();

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new TriangleSymbolDefinition();
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public TriangleSymbolDefinitionBuilder()
        {
            name = "triangle";
            priority = 0;
        }

        public IQueryInterface queryInterface(string name)
        {
            // String == here is exact and case-sensitive, so any other name, such as "Triangle",
            // returns null.
            if (name == "ISymbolDefinitionBuilder" ||
                name == "triangle")
            {
                return this;
            }
            return null;
        }
    }
}
