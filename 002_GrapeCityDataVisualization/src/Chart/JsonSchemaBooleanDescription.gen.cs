/*
 * Schema description for a boolean with a fixed type string; the shared static instance can be
 * reused because only the constructor sets its value.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSchemaBooleanDescription : IJsonSchemaBooleanDescription
	{
		private string _type;
		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		public static readonly _JsonSchemaBooleanDescription _jsonSchemaBooleanDescription = new _JsonSchemaBooleanDescription();

		public _JsonSchemaBooleanDescription()
		{
			this.type = "";
		}
	}
}
