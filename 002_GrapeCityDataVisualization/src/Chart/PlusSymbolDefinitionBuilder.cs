
/*
 * Registers the plus symbol as a plugin with name, type "plus" and priority 0. The builder hands
 * out a new PlusSymbolDefinition on every call, and a shared static instance is exposed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class PlusSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        public PlusSymbolDefinitionBuilder()
        {
            name = "$GcPlusSymbolShape";
            type = "plus";
            priority = 0;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new PlusSymbolDefinition();
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns itself for the two listed interface names and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "_IPlugin" || name == "_IPlusSymbolDefinitionBuilder")
            {
                return this;
            }

            return null;
        }

        public static readonly PlusSymbolDefinitionBuilder _plusSymbolDefinitionBuilder =
            new PlusSymbolDefinitionBuilder();
    }
}
