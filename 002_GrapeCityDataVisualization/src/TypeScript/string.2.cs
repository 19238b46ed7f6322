namespace GrapeCity.DataVisualization.TypeScript {
	using System;

	/// <summary>
	/// Allows manipulation and formatting of text strings and determination and location of substrings within strings.
	/// </summary>
	public sealed class String {

		/// <summary />
		public static string fromCharCode(params int[] charCodes) {
			var result = "";
			for (var i = 0; i < charCodes.Length; ++i) {
				var cp = charCodes[i];
				if (cp >= 0xD800 && cp <= 0xDFFF) {
					// Surrogate pair char!
					char c = (char)cp;
					result += c;
				} else
					result += char.ConvertFromUtf32(cp);
			}
			return result;
		}
		/// <summary />
		public static string fromCodePoint(int num) => char.ConvertFromUtf32(num);
		internal static int _compare(string a, string b) => string.Compare(a, b, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CompareOptions.Ordinal);
	}
}
