// Copies kept out of the build, moved unchanged from _BuildInDateParserBuilderCollection.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

	public class _BuildInDateParser:IDateParser {
		public TypeScript.Date parse(string value,string format) {
			return _Globalize._parseDate(value,format);
		}
	}
}
