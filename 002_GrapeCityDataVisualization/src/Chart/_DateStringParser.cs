/*
 * Parses a date string with the general parser in _Utility when no formats are configured.
 * Otherwise it tries each non-blank format in order with the supplied date parser and returns the
 * first result that is a real date.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;

	using Date = GrapeCity.DataVisualization.TypeScript.Date;

	/**
	 * @internal
	 */
	public class _DateStringParser : IDateStringParser
	{
		private readonly List<string>? formats;
		private readonly IDateParser dateParser;

		public _DateStringParser(List<string>? formats, IDateParser dateParser)
		{
			this.formats = formats;
			this.dateParser = dateParser;
		}

		public Date? _parseDate(string value)
		{
			if (this.formats == null)
			{
				var time = _Utility._parseDate(value);
				if (time != null)
				{
					return new Date(time);
				}
			}
			else
			{
				foreach (var format in this.formats.filter(a => a != null && a.trim().Length > 0))
				{
					if (format != null)
					{
						var date = this.dateParser.parse(value, format);
						// A result whose time is NaN is skipped, so the next format gets a try;
						// when every format fails, null is returned.
						if (date != null && !Functions.isNaN(date.valueOf()))
						{
							return date;
						}
					}
				}
			}
			return null;
		}
	}
}
