using static GrapeCity.DataVisualization.Chart._NativeExtension;
using static GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
	public class _Globalize
	{
		/// <summary>
		/// Formats a number with a format string such as "n" or "p2".
		/// </summary>
		public static string _format(double value, string format)
		{
			return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Formats a date, read in its local time, with a format string such as "G".
		/// </summary>
		public static string _format(GrapeCity.DataVisualization.TypeScript.Date value, string format)
		{
			var local = value.getLocalDateTime();
			return local.HasValue ? local.Value.ToString(format, System.Globalization.CultureInfo.InvariantCulture) : "";
		}

		/// <summary>
		/// Reads a date written in the given format; null when the text does not match it.
		/// </summary>
		public static GrapeCity.DataVisualization.TypeScript.Date _parseDate(string value, string format)
		{
			System.DateTime result;
			if (value != null && System.DateTime.TryParseExact(value, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
			{
				return new GrapeCity.DataVisualization.TypeScript.Date(result);
			}
			return null;
		}
	}
}
