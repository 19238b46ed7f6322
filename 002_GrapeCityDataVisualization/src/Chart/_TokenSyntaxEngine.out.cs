// Copies kept out of the build, moved unchanged from _TokenSyntaxEngine.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Holds the token, path and index for one expression, next to the expression text kept by the
	/// _SyntaxExpression base. The setters are private, so the three values are fixed once the
	/// constructor has run.
	/// </summary>
	internal class _TokenSyntaxExpression : _SyntaxExpression, ITokenSyntaxExpression
	{
		private string _token;
		private string _path;
		private double? _index;

		public _TokenSyntaxExpression(string expression, string token, string path, double? index) : base(expression)
		{
			this.token = token;
			this.path = path;
			this.index = index;
		}

		public string token
		{
			get { return _token; }
			private set { _token = value; }
		}

		public string path
		{
			get { return _path; }
			private set { _path = value; }
		}

		/// <summary>
		/// This is nullable, so an expression can carry no index at all. The constructor stores
		/// whatever it is given, null included.
		/// </summary>
		public double? index
		{
			get { return _index; }
			private set { _index = value; }
		}
	}
}
