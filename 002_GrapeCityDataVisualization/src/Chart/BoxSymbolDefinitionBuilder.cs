/*
 * Registers the box symbol with a fixed name, type and priority. A shared static instance is
 * exposed. Each call to buildSymbolDefinition returns a new BoxSymbolDefinition.
 */
using ds = dp;
using dt = dq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class BoxSymbolDefinitionBuilder : ISymbolDefinitionBuilder
	{
		public static readonly BoxSymbolDefinitionBuilder _boxSymbolDefinitionBuilder = new BoxSymbolDefinitionBuilder();

		public BoxSymbolDefinitionBuilder()
		{
			this.name = dt.j("", 59060);
			this.type = dt.j("", 61739);
			this.priority = ds.d(28);
		}

		public ISymbolDefinition buildSymbolDefinition()
		{
			return new BoxSymbolDefinition();
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		/// <summary>
		/// Answers for exactly two interface names by returning itself; every other name yields
		/// null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if(name == dt.j("", 59164) || name == dt.j("", 61998))
				return this;

			return null;
		}
	}
}
