namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the dot symbol for marks.
    /// </summary>
    public class _DotSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        /// <summary>
        /// singleton of dot symbol definition builder.
        /// </summary>
        public static readonly _DotSymbolDefinitionBuilder _dotSymbolDefinitionBuilder = new _DotSymbolDefinitionBuilder();

        /// <summary>
        /// Gets or sets the name of plugin.
        /// </summary>
        /// <value>The name of plugin.</value>
        public string name { get; private set; }

        /// <summary>
        /// Gets or sets the type of symbol.
        /// </summary>
        /// <value>The type of symbol.</value>
        public string type { get; private set; }
        /// <summary>
        /// Gets the priority of plugin.
        /// </summary>
        /// <value>The priority of plugin.</value>
        public double priority { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="_DotSymbolDefinitionBuilder"/> class.
        /// </summary>
        public _DotSymbolDefinitionBuilder()
        {
            this.name = "";
            this.type = "";
            this.priority = 0;
        }

        /// <summary>
        /// it returns itself if queryfiled explicitly declared to implement;
        /// otherwise null.
        /// </summary>
        /// <param name="name">The name of query field.</param>
        /// <returns></returns>
        public IQueryInterface queryInterface(string name)
        {
            return name == "" || name == "" ? this : null;
        }

        /// <summary>
        /// builds new dot symbol definition.
        /// </summary>
        /// <returns></returns>
        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _DotSymbolDefinition();
        }

    }
}
