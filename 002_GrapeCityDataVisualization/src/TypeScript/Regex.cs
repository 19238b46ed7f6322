/*
 * Wraps .NET Regex with stateful test and exec calls. The constructor turns the i and m flag
 * letters into RegexOptions and records g as global. With global set, each call resumes searching
 * at lastIndex and stores where the match ended. exec returns the groups as a RegExpArray that
 * carries the match position and the input.
 */
namespace GrapeCity.DataVisualization.TypeScript {
	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	/// <summary>
	/// A regular expression is an object that describes a pattern of characters.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class RegExp: Regex {
		/// <summary />
		public RegExp(string pattern, string flags = "")
			: base(pattern, (flags.Contains("i") ? RegexOptions.IgnoreCase : 0) | (flags.Contains("m") ? RegexOptions.Multiline : 0)) {
			// The base Regex is built before this loop checks the flags. The g flag has no
			// RegexOptions counterpart, so it lives only in global, and any other letter throws
			// ArgumentException.
			this.flags = flags;
			for (var i = 0; i < flags.Length; ++i) {
				var c = flags[i];
				switch (c) {
					case 'i':
						ignoreCase = true;
						break;
					case 'g':
						global = true;
						break;
					case 'm':
						multiline = true;
						break;
					default:
						throw new ArgumentException(string.Format("Unknown {0} flag", c));
				}
			}
		}

		private string _flags;
		/// <summary />
		public string flags { get { return this._flags; } private set { this._flags = value; } }
		private bool _ignoreCase;
		/// <summary />
		public bool ignoreCase { get { return this._ignoreCase; } private set { this._ignoreCase = value; } }
		private bool _multiline;
		/// <summary />
		public bool multiline { get { return this._multiline; } private set { this._multiline = value; } }
		private bool _global;
		/// <summary />
		public bool global { get { return this._global; } private set { this._global = value; } }
		/// <summary />
		public string source { get { return this.pattern; } }
		/// <summary>
		/// Set only when global is on, so a non-global instance always searches the whole input.
		/// </summary>
		private int _lastIndex;
		/// <summary />
		public int lastIndex { get { return this._lastIndex; } private set { this._lastIndex = value; } }

		/// <summary>
		/// Matches a search string with a regular expression.
		/// </summary>
		/// <param name="input">A string to search within.</param>
		public bool test(string input) {
			if (string.IsNullOrEmpty(input))
				return false;
			var lastIndex = this.lastIndex;
			// Searching a Substring makes match.Index relative to lastIndex, hence the sum below,
			// and a lastIndex beyond a new input's length makes Substring throw. With \d on
			// "a1b2", the first call matches at 1 and sets lastIndex to 2. The second searches
			// "b2", matches at 1 and sets it to 4. The third searches "", fails and resets it to
			// 0.
			var str = lastIndex > 0 ? input.Substring(lastIndex) : input;
			var match = this.Match(str);
			if (this.global)
				this.lastIndex = match.Success ? lastIndex + match.Index + match.Length : 0;
			return match.Success;
		}
		/// <summary />
		public RegExpArray exec(string input) {
			if (string.IsNullOrEmpty(input))
				return null;
			var lastIndex = this.lastIndex;
			var str = lastIndex > 0 ? input.Substring(lastIndex) : input;
			var match = this.Match(str);
			if (this.global)
				this.lastIndex = match.Success ? lastIndex + match.Index + match.Length : 0;
			if (match.Success) {
				var result = new RegExpArray();
				// Group 0 is the whole match; a group that took no part adds null so later groups
				// keep their positions.
				foreach (Group g in match.Groups)
					if (g.Success)
						result.Add(g.Value);
					else
						result.Add(null);
				result.input = input;
				// Absolute position in input, for example 3 for the second \d match in "a1b2".
				result.index = this.global ? lastIndex + match.Index : match.Index;
				return result;
			}
			return null;
		}
	}

	/// <summary />
	public class RegExpArray: List<string>{
		private double _index;
		/// <summary />
		public double index { get { return this._index; } set { this._index = value; } }
		private string _input;
		/// <summary />
		public string input { get { return this._input; } set { this._input = value; } }
	}
}
