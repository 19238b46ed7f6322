/*
 * Turns an SVG-style path data string into a list of path command objects, resolving relative
 * coordinates against the current point so each stored command holds absolute values.
 * _buildPathCommands splits the string into command segments, tokenizes each one, checks operand
 * counts, and passes each operand group to a private parse method. Each parse method converts the
 * text to numbers and reads the current point from the list built so far. It then calls a public
 * _build method, which applies the relative offset and constructs the concrete command object.
 * Each command is appended before the next is parsed, so later relative and smooth commands depend
 * on that order. Structural errors make the whole result null, while an operand that parses to NaN
 * raises a RuntimeError.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Apart from the shared static instance at the bottom, the class keeps no state. The public
    /// _build methods can also be called directly to create commands from numbers that are already
    /// absolute, or relative to a given point.
    /// </summary>
    public class _PathCommandBuilder : IPathCommandBuilder
    {
        /// <summary>
        /// Parses one M/m coordinate pair. Only lowercase m reads the current point; uppercase M
        /// passes zeros, which _buildMoveToPathCommand ignores because isRelative stays false. Each
        /// NaN check names the offending text in the error.
        /// </summary>
        private IMoveToPathCommand parseMoveToPathCommand(string command, string xText, string yText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double x = Functions.parseFloat(xText);
            double y = Functions.parseFloat(yText);
            if (Functions.isNaN(x))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber, xText);
            }
            if (Functions.isNaN(y))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber, yText);
            }
            if (command == "m")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }
            return this._buildMoveToPathCommand(x, y, isRelative, currentX, currentY);
        }

        /// <summary>
        /// Follows the same flow as the move-to parser, but one combined NaN check reports
        /// InvalidNumber without the offending text. For l at current point (5,5), operands 2,3
        /// become a line to (7,8).
        /// </summary>
        private ILineToPathCommand parseLineToPathCommand(string command, string xText, string yText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double x = Functions.parseFloat(xText);
            double y = Functions.parseFloat(yText);
            if (Functions.isNaN(x) || Functions.isNaN(y))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            if (command == "l")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }
            return this._buildLineToPathCommand(x, y, isRelative, currentX, currentY);
        }

        /// <summary>
        /// H/h keeps the current y and changes only x, producing an ordinary line command rather
        /// than a distinct horizontal type.
        /// </summary>
        private ILineToPathCommand parseHorizontalLineToPathCommand(string command, string xText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double x = Functions.parseFloat(xText);
            if (Functions.isNaN(x))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber, xText);
            }
            if (command == "h")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
            }
            // The current y is read in both cases, because even an absolute H needs it as the
            // line's y; at (4,9), H 10 gives a line to (10,9) and h 10 gives (14,9).
            currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            return this._buildHorizontalLineToPathCommand(x, currentY, isRelative, currentX);
        }

        /// <summary>
        /// Mirrors the horizontal case: V/v changes only y and keeps the current x.
        /// </summary>
        private ILineToPathCommand parseVerticalLineToPathCommand(string command, string yText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double y = Functions.parseFloat(yText);
            if (Functions.isNaN(y))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber, yText);
            }
            if (command == "v")
            {
                isRelative = true;
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }
            // The current x is needed for absolute V too; at (4,9), V 2 yields (4,2) and v 2
            // yields (4,11).
            currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
            return this._buildVerticalLineToPathCommand(y, currentX, isRelative, currentY);
        }

        /// <summary>
        /// Parses the six operands of C/c: two control points and the end point, all shifted by the
        /// current point when the letter is lowercase.
        /// </summary>
        private ICurveToPathCommand parseCurveToPathCommand(string command, string cx1Text, string cy1Text, string cx2Text, string cy2Text, string exText, string eyText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double cx1 = Functions.parseFloat(cx1Text);
            double cy1 = Functions.parseFloat(cy1Text);
            double cx2 = Functions.parseFloat(cx2Text);
            double cy2 = Functions.parseFloat(cy2Text);
            double ex = Functions.parseFloat(exText);
            double ey = Functions.parseFloat(eyText);
            if (Functions.isNaN(cx1) || Functions.isNaN(cy1) || Functions.isNaN(cx2) || Functions.isNaN(cy2) || Functions.isNaN(ex) || Functions.isNaN(ey))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            if (command == "c")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }
            return this._buildCurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey, isRelative, currentX, currentY);
        }

        /// <summary>
        /// S/s supplies only the second control point and the end point;
        /// _buildSmoothCurveToPathCommand derives the first control point from the most recently
        /// appended command.
        /// </summary>
        private ICurveToPathCommand parseSmoothCurveToPathCommand(string command, string cx2Text, string cy2Text, string exText, string eyText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            IPathCommand lastCommand = default;
            double cx2 = Functions.parseFloat(cx2Text);
            double cy2 = Functions.parseFloat(cy2Text);
            double ex = Functions.parseFloat(exText);
            double ey = Functions.parseFloat(eyText);
            if (Functions.isNaN(cx2) || Functions.isNaN(cy2) || Functions.isNaN(ex) || Functions.isNaN(ey))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            // Reads the last element of the list as it stands now. Within one segment such as S
            // with eight operands, that element is the curve built from the previous operand
            // group, so the reflections chain.
            lastCommand = pathCommands.get(pathCommands.Count - 1);
            // The current point is fetched in both cases, because an absolute S still needs it as
            // the first control point when the previous command is not a cubic curve.
            currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
            if (command == "s")
            {
                isRelative = true;
            }

            return this._buildSmoothCurveToPathCommand(cx2, cy2, ex, ey, lastCommand, currentX, currentY, isRelative);
        }

        /// <summary>
        /// Parses Q/q: one control point and an end point, both offset by the current point when
        /// the letter is lowercase.
        /// </summary>
        private IQuadraticCurveToPathCommand parseQuadraticCurveToPathCommand(string command, string cxText, string cyText, string exText, string eyText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double cx = Functions.parseFloat(cxText);
            double cy = Functions.parseFloat(cyText);
            double ex = Functions.parseFloat(exText);
            double ey = Functions.parseFloat(eyText);
            if (Functions.isNaN(cx) || Functions.isNaN(cy) || Functions.isNaN(ex) || Functions.isNaN(ey))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            if (command == "q")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }
            return this._buildQuadraticCurveToPathCommand(cx, cy, ex, ey, isRelative, currentX, currentY);
        }

        /// <summary>
        /// T/t gives only the end point; _buildSmoothQuadraticCurveToPathCommand derives the
        /// control point by reflecting the previous quadratic's control point.
        /// </summary>
        private IQuadraticCurveToPathCommand parseSmoothQuadraticCurveToPathCommand(string command, string exText, string eyText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            double currentX = default, currentY = default;
            bool isRelative = default;
            double ex = Functions.parseFloat(exText);
            double ey = Functions.parseFloat(eyText);
            if (Functions.isNaN(ex) || Functions.isNaN(ey))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            IPathCommand lastCommand = pathCommands.get(pathCommands.Count - 1);
            // The relative flag is set straight from the comparison. The current point is read in
            // either case, for the same reason as in the S parser.
            isRelative = command == "t";
            currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);

            return this._buildSmoothQuadraticCurveToPathCommand(ex, ey, lastCommand, currentX, currentY, isRelative);
        }

        /// <summary>
        /// Parses the seven A/a operands: the two radii, the rotation, the two flags and the end
        /// point. For lowercase a only the end point is shifted; the radii and rotation are never
        /// offset.
        /// </summary>
        private ISvgArcPathCommand parseSvgArcPathCommand(string command, string rxText, string ryText, string rotationText, string largeArcText, string sweepText, string exText, string eyText, System.Collections.Generic.List<IPathCommand> pathCommands)
        {
            bool isRelative = default;
            double currentX = default, currentY = default;
            double rx = Functions.parseFloat(rxText);
            double largeArc = Functions.parseFloat(largeArcText);
            double ry = Functions.parseFloat(ryText);
            double rotation = Functions.parseFloat(rotationText);
            double ey = Functions.parseFloat(eyText);
            double sweep = Functions.parseFloat(sweepText);
            double ex = Functions.parseFloat(exText);
            if (Functions.isNaN(rx) || Functions.isNaN(ry) || Functions.isNaN(rotation) || Functions.isNaN(largeArc) || Functions.isNaN(sweep) || Functions.isNaN(ex) || Functions.isNaN(ey))
            {
                throw new RuntimeError(ErrorCode.InvalidNumber);
            }
            if (command == "a")
            {
                isRelative = true;
                currentX = _PathCommandUtility._getPathCommandsCurrentX(pathCommands);
                currentY = _PathCommandUtility._getPathCommandsCurrentY(pathCommands);
            }

            // The int cast truncates the flags toward zero, so 1 stays 1 and a token such as 0.5
            // becomes 0.
            return this._buildSvgArcToPathCommand(rx, ry, rotation, (int)largeArc, (int)sweep, ex, ey, isRelative, currentX, currentY);
        }

        /// <summary>
        /// Returns null for null or empty input, for text with no command letter, and for any
        /// segment that fails the token or operand-count checks; commands already built are
        /// discarded in that case.
        /// </summary>
        public List<IPathCommand> _buildPathCommands(string expression)
        {
            if (expression == null || expression == "")
            {
                return null;
            }
            // Splits the text into segments that each start with a command letter and run up to
            // the next command letter; M0 0L10 10z gives M0 0, L10 10 and z.
            List<string> commandExpressions = expression.match(new RegExp(@"([m|M]|[l|L]|[h|H]|[v|V]|[c|C]|[s|S]|[q|Q]|[t|T]|[a|A]|[z|Z])[^mMlLhHvVcCsSqQtTaAzZ]*", "g"));
            if (commandExpressions == null)
            {
                return null;
            }
            List<IPathCommand> pathCommands = new List<IPathCommand>();
            // A letter that is not a command letter, such as x in M10 x, stays inside a segment
            // and passes the checks below. It reaches parseFloat as an operand and leads to a
            // RuntimeError rather than null.
            foreach (string pathCommandExpression in commandExpressions)
            {
                string pathCommandText = pathCommandExpression.trim();
                // Tokenizes the segment into single letters and signed decimal numbers with an
                // optional exponent. Separators such as spaces and commas vanish, and 10-5 yields
                // the two tokens 10 and -5.
                RegExpArray pathCommand = pathCommandText.match(new RegExp(@"[a-zA-Z]|[+-]?\d*\.?\d+(?:[eE][-+]?\d+)?", "g"));
                if (pathCommand == null || pathCommand.Count <= 0)
                {
                    return null;
                }
                // Rejects any segment containing characters the tokenizer skipped: the joined
                // tokens must equal the segment with whitespace and commas removed. M10,20 gives
                // M1020 on both sides and passes; M10#20 fails, because the tokenizer drops #.
                if (pathCommand.get(0) + pathCommand.slice(1).join("") != pathCommandText.replace(new RegExp(@"[\s,]+", "g"), ""))
                {
                    return null;
                }
                // Close-path takes no operands, so a z followed by any token makes the whole
                // result null.
                if (pathCommand.get(0).toLowerCase() == "z")
                {
                    pathCommand.shift();
                    if (pathCommand.Count > 0)
                    {
                        return null;
                    }
                    IClosePathCommand closePathCommand = this._buildClosePathCommand();
                    pathCommands.push(closePathCommand);
                    continue;
                }
                // Move-to must have a nonzero, even number of operands. The first pair becomes the
                // move. Any further pairs become implicit line-to commands of the same case: the
                // code pushes an l or L token and lets the line branch below consume them.
                if (pathCommand.get(0).toLowerCase() == "m")
                {
                    var moveCommand = pathCommand.get(0);
                    pathCommand.shift();
                    if (pathCommand.Count == 0 || pathCommand.Count % 2 != 0)
                    {
                        return null;
                    }
                    // Always true after the check above.
                    if (pathCommand.Count >= 2)
                    {
                        IMoveToPathCommand moveToPathCommand = this.parseMoveToPathCommand(moveCommand, pathCommand.get(0), pathCommand.get(1), pathCommands);
                        pathCommands.push(moveToPathCommand);
                        // splice drops the two consumed operands so the remaining tokens can be
                        // relabelled; m 1 2 3 4 leaves 3 4, which become l 3 4, relative to the
                        // point just moved to.
                        pathCommand.splice(0, 2);
                        if (pathCommand.Count <= 0)
                        {
                            continue;
                        }
                        if (moveCommand == "m")
                        {
                            pathCommand.unshift("l");
                        }
                        else
                        {
                            pathCommand.unshift("L");
                        }
                    }
                }
                // This is a separate if rather than part of the else-if chain, so that it also
                // runs on the l or L injected by the move branch. Every other command letter falls
                // through to the chain below.
                if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "l")
                {
                    var lineCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Line-to needs coordinate pairs, so L 1 2 3 yields null.
                    if (pathCommand.Count == 0 || pathCommand.Count % 2 != 0)
                    {
                        return null;
                    }
                    // Each pair is pushed before the next one is parsed, so for l each offset
                    // comes from the line just added; at (0,0), l 1 1 1 1 produces lines to (1,1)
                    // and then (2,2).
                    while (pathCommand.Count >= 2)
                    {
                        ILineToPathCommand lineToPathCommand = this.parseLineToPathCommand(lineCommand, pathCommand.get(0), pathCommand.get(1), pathCommands);
                        pathCommands.push(lineToPathCommand);
                        pathCommand.splice(0, 2);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "h")
                {
                    var horizontalCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // H takes one operand per line and needs at least one.
                    if (pathCommand.Count == 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 1)
                    {
                        ILineToPathCommand horizontalLineToPathCommand = this.parseHorizontalLineToPathCommand(horizontalCommand, pathCommand.get(0), pathCommands);
                        pathCommands.push(horizontalLineToPathCommand);
                        pathCommand.splice(0, 1);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "v")
                {
                    var verticalCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // V likewise needs at least one operand, one per line.
                    if (pathCommand.Count == 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 1)
                    {
                        ILineToPathCommand verticalLineToPathCommand = this.parseVerticalLineToPathCommand(verticalCommand, pathCommand.get(0), pathCommands);
                        pathCommands.push(verticalLineToPathCommand);
                        pathCommand.splice(0, 1);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "c")
                {
                    var curveCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Cubic curves need six operands per curve, so C with seven or eleven operands
                    // yields null.
                    if (pathCommand.Count == 0 || pathCommand.Count % 6 != 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 6)
                    {
                        ICurveToPathCommand curveToPathCommand = this.parseCurveToPathCommand(curveCommand, pathCommand.get(0), pathCommand.get(1), pathCommand.get(2), pathCommand.get(3), pathCommand.get(4), pathCommand.get(5), pathCommands);
                        pathCommands.push(curveToPathCommand);
                        pathCommand.splice(0, 6);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "s")
                {
                    var smoothCurveCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Smooth cubic curves need groups of four operands: second control point and
                    // end point.
                    if (pathCommand.Count == 0 || pathCommand.Count % 4 != 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 4)
                    {
                        ICurveToPathCommand smoothCurveToPathCommand = this.parseSmoothCurveToPathCommand(smoothCurveCommand, pathCommand.get(0), pathCommand.get(1), pathCommand.get(2), pathCommand.get(3), pathCommands);
                        pathCommands.push(smoothCurveToPathCommand);
                        pathCommand.splice(0, 4);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "q")
                {
                    var quadraticCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Quadratic curves need groups of four operands: control point and end point.
                    if (pathCommand.Count == 0 || pathCommand.Count % 4 != 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 4)
                    {
                        IQuadraticCurveToPathCommand quadraticCurveToPathCommand = this.parseQuadraticCurveToPathCommand(quadraticCommand, pathCommand.get(0), pathCommand.get(1), pathCommand.get(2), pathCommand.get(3), pathCommands);
                        pathCommands.push(quadraticCurveToPathCommand);
                        pathCommand.splice(0, 4);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "t")
                {
                    var smoothQuadraticCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Smooth quadratic curves need end-point pairs.
                    if (pathCommand.Count == 0 || pathCommand.Count % 2 != 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 2)
                    {
                        IQuadraticCurveToPathCommand smoothQuadraticCurveToPathCommand = this.parseSmoothQuadraticCurveToPathCommand(smoothQuadraticCommand, pathCommand.get(0), pathCommand.get(1), pathCommands);
                        pathCommands.push(smoothQuadraticCurveToPathCommand);
                        pathCommand.splice(0, 2);
                    }
                }
                else if (pathCommand.Count > 0 && pathCommand.get(0).toLowerCase() == "a")
                {
                    var arcCommand = pathCommand.get(0);
                    pathCommand.shift();
                    // Arcs need seven operands per arc.
                    if (pathCommand.Count == 0 || pathCommand.Count % 7 != 0)
                    {
                        return null;
                    }
                    while (pathCommand.Count >= 7)
                    {
                        ISvgArcPathCommand svgArcPathCommand = this.parseSvgArcPathCommand(arcCommand, pathCommand.get(0), pathCommand.get(1), pathCommand.get(2), pathCommand.get(3), pathCommand.get(4), pathCommand.get(5), pathCommand.get(6), pathCommands);
                        pathCommands.push(svgArcPathCommand);
                        pathCommand.splice(0, 7);
                    }
                }
            }
            return pathCommands;
        }
        /// <summary>
        /// Adds the current point to the target only when isRelative is true and both current
        /// coordinates are numbers. If either one is NaN, the operands are kept as given, as if
        /// they were absolute.
        /// </summary>
        public IMoveToPathCommand _buildMoveToPathCommand(double x, double y, bool isRelative = false, double currentX = 0, double currentY = 0)
        {
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    x = x + currentX;
                    y = y + currentY;
                }
            }
            return new _MoveToPathCommand(x, y);
        }
        /// <summary>
        /// Uses the same offset rule as the move-to builder and produces a line command.
        /// </summary>
        public ILineToPathCommand _buildLineToPathCommand(double x, double y, bool isRelative = false, double currentX = 0, double currentY = 0)
        {
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    x = x + currentX;
                    y = y + currentY;
                }
            }
            return new _LineToPathCommand(x, y);
        }
        /// <summary>
        /// y is always the current y. Only x is offset, and only when isRelative is true and
        /// currentX is not NaN.
        /// </summary>
        public ILineToPathCommand _buildHorizontalLineToPathCommand(double x, double currentY, bool isRelative = false, double currentX = 0)
        {
            var y = currentY;
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX))
                    x = x + currentX;
            }
            return new _LineToPathCommand(x, y);
        }
        /// <summary>
        /// x is always the current x. y is offset by currentY only for relative input that is not
        /// NaN.
        /// </summary>
        public ILineToPathCommand _buildVerticalLineToPathCommand(double y, double currentX, bool isRelative = false, double currentY = 0)
        {
            var x = currentX;
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentY))
                    y = y + currentY;
            }
            return new _LineToPathCommand(x, y);
        }
        /// <summary>
        /// Shifts both control points and the end point by the same current point, so all six
        /// values in the result are absolute.
        /// </summary>
        public ICurveToPathCommand _buildCurveToPathCommand(double cx1, double cy1, double cx2, double cy2, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0)
        {
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    cx1 += currentX;
                    cy1 += currentY;
                    cx2 += currentX;
                    cy2 += currentY;
                    ex += currentX;
                    ey += currentY;
                }
            }
            return new _CurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey);
        }
        /// <summary>
        /// Takes the absolute current point and the previous command. Unlike in the other builders,
        /// the current point is used here even for absolute input.
        /// </summary>
        public ICurveToPathCommand _buildSmoothCurveToPathCommand(double cx2, double cy2, double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false)
        {
            double cx1 = 0, cy1 = 0;
            // Reflects the previous cubic's second control point through its end point; an end of
            // (10,10) with control (8,6) gives a first control point of (12,14).
            if (lastCommand is ICurveToPathCommand)
            {
                var curveToPathCommand = lastCommand as ICurveToPathCommand;
                cy1 = (2 * curveToPathCommand.y) - curveToPathCommand.cpy2;
                cx1 = (2 * curveToPathCommand.x) - curveToPathCommand.cpx2;
            }
            else
            {
                // After any other kind of command, the first control point is placed at the
                // current point.
                cx1 = currentX;
                cy1 = currentY;
            }
            // Only the explicit values are offset, because the derived first control point is
            // already absolute.
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    cx2 += currentX;
                    cy2 += currentY;
                    ex += currentX;
                    ey += currentY;
                }
            }
            return new _CurveToPathCommand(cx1, cy1, cx2, cy2, ex, ey);
        }
        public IQuadraticCurveToPathCommand _buildQuadraticCurveToPathCommand(double cx, double cy, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0)
        {
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    cx += currentX;
                    cy += currentY;
                    ex += currentX;
                    ey += currentY;
                }
            }
            return new _QuadraticCurveToPathCommand(cx, cy, ex, ey);
        }
        /// <summary>
        /// Uses the same scheme as the smooth cubic builder, reflecting the previous quadratic's
        /// single control point; an end of (4,4) with control (2,0) gives (6,8). After any other
        /// kind of command, the control point is the current point.
        /// </summary>
        public IQuadraticCurveToPathCommand _buildSmoothQuadraticCurveToPathCommand(double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false)
        {
            double cx = 0, cy = 0;
            if (lastCommand is IQuadraticCurveToPathCommand)
            {
                var quadraticCurveToPathCommand = lastCommand as IQuadraticCurveToPathCommand;
                cx = (2 * quadraticCurveToPathCommand.x) - quadraticCurveToPathCommand.cpx;
                cy = (2 * quadraticCurveToPathCommand.y) - quadraticCurveToPathCommand.cpy;
            }
            else
            {
                cx = currentX;
                cy = currentY;
            }
            // For relative input only the end point is offset; the control point is absolute
            // whichever branch chose it.
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    ex += currentX;
                    ey += currentY;
                }
            }
            return new _QuadraticCurveToPathCommand(cx, cy, ex, ey);
        }
        /// <summary>
        /// Offsets only the end point. The radii, rotation and flags describe the arc's shape and
        /// pass through unchanged.
        /// </summary>
        public ISvgArcPathCommand _buildSvgArcToPathCommand(double rx, double ry, double rotation, int largeArc, int sweep, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0)
        {
            if (isRelative == true)
            {
                if (!Functions.isNaN(currentX) && !Functions.isNaN(currentY))
                {
                    ex += currentX;
                    ey += currentY;
                }
            }
            return new _SvgArcPathCommand(rx, ry, rotation, largeArc, sweep, ex, ey);
        }
        /// <summary>
        /// Wraps canvas-style arc parameters in a command without any offsetting; the string parser
        /// never calls this method.
        /// </summary>
        public ICanvasArcPathCommand _buildCanvasArcToPathCommand(double rx, double ry, double rotation, double cx, double cy, double startAngle, double sweepAngle, int counterclockwise)
        {
            return new _CanvasArcPathCommand(rx, ry, rotation, cx, cy, startAngle, sweepAngle, counterclockwise);
        }
        public IClosePathCommand _buildClosePathCommand()
        {
            return new _ClosePathCommand();
        }
        /// <summary>
        /// The builder has no instance fields, so this one shared object can serve all callers.
        /// </summary>
        public static readonly IPathCommandBuilder _defaultPathCommandBuilder = new _PathCommandBuilder();
    }
}
