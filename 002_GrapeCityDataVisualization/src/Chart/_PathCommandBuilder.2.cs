/*
 * Turns a path expression string into a list of path command objects and builds each kind of
 * command from numbers. _buildPathCommands splits the expression into segments and each segment
 * into tokens, then passes the numeric tokens, in fixed-size groups, to a private _parse… method
 * for the matching command kind. Each _parse… method converts its tokens to doubles and decides
 * whether the command is relative, then calls the public _build… method that creates the command.
 * Relative commands are resolved against the current point computed from the commands already
 * appended, so commands must be appended in order. Malformed structure yields null, while a number
 * that does not parse throws a RuntimeError.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// The class declares no instance fields, so every result depends only on the arguments passed
	/// in; this is what lets one shared instance be exposed through _defaultPathCommandBuilder.
	/// </summary>
	public class _PathCommandBuilder : IPathCommandBuilder
	{
		/// <summary>
		/// Parses one coordinate pair into a move command; commands is the list built so far and is
		/// only read here, to find the current point for a relative move.
		/// </summary>
		private IMoveToPathCommand _parseMoveToPathCommand(string command, string xText, string yText, System.Collections.Generic.List<IPathCommand> commands)
		{
			// parseFloat yields NaN rather than throwing for unparsable text, so the explicit NaN
			// checks that follow are what turn bad input into an error.
			double x = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(xText);
			double y = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(yText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x))
			{
				// The offending text is passed as the error argument, so the message can name
				// which coordinate failed; the line and curve parsers pass no argument.
				throw new RuntimeError(ErrorCode.InvalidNumber, new object[] { xText });
			}
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(y))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, new object[] { yText });
			}
			// Defaults describe an absolute command: no offset is added, and the zero current
			// point is ignored by the builder when isRelative is false.
			bool isRelative = false;
			double currentX = 0d;
			double currentY = 0d;
			// Only an exact match with this token marks the move as relative; every other token
			// that reached this method is treated as absolute.
			if (command == dt.j("", 63139))
			{
				isRelative = true;
				// The current point is taken from the commands appended so far, so an earlier pair
				// in the same segment already counts. Example: a current point of (10, 20) and
				// tokens 5 and 5 give a move to (15, 25).
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			return _buildMoveToPathCommand(x, y, isRelative, currentX, currentY);
		}

		/// <summary>
		/// Same flow as the move parser, but produces a line command and reports a NaN in either
		/// coordinate with an empty argument list.
		/// </summary>
		private ILineToPathCommand _parseLineToPathCommand(string command, string xText, string yText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double x = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(xText);
			double y = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(yText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(y))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			bool isRelative = false;
			double currentX = 0d;
			double currentY = 0d;
			// Only an exact match with this token makes the line relative; the dispatcher reaches
			// this method with any token whose lowercase form matches the line branch.
			if (command == dt.j("", 61489))
			{
				isRelative = true;
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			return _buildLineToPathCommand(x, y, isRelative, currentX, currentY);
		}

		/// <summary>
		/// Builds a line that changes only x; y always comes from the current point, whether or not
		/// the command is relative.
		/// </summary>
		private ILineToPathCommand _parseHorizontalLineToPathCommand(string command, string xText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double x = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(xText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, new object[] { xText });
			}
			bool isRelative = false;
			double currentX = 0d;
			// Read before the relative check because a horizontal line keeps the current y even in
			// absolute form. Example: current point (3, 7) and x text 12 give a line to (12, 7).
			double currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			// When relative, x is also offset by the current x. Example: current point (3, 7),
			// relative, x text 12 give a line to (15, 7).
			if (command == dt.j("", 61813))
			{
				isRelative = true;
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
			}
			// Argument order differs from the vertical builder: x first, then the current y that
			// is reused unchanged.
			return _buildHorizontalLineToPathCommand(x, currentY, isRelative, currentX);
		}

		/// <summary>
		/// Mirror of the horizontal parser: builds a line that changes only y and takes x from the
		/// current point.
		/// </summary>
		private ILineToPathCommand _parseVerticalLineToPathCommand(string command, string yText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double y = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(yText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(y))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, new object[] { yText });
			}
			bool isRelative = false;
			// Read unconditionally because the new point keeps the current x in both absolute and
			// relative form.
			double currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
			double currentY = 0d;
			// Only this exact token adds the current y to the parsed y.
			if (command == dt.j("", 63354))
			{
				isRelative = true;
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			return _buildVerticalLineToPathCommand(y, currentX, isRelative, currentY);
		}

		/// <summary>
		/// Parses a cubic curve from two control points and an end point; all six values are
		/// shifted by the same current point when relative.
		/// </summary>
		private ICurveToPathCommand _parseCurveToPathCommand(string command, string cx1Text, string cy1Text, string cx2Text, string cy2Text, string exText, string eyText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double cx1 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cx1Text);
			double cy1 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cy1Text);
			double cx2 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cx2Text);
			double cy2 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cy2Text);
			double ex = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(exText);
			double ey = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(eyText);
			// All six values are checked together, so a single bad number rejects the whole curve
			// without saying which token failed.
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cx1) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cy1) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cx2) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cy2) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ex) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ey))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			bool isRelative = false;
			double currentX = 0d;
			double currentY = 0d;
			// Only an exact match with this token makes the curve relative.
			if (command == dt.j("", 61836))
			{
				isRelative = true;
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			return _buildCurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey, isRelative, currentX, currentY);
		}

		/// <summary>
		/// Parses a curve whose first control point is not given in the text but derived by the
		/// builder from the previous command.
		/// </summary>
		private ICurveToPathCommand _parseSmoothCurveToPathCommand(string command, string cx2Text, string cy2Text, string exText, string eyText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double cx2 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cx2Text);
			double cy2 = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cy2Text);
			double ex = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(exText);
			double ey = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(eyText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cx2) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cy2) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ex) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ey))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			// The last command built so far is passed on so the builder can reflect its second
			// control point; this reads the element at Count - 1 of the list.
			IPathCommand lastCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<IPathCommand>(commands, commands.Count - 1);
			// The current point is read even for absolute commands, because the builder falls back
			// to it as the first control point when the previous command is not a cubic curve.
			double currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
			double currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			// Relative only on an exact match with this token; the flag is passed last, matching
			// the builder's parameter order.
			bool isRelative = command == dt.j("", 57890);
			return _buildSmoothCurveToPathCommand(cx2, cy2, ex, ey, lastCommand, currentX, currentY, isRelative);
		}

		/// <summary>
		/// Parses a quadratic curve with one control point and an end point; both are shifted by
		/// the current point when relative.
		/// </summary>
		private IQuadraticCurveToPathCommand _parseQuadraticCurveToPathCommand(string command, string cxText, string cyText, string exText, string eyText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double cx = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cxText);
			double cy = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(cyText);
			double ex = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(exText);
			double ey = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(eyText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cx) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(cy) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ex) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ey))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			bool isRelative = false;
			double currentX = 0d;
			double currentY = 0d;
			// Only an exact match with this token makes the quadratic curve relative.
			if (command == dt.j("", 59853))
			{
				isRelative = true;
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			return _buildQuadraticCurveToPathCommand(cx, cy, ex, ey, isRelative, currentX, currentY);
		}

		/// <summary>
		/// Parses a quadratic curve that gives only its end point; the control point is derived by
		/// the builder from the previous command.
		/// </summary>
		private IQuadraticCurveToPathCommand _parseSmoothQuadraticCurveToPathCommand(string command, string exText, string eyText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double ex = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(exText);
			double ey = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(eyText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ex) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ey))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			// Like the smooth cubic case, the previous command is needed so its control point can
			// be reflected.
			IPathCommand lastCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<IPathCommand>(commands, commands.Count - 1);
			double currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
			double currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			// Relative only on an exact match with this token.
			bool isRelative = command == dt.j("", 60241);
			return _buildSmoothQuadraticCurveToPathCommand(ex, ey, lastCommand, currentX, currentY, isRelative);
		}

		/// <summary>
		/// Parses an arc from seven values: two radii, a rotation, two flags, and the end point.
		/// </summary>
		private ISvgArcPathCommand _parseSvgArcToPathCommand(string command, string rxText, string ryText, string rotationText, string largeArcText, string sweepText, string exText, string eyText, System.Collections.Generic.List<IPathCommand> commands)
		{
			double rx = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(rxText);
			double ry = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(ryText);
			double rotation = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(rotationText);
			// The two flag values are parsed as doubles here and converted to int only when the
			// builder is called.
			double largeArc = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(largeArcText);
			double sweep = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(sweepText);
			double ex = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(exText);
			double ey = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(eyText);
			if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(rx) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ry) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(rotation) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(largeArc) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(sweep) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ex) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(ey))
			{
				throw new RuntimeError(ErrorCode.InvalidNumber, System.Array.Empty<object>());
			}
			bool isRelative = false;
			double currentX = 0d;
			double currentY = 0d;
			// Only an exact match with this token makes the arc relative; when relative only the
			// end point is offset, never the radii or rotation.
			if (command == dt.j("", 57730))
			{
				isRelative = true;
				currentX = _PathCommandUtility._getPathCommandsCurrentX(commands);
				currentY = _PathCommandUtility._getPathCommandsCurrentY(commands);
			}
			// The cast truncates toward zero, so a flag token of 1.9 becomes 1 and 0.5 becomes 0.
			return _buildSvgArcToPathCommand(rx, ry, rotation, (int)largeArc, (int)sweep, ex, ey, isRelative, currentX, currentY);
		}

		/// <summary>
		/// Returns null for an empty or null expression and for any structural problem in a
		/// segment, and throws a RuntimeError when a number cannot be parsed. Otherwise it returns
		/// the commands in the order they appear.
		/// </summary>
		public System.Collections.Generic.List<IPathCommand> _buildPathCommands(string expression)
		{
			// A null or empty expression yields null rather than an empty list, so callers must
			// handle null.
			if (expression == null || expression == "")
			{
				return null;
			}
			// match returns the substrings found by the first pattern with the second value as its
			// flags; each substring is handled below as one command segment.
			GrapeCity.DataVisualization.TypeScript.RegExpArray segments = GrapeCity.DataVisualization.TypeScript.StringExtension.match(expression, new GrapeCity.DataVisualization.TypeScript.RegExp(dt.j("", 62809), dt.j("", 63023)));
			// No segment found at all is treated like an empty expression.
			if (segments == null)
			{
				return null;
			}
			// This single list is both the result and the source of the current point for every
			// relative command, so appending must happen strictly in parse order.
			System.Collections.Generic.List<IPathCommand> commands = new System.Collections.Generic.List<IPathCommand>();
			foreach (string segment in segments)
			{
				// Trimmed text is used both for tokenizing and for the completeness check below.
				string text = GrapeCity.DataVisualization.TypeScript.StringExtension.trim(segment);
				// Splits the segment into tokens: the first is the command token and the rest are
				// its numeric arguments.
				GrapeCity.DataVisualization.TypeScript.RegExpArray tokens = GrapeCity.DataVisualization.TypeScript.StringExtension.match(text, new GrapeCity.DataVisualization.TypeScript.RegExp(dt.j("", 58168), dt.j("", 63023)));
				// A segment that yields no tokens makes the whole expression invalid.
				if (tokens == null || tokens.Count <= 0)
				{
					return null;
				}
				// The tokens joined with no separator must reproduce the trimmed segment once the
				// characters matched by the third pattern are removed; any text the token pattern
				// did not pick up makes the segment differ and the whole expression returns null.
				if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0) + GrapeCity.DataVisualization.TypeScript.ArrayExtension.join<string>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice<string>((System.Collections.Generic.List<string>)tokens, 1), "") != GrapeCity.DataVisualization.TypeScript.StringExtension.replace(text, new GrapeCity.DataVisualization.TypeScript.RegExp(dt.j("", 63009), dt.j("", 58917)), ""))
				{
					return null;
				}
				// Close-path branch: the token is compared in lowercase, so both cases of the
				// command are accepted.
				if (GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 61555))
				{
					// After removing the command token, any remaining token means the close
					// command carried arguments, which is rejected.
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					if (tokens.Count > 0)
					{
						return null;
					}
					// A close command takes no coordinates, so it does not depend on the current
					// point.
					IClosePathCommand closePath = _buildClosePathCommand();
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { closePath });
					continue;
				}
				// Move branch. Unlike the other branches it has no continue: after the first pair,
				// any remaining pairs fall through to the later branches.
				if (GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 57501))
				{
					// The original token, not its lowercase form, is kept so the parser can tell
					// relative from absolute.
					string moveCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// At least one full coordinate pair is required and an odd count leaves a
					// dangling value; either case returns null. Example: three tokens after the
					// command are rejected.
					if (tokens.Count == 0 || tokens.Count % 2 != 0)
					{
						return null;
					}
					// Given the check above, at least two tokens remain here; only the first pair
					// becomes the move.
					if (tokens.Count >= 2)
					{
						IMoveToPathCommand moveTo = _parseMoveToPathCommand(moveCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { moveTo });
						// splice removes the two consumed tokens from the front, so the next pair
						// starts at index 0.
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(2), System.Array.Empty<string>());
						// A move with exactly one pair finishes the segment.
						if (tokens.Count <= 0)
						{
							continue;
						}
						// Remaining pairs need a command token in front for a later branch to pick
						// them up; which token is inserted depends on whether the move token
						// exactly equals the value it was matched against in lowercase form.
						if (moveCommand == dt.j("", 57501))
						{
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<string>(tokens, new string[] { dt.j("", 63656) });
						}
						else
						{
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<string>(tokens, new string[] { dt.j("", 61613) });
						}
					}
				}
				// Line branch, reached directly from a segment or from a move whose extra pairs
				// received an inserted command token. The Count check is needed because a move
				// branch may have consumed tokens.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 63656))
				{
					string lineCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// Every line needs a full x and y pair; an empty or odd remainder returns null
					// for the whole expression.
					if (tokens.Count == 0 || tokens.Count % 2 != 0)
					{
						return null;
					}
					// Each pair becomes its own line command, parsed only after the previous one
					// is appended, so relative pairs chain. Example: current point (0, 0) and
					// pairs (1, 1) and (2, 0) in relative form give (1, 1) and then (3, 1).
					while (tokens.Count >= 2)
					{
						ILineToPathCommand lineTo = _parseLineToPathCommand(lineCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { lineTo });
						// Removing the consumed pair keeps the next pair at indexes 0 and 1.
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(2), System.Array.Empty<string>());
					}
					// A handled segment skips the remaining branch tests.
					continue;
				}
				// Horizontal-line branch: each remaining token is a single x value.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 59708))
				{
					string horizontalCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// At least one value is required; any count above zero is accepted because
					// each command takes one value.
					if (tokens.Count == 0)
					{
						return null;
					}
					// One command per value, each resolved against the point left by the one
					// before it.
					while (tokens.Count >= 1)
					{
						ILineToPathCommand horizontalLineTo = _parseHorizontalLineToPathCommand(horizontalCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { horizontalLineTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(1), System.Array.Empty<string>());
					}
					continue;
				}
				// Vertical-line branch, the mirror of the horizontal branch, with one y value per
				// command.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 57376))
				{
					string verticalCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					if (tokens.Count == 0)
					{
						return null;
					}
					// One command per value; relative values accumulate. Example: current y 5 and
					// relative values 2 and 3 give y 7 and then y 10.
					while (tokens.Count >= 1)
					{
						ILineToPathCommand verticalLineTo = _parseVerticalLineToPathCommand(verticalCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { verticalLineTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(1), System.Array.Empty<string>());
					}
					continue;
				}
				// Cubic-curve branch: arguments come in groups of six, two control points and an
				// end point.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 63678))
				{
					string curveCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// A count that is not a multiple of six means an incomplete curve, so the
					// expression returns null. Example: seven tokens after the command are
					// rejected.
					if (tokens.Count == 0 || tokens.Count % 6 != 0)
					{
						return null;
					}
					// Each group of six becomes one curve; a relative group uses the end point of
					// the curve appended before it.
					while (tokens.Count >= 6)
					{
						ICurveToPathCommand curveTo = _parseCurveToPathCommand(curveCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 2), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 3), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 4), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 5), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { curveTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(6), System.Array.Empty<string>());
					}
					continue;
				}
				// Smooth cubic branch: groups of four, the second control point and the end point.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 58130))
				{
					string smoothCurveCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// The count must be a positive multiple of four, otherwise null is returned.
					if (tokens.Count == 0 || tokens.Count % 4 != 0)
					{
						return null;
					}
					// Consecutive groups chain: each new curve reflects the control point of the
					// curve appended just before it.
					while (tokens.Count >= 4)
					{
						ICurveToPathCommand smoothCurveTo = _parseSmoothCurveToPathCommand(smoothCurveCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 2), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 3), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { smoothCurveTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(4), System.Array.Empty<string>());
					}
					continue;
				}
				// Quadratic branch: groups of four, one control point and an end point.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 59468))
				{
					string quadraticCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// The count must be a positive multiple of four, otherwise null is returned.
					if (tokens.Count == 0 || tokens.Count % 4 != 0)
					{
						return null;
					}
					while (tokens.Count >= 4)
					{
						IQuadraticCurveToPathCommand quadraticCurveTo = _parseQuadraticCurveToPathCommand(quadraticCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 2), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 3), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { quadraticCurveTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(4), System.Array.Empty<string>());
					}
					continue;
				}
				// Smooth quadratic branch: groups of two, the end point only.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 62379))
				{
					string smoothQuadraticCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// The count must be a positive even number, otherwise null is returned.
					if (tokens.Count == 0 || tokens.Count % 2 != 0)
					{
						return null;
					}
					while (tokens.Count >= 2)
					{
						IQuadraticCurveToPathCommand smoothQuadraticCurveTo = _parseSmoothQuadraticCurveToPathCommand(smoothQuadraticCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { smoothQuadraticCurveTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(2), System.Array.Empty<string>());
					}
					continue;
				}
				// Arc branch: groups of seven. A segment whose command token matches none of the
				// branches adds no commands and does not stop parsing.
				if (tokens.Count > 0 && GrapeCity.DataVisualization.TypeScript.StringExtension.toLowerCase(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0)) == dt.j("", 57792))
				{
					string arcCommand = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift<string>(tokens);
					// The count must be a positive multiple of seven, otherwise null is returned.
					if (tokens.Count == 0 || tokens.Count % 7 != 0)
					{
						return null;
					}
					// Each group of seven becomes one arc, resolved against the point left by the
					// previous command.
					while (tokens.Count >= 7)
					{
						IArcPathCommand arcTo = _parseSvgArcToPathCommand(arcCommand, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 2), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 3), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 4), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 5), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>((System.Collections.Generic.List<string>)tokens, 6), commands);
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPathCommand>(commands, new IPathCommand[] { arcTo });
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice<string>(tokens, new System.Nullable<int>(0), new System.Nullable<int>(7), System.Array.Empty<string>());
					}
				}
			}
			// Only reached when every segment passed its checks; any earlier failure returned
			// null, so a partial list is never returned.
			return commands;
		}

		/// <summary>
		/// Creates a move command, offsetting it by the current point only when relative and both
		/// current coordinates are numbers.
		/// </summary>
		public IMoveToPathCommand _buildMoveToPathCommand(double x, double y, bool isRelative = false, double currentX = 0d, double currentY = 0d)
		{
			// If either current coordinate is NaN, the relative offset is dropped and x and y are
			// used as absolute values.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				x += currentX;
				y += currentY;
			}
			return new _MoveToPathCommand(x, y);
		}

		/// <summary>
		/// Same rule as the move builder but creates a line command.
		/// </summary>
		public ILineToPathCommand _buildLineToPathCommand(double x, double y, bool isRelative = false, double currentX = 0d, double currentY = 0d)
		{
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				x += currentX;
				y += currentY;
			}
			return new _LineToPathCommand(x, y);
		}

		/// <summary>
		/// Builds a line from a new x and the unchanged current y, which is why currentY is a
		/// required parameter and not an optional one.
		/// </summary>
		public ILineToPathCommand _buildHorizontalLineToPathCommand(double x, double currentY, bool isRelative = false, double currentX = 0d)
		{
			// y is never offset; only x takes the relative adjustment.
			double y = currentY;
			// Only currentX is checked, because currentY is not used in any sum.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX))
			{
				x += currentX;
			}
			return new _LineToPathCommand(x, y);
		}

		/// <summary>
		/// Builds a line from a new y and the unchanged current x.
		/// </summary>
		public ILineToPathCommand _buildVerticalLineToPathCommand(double y, double currentX, bool isRelative = false, double currentY = 0d)
		{
			// x is copied from the current point and never offset.
			double x = currentX;
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				y += currentY;
			}
			return new _LineToPathCommand(x, y);
		}

		/// <summary>
		/// Creates a cubic curve; when relative, both control points and the end point are shifted
		/// by the same current point.
		/// </summary>
		public ICurveToPathCommand _buildCurveToPathCommand(double cx1, double cy1, double cx2, double cy2, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d)
		{
			// A NaN in either current coordinate leaves all six values as given.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				cx1 += currentX;
				cy1 += currentY;
				cx2 += currentX;
				cy2 += currentY;
				ex += currentX;
				ey += currentY;
			}
			return new _CurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey);
		}

		/// <summary>
		/// Creates a cubic curve whose first control point is derived, not supplied.
		/// </summary>
		public ICurveToPathCommand _buildSmoothCurveToPathCommand(double cx2, double cy2, double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false)
		{
			double cx1 = 0d;
			double cy1 = 0d;
			// The type test only checks whether the previous command is a cubic curve; a null
			// previous command fails the test and takes the fallback branch.
			if ((object)lastCommand is ICurveToPathCommand)
			{
				ICurveToPathCommand lastCurve = (object)lastCommand as ICurveToPathCommand;
				// The first control point reflects the previous curve's second control point
				// through its end point. Example: end (10, 10) and second control point (6, 8)
				// give (14, 12).
				cx1 = 2d * lastCurve.x - lastCurve.cpx2;
				cy1 = 2d * lastCurve.y - lastCurve.cpy2;
			}
			else
			{
				// Without a previous cubic curve, the first control point equals the current
				// point.
				cx1 = currentX;
				cy1 = currentY;
			}
			// Only the supplied control point and the end point are offset; the derived control
			// point is already computed from absolute values.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				cx2 += currentX;
				cy2 += currentY;
				ex += currentX;
				ey += currentY;
			}
			// The result is an ordinary cubic curve, so a following smooth curve can reflect it in
			// turn.
			return new _CurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey);
		}

		/// <summary>
		/// Creates a quadratic curve; when relative, both the control point and the end point are
		/// shifted.
		/// </summary>
		public IQuadraticCurveToPathCommand _buildQuadraticCurveToPathCommand(double cx, double cy, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d)
		{
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				cx += currentX;
				cy += currentY;
				ex += currentX;
				ey += currentY;
			}
			return new _QuadraticCurveToPathCommand(cx, cy, ex, ey);
		}

		/// <summary>
		/// Creates a quadratic curve whose control point is derived from the previous command.
		/// </summary>
		public IQuadraticCurveToPathCommand _buildSmoothQuadraticCurveToPathCommand(double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false)
		{
			double cx = 0d;
			double cy = 0d;
			// The reflection is used only when the previous command is a quadratic curve; a smooth
			// cubic curve before it takes the fallback branch.
			if ((object)lastCommand is IQuadraticCurveToPathCommand)
			{
				IQuadraticCurveToPathCommand lastCurve = (object)lastCommand as IQuadraticCurveToPathCommand;
				// Reflection through the previous end point. Example: end (4, 4) and control point
				// (2, 6) give (6, 2).
				cx = 2d * lastCurve.x - lastCurve.cpx;
				cy = 2d * lastCurve.y - lastCurve.cpy;
			}
			else
			{
				// Without a previous quadratic curve, the control point equals the current point.
				cx = currentX;
				cy = currentY;
			}
			// Only the end point is offset; the derived control point is absolute.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				ex += currentX;
				ey += currentY;
			}
			return new _QuadraticCurveToPathCommand(cx, cy, ex, ey);
		}

		/// <summary>
		/// Creates an arc from radii, rotation, the two flags and an end point.
		/// </summary>
		public ISvgArcPathCommand _buildSvgArcToPathCommand(double rx, double ry, double rotation, int largeArc, int sweep, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d)
		{
			// When relative, only the end point is shifted; radii, rotation and flags are stored
			// unchanged.
			if (isRelative && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentX) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(currentY))
			{
				ex += currentX;
				ey += currentY;
			}
			return new _SvgArcPathCommand(rx, ry, rotation, largeArc, sweep, ex, ey);
		}

		/// <summary>
		/// Creates an arc given by center, angles and direction; _buildPathCommands never calls it,
		/// and its values are stored without any relative adjustment.
		/// </summary>
		public ICanvasArcPathCommand _buildCanvasArcToPathCommand(double rx, double ry, double rotation, double cx, double cy, double startAngle, double sweepAngle, int counterclockwise)
		{
			return new _CanvasArcPathCommand(rx, ry, rotation, cx, cy, startAngle, sweepAngle, counterclockwise);
		}

		/// <summary>
		/// The close command carries no data, so a new instance is created on every call.
		/// </summary>
		public IClosePathCommand _buildClosePathCommand()
		{
			return new _ClosePathCommand();
		}

		/// <summary>
		/// No setup is needed; the constructor only allows instances to be created, as the static
		/// field below does.
		/// </summary>
		public _PathCommandBuilder()
		{
		}

		/// <summary>
		/// A shared, ready-made instance typed as the interface; since the class keeps no
		/// per-instance state, the same object can serve every caller.
		/// </summary>
		public static readonly IPathCommandBuilder _defaultPathCommandBuilder = new _PathCommandBuilder();
	}
}
