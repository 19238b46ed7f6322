/*
 * Decodes a JSON number as a set of text-decoration bits: 1 sets overline, 2 line-through and 4
 * underline. Each flag is set independently of the others.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberTextDecorationOptionConverter : _BaseJsonNumberConverter<ITextDecorationOption>
	{
		public _JsonNumberTextDecorationOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override ITextDecorationOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			// The number is truncated to int before masking, so 5 gives overline and underline,
			// 6.9 becomes 6 for line-through and underline, and higher bits are ignored.
			var flags = (int)_JsonElementExtension._getNumber(json);
			// overline
			var overline = (flags & 1) != 0;
			// linethrough
			var lineThrough = (flags & 2) != 0;
			// underline
			var underline = (flags & 4) != 0;
			return new _TextDecorationOption(null, context._strictMode) { overline = overline, lineThrough = lineThrough, underline = underline };
		}
	}
}
